/*
 * COM-visible dual interface for an open-file dialog. Callers set flags, parent handle, initial
 * folder, filter and title, and call Show. They then read the result through the Get methods or,
 * when Multiselect is set, through Filenames and GetNextFile.
 */
#region

using System;
using System.Runtime.InteropServices;

#endregion

namespace Sage.EstUserAccountControl.FileDialogs.ComCallableWrappers
{
    [ComVisible(true),
     Guid("84866D27-E247-4e3d-A94C-18BAC0142A18"),
     AutomationProxy(true),
     InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IUACOpenFileDlg
    {
        [DispId(1)]
        void SetFlags(int flagValue);

        [DispId(2)]
        bool CheckPaths { get; set; }

        [DispId(3)]
        Boolean Show();

        [DispId(4)]
        IntPtr Parent { get; set; }

        /// <summary>
        /// Filename has only a setter, so the chosen name is read back through GetFilename,
        /// GetFullPath and the related methods.
        /// </summary>
        [DispId(5)]
        String Filename { set; }

        /// <summary>
        /// Filenames has only a getter and is the read side when several files can be chosen.
        /// </summary>
        [DispId(6)]
        String[] Filenames { get; }

        [DispId(7)]
        void SetInitialFolder(String folder);

        [DispId(8)]
        String Filter { get; set; }
        
        [DispId(9)]
        bool IsExtensionSelected(string fileExtension);

        /// <summary>
        /// Bits of the Flags enum combine, for example BMP | JPEG | PNG gives 0x38.
        /// </summary>
        [DispId(10)]
        void SetFileFilter(DefaultFileFilter defaultFileFilter);
        
        [DispId(11)]
        void SetDefaultExtension(String extension);
        
        [DispId(12)]
        int FilterIndex { get; set; }

        [DispId(13)]
        String Title { get; set; }

        [DispId(14)]
        Boolean Multiselect { get; set; }

        [DispId(15)]
        bool GetNextFile(out String nextFilename);

        [DispId(16)]
        int GotoStartPosition();

        [DispId(17)]
        string GetFilename();

        [DispId(18)]
        string GetFilenameNoExtension();

        [DispId(19)]
        string GetExtension();

        [DispId(20)]
        string GetFullPath();

        [DispId(21)]
        string GetFolder();

        [DispId(22)]
        void SetOKButtonText(string value);
    }
}

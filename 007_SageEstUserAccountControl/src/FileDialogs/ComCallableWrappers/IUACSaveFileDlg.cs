/*
 * COM-visible dual interface for a save-file dialog, implemented by UACSaveFileDlg over a Windows
 * Forms SaveFileDialog. In that class, Show repeats the dialog until the user cancels or the name
 * passes the filter and path checks. When Show returns false, it restores the earlier folder and
 * filename.
 */
#region

using System;
using System.Runtime.InteropServices;
using Sage.PInvoke;

#endregion

namespace Sage.EstUserAccountControl.FileDialogs.ComCallableWrappers
{
    [ComVisible(true),
     Guid("01495380-3D18-442a-BE42-8C0926033026"),
     AutomationProxy(true),
     InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IUACSaveFileDlg
    {
        /// <summary>
        /// UACSaveFileDlg only turns dialog options on for the OFN bits that are set and never
        /// turns any off.
        /// </summary>
        [DispId(1)]
        void SetFlags(Int32 flagValue);

        [DispId(2)]
        bool CheckPaths { get; set; }

        [DispId(3)]
        bool Show();

        [DispId(4)]
        IntPtr Parent { get; set; }

        /// <summary>
        /// Set-only. After a failed check, Show may replace this with a default data folder path.
        /// </summary>
        [DispId(5)]
        String Filename { set; }

        [DispId(6)]
        void SetInitialFolder(String folder);

        /// <summary>
        /// UACSaveFileDlg normalizes the string before storing it.
        /// </summary>
        [DispId(7)]
        String Filter { get; set; }

        [DispId(8)]
        int FilterIndex { get; set; }

        [DispId(9)]
        String Title { get; set; }

        [DispId(10)]
        void SetFileFilter(DefaultFileFilter defaultFileFilter);

        [DispId(11)]
        void SetDefaultExtension(String extension);

        [DispId(12)]
        string GetFilename();

        [DispId(13)]
        string GetFilenameNoExtension();

        [DispId(14)]
        string GetExtension();

        [DispId(15)]
        string GetFullPath();

        /// <summary>
        /// UACSaveFileDlg takes the folder from the selected file name, not from the initial
        /// folder.
        /// </summary>
        [DispId(16)]
        string GetFolder();

        /// <summary>
        /// UACSaveFileDlg ignores this call.
        /// </summary>
        [DispId(17)]
        void SetOKButtonText(string value);
    }
}

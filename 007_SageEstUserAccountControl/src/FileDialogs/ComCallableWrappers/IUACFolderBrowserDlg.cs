/*
 * COM-visible dual interface for a folder picker. It has the same setup members as the file
 * dialogs (flags, parent handle, initial folder, filter, title, default extension), plus
 * ShowNewFolderButton, and GetSelectedFolder in place of file getters.
 */
#region

using System;
using System.Runtime.InteropServices;

#endregion

namespace Sage.EstUserAccountControl.FileDialogs.ComCallableWrappers
{
    /// <summary>
    /// Late-bound callers depend on this Guid and the DispIds, so changing them breaks existing
    /// clients.
    /// </summary>
    [ComVisible(true),
    Guid("DA21C491-59EA-4523-B87A-E0202873625B"),
    AutomationProxy(true),
    InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IUACFolderBrowserDlg
    {
        [DispId(1)]
        void SetFlags(int flagValue);

        [DispId(2)]
        bool CheckPaths { get; set; }

        [DispId(3)]
        Boolean Show();

        [DispId(4)]
        IntPtr Parent { get; set; }

        [DispId(5)]
        void SetInitialFolder(String folder);

        [DispId(6)]
        string Filter { get; set; }

        [DispId(7)]
        string GetInitialFolder();

        [DispId(8)]
        string GetSelectedFolder();

        [DispId(9)]
        String Title { get; set; }

        /// <summary>
        /// DefaultFileFilter is a Flags enum, so filters combine with bitwise OR, for example Text
        /// | PDF gives 0x202.
        /// </summary>
        [DispId(10)]
        void SetFileFilter(DefaultFileFilter defaultFileFilter);

        [DispId(11)]
        void SetDefaultExtension(String extension);

        [DispId(12)]
        bool ShowNewFolderButton { get; set; }
    }
}

/*
 * Declares the COM contract for checking and validating file and folder paths, along with the flag
 * set that steers those checks. A caller gets an IPathCheckOptions from
 * IPathChecker.CreatePathCheckOptions, sets Options and Parent on it, and passes it on, including
 * to the IFileSystemTaskDlg dialog methods. The Check and Validate methods take a path and a
 * notify flag and return a bool.
 */
using System;
using System.Runtime.InteropServices;

namespace Sage.EstUserAccountControl.PathChecker.ComCallableWrappers
{
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), AutomationProxy(true), Guid("AEC98A13-4F70-4071-8FC9-C550F60B5A0F")]
    public interface IPathCheckOptions
    {
        [DispId(1)]
        PathCheckFlags Options
        {
            get;
            set;
        }

        [DispId(2)]
        void ResetOptions();

        /// <summary>
        /// Parent carries a raw window handle as an IntPtr, which is pointer-sized, so it fits both
        /// 32-bit and 64-bit callers.
        /// </summary>
        [DispId(3)]
        IntPtr Parent
        {
            get;
            set;
        }
    }

    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), AutomationProxy(true), Guid("2C7EA123-3336-4595-9E11-816E0A06E903")]
    public interface IPathChecker
    {
        [DispId(1)]
        IPathCheckOptions CreatePathCheckOptions();
        [DispId(2)]
        bool CheckFolder(string fullPathToFolder, bool notify);
        [DispId(3)]
        bool CheckFile(string fullPathToFile, bool notify);
        [DispId(4)]
        bool CheckPath(string fullPath, bool notify);
        [DispId(5)]
        bool ValidateFilename(string file, bool notify);
        [DispId(6)]
        bool ValidateFolder(string fullPathToFolder, bool notify);
        [DispId(7)]
        bool CheckFileInUse(string fullPathToFile, bool notify);
        /// <summary>
        /// Besides its bool result, this member reports existence and in-use state separately
        /// through two out parameters.
        /// </summary>
        [DispId(8)]
        bool CheckMRUFile(string fullPathToMRUFile, bool notify, out bool fileExists, out bool fileInUse);
        [DispId(9)]
        bool CheckNewDatabaseFile(string fullPathToDataFile, bool notify);
        [DispId(10)]
        bool Exists(string path, bool notify);
        [DispId(11)]
        string CreateTitlePath(IntPtr hwnd, Sage.Configuration.EstimatingDataRegistryKey keyValue, string prePathInfo, string databasePath);
        /// <summary>
        /// This overloads CheckFolder at DispId 2. COM has no overloading, so type library export
        /// gives this member a suffixed name, and late-bound callers reach it by DispId 12.
        /// </summary>
        [DispId(12)]
        bool CheckFolder(string fullPathToFolder, PathCheckOptions pcoptions);
    }

    /// <summary>
    /// The values are bit flags and combine with OR; for example, PathIsDirectory | Notify is 0x2 |
    /// 0x20 = 0x22.
    /// </summary>
    [Flags]
    [ComVisible(true)]
    public enum PathCheckFlags
    {
        /// <summary>
        /// None is 0x1 rather than 0, so it is a bit of its own: (flags &amp; None) is non-zero
        /// only when that bit was set, and a value of zero has no name.
        /// </summary>
        None = 0x1,
        PathIsDirectory = 0x2,
        PathIsFile = 0x4,
        CanCreateDirectory = 0x8,
        TryAgain = 0x10,
        Notify = 0x20,
        OpenFileDialog = 0x40,
        SaveFileDialog = 0x80,
        BrowseFolderDialog = 0x100,
        /// <summary>Older names callers still use: a folder path, checked with notification.</summary>
        vistaPath = PathIsDirectory,
        optionPath = Notify
    }
}

using System;

using Sage.Configuration;
using Sage.UserInteraction.TaskDialog;
using Sage.EstUserAccountControl.Techcom;
using Sage.EstUserAccountControl.Messages.ComCallableWrappers;
using System.Runtime.InteropServices;

namespace Sage.EstUserAccountControl.Messages
{
    /// <summary>
    /// Follows the Facade pattern to provide alternate UAC task dialogs decoupling older CTL code from from the new UI design
    /// and UserInteraction.dll, which is a .NET dll.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("1CE43C0D-D47F-4279-9F47-93849AAF2D12"), ProgId("Sage.EstimatingTaskDialog")]
    [ComVisible(true)]
    public class TaskDialogInvoker : ITaskDialogInvoker
    {
        /// <summary>
        /// Parameterless constructor, needed so COM clients can create this class by its ProgId.
        /// </summary>
        public TaskDialogInvoker()
        {
        }

        /// <summary>
        /// LicenseMgr.CTL Task Dialog invoker implementation
        /// </summary>
        /// <summary>
        /// Available via COM Interop to do License Management Task Dialogs.
        /// </summary>
        public static ILicenseMgrTaskDlg GetLicenseMgrTaskDlg()
        {
            // Every getter returns the same TaskDialogFactory.Factory object, seen through a
            // different interface. Each caller gets only the dialog group it needs.
            return TaskDialogFactory.Factory;
        }

        /// <summary>
        /// FileSystemUtility.CTL
        /// </summary>
        /// <summary>
        /// Available via COM Interop to do FileSystem Task Dialogs.
        /// </summary>
        public static IFileSystemTaskDlg GetFileSystemTaskDlg()
        {
            return TaskDialogFactory.Factory;
        }

        /// <summary>
        /// FileDialogsAndGeneralUtilities.CTL 
        /// </summary>
        /// <summary>
        /// Used By general purpose UAC enabled dialogs from FileDialogsAndGeneralUtilities.CTL
        /// </summary>
        public static IGeneralTaskDlg GetGeneralTaskDlg()
        {
            return TaskDialogFactory.Factory;
        }

        /// <summary>
        /// HelpFile.CTL
        /// </summary>
        /// <summary>
        /// Used By general purpose UAC enabled dialogs from HelpFile.CTL
        /// </summary>
        public static IHelpFileTaskDlg GetHelpFileTaskDlg()
        {
            return TaskDialogFactory.Factory;
        }

        #region ITaskDialogInvoker Interface Members

        /// <summary>
        /// Explicit interface members expose the static getters to COM, because static methods are
        /// not reachable through a COM interface.
        /// </summary>
        IFileSystemTaskDlg ITaskDialogInvoker.GetFileSystemTaskDlg()
        {
            return TaskDialogInvoker.GetFileSystemTaskDlg();
        }

        ILicenseMgrTaskDlg ITaskDialogInvoker.GetLicenseMgrTaskDlg()
        {
            return TaskDialogInvoker.GetLicenseMgrTaskDlg();
        }

        IGeneralTaskDlg ITaskDialogInvoker.GetGeneralTaskDlg()
        {
            return TaskDialogInvoker.GetGeneralTaskDlg();
        }

        IHelpFileTaskDlg ITaskDialogInvoker.GetHelpFileTaskDlg()
        {
            return TaskDialogInvoker.GetHelpFileTaskDlg();
        }

        #endregion
    }
}

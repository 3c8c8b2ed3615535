/*
 * Declares the COM contract for a database editor's settings: display and prompt flags, sizes and
 * counts, the main window's placement, and keyed stores for icon styles, filter layouts, snap-ins
 * and snap-in window placements. Keyed values are read and written through paired Get and Set
 * methods, each pair using the same key string: a group name, window id or class id. Three methods
 * return full paths to the services, integrity-checks and config files.
 */
namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
    using Sage.EstUserAccountControl.Settings.ComCallableWrappers;
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), AutomationProxy(true), Guid("17EFAE24-3EE6-4275-939F-8A0441A77A52")]
    public interface IDBESettings : Sage.EstUserAccountControl.Settings.ComCallableWrappers.ILegacySettings
    {
        [DispId(1)]
        int ButtonBarWidth
        {
            get;
            set;
        }
        [DispId(2)]
        bool EnableInformation
        {
            get;
            set;
        }
        [DispId(3)]
        bool EnableTips
        {
            get;
            set;
        }
        [DispId(4)]
        bool EnableWarnings
        {
            get;
            set;
        }
        [DispId(5)]
        bool EnableReferenceReporting
        {
            get;
            set;
        }
        /// <summary>
        /// This pairs with SetButtonBar at DispId 0x13; the value is exposed as two methods rather
        /// than one property.
        /// </summary>
        [DispId(6)]
        ButtonBar GetButtonBar();
        [DispId(7)]
        int GetIconStyle(string groupName);
        [DispId(8)]
        FilterLayout GetFilterLayout(string windowId);
        [DispId(9)]
        Snapin GetSnapin(string clsId);
        [DispId(10)]
        int ItemNavSize
        {
            get;
            set;
        }
        [DispId(11)]
        bool IsTitleBarVisible
        {
            get;
            set;
        }
        [DispId(12)]
        bool ModifyItemNumberCheck
        {
            get;
            set;
        }
        [DispId(13)]
        string MRU
        {
            get;
            set;
        }
        [DispId(14)]
        bool PrefillJCDuringInsert
        {
            get;
            set;
        }
        [DispId(15)]
        bool PromptBeforeClean
        {
            get;
            set;
        }
        /// <summary>
        /// The DispIds switch to hex here: 0x10 is 16, following 15.
        /// </summary>
        [DispId(0x10)]
        bool PromptForUpdateReferences
        {
            get;
            set;
        }
        [DispId(0x11)]
        bool PromptSaveLayout
        {
            get;
            set;
        }
        [DispId(0x12)]
        int ReportErrorCount
        {
            get;
            set;
        }
        [DispId(0x13)]
        void SetButtonBar(ButtonBar value);
        /// <summary>
        /// This DispId is decimal among hex values; it follows 0x13 (19) and precedes 0x15 (21).
        /// </summary>
        [DispId(20)]
        void SetFilterLayout(string windowId, FilterLayout fLayout);
        [DispId(0x15)]
        void SetIconStyle(string groupName, int iconStyle);
        [DispId(0x16)]
        void SetSnapin(string clsId, Snapin value);
        [DispId(0x17)]
        SnapinContainer SnapinHolderContainer
        {
            get;
            set;
        }
        [DispId(0x18)]
        WindowPlacementSetting MainWindow
        {
            get;
            set;
        }
        [DispId(0x19)]
        WindowPlacementSetting GetSnapinHolderWindowPlacement(string clsId);
        /// <summary>
        /// 26 follows 0x19 (25), and the 30 below follows 0x1d (29), so the mixed notation still
        /// makes one unbroken run up to 0x20 (32).
        /// </summary>
        [DispId(26)]
        void SetSnapinHolderWindowPlacement(string clsId, WindowPlacementSetting wpSetting);
        [DispId(0x1b)]
        string GetFullPathToServicesFile();
        [DispId(0x1c)]
        string GetFullPathToIntegrityChecksFile();
        [DispId(0x1d)]
        string GetFullPathToConfigFile();
        /// <summary>
        /// Returns a bool and passes the placement back through the out parameter; PutTipWindow is
        /// the matching write.
        /// </summary>
        [DispId(30)]
        bool GetTipWindow(out WindowPlacementSetting wps);
        [DispId(0x1f)]
        void PutTipWindow(WindowPlacementSetting wps);
        [DispId(0x20)]
        bool ExclusiveAccess
        {
            get;
            set;
        }
    }
}

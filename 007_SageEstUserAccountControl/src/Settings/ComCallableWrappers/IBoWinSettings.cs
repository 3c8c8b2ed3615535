/*
 * Declares the COM contract for a program's settings: a command-line work file, on/off flags for
 * numbering, expansion, opening and import messages, and four Text-typed values. It inherits
 * ILegacySettings, whose members COM callers must reach through that interface.
 */
namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
    using Sage.EstUserAccountControl.PathChecker.ComCallableWrappers;
    using Sage.EstUserAccountControl.Settings.ComCallableWrappers;
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), AutomationProxy(true), Guid("DD4B5C7A-8D7B-4712-B8C8-8B145DE8BFB1")]
    public interface IBoWinSettings : Sage.EstUserAccountControl.Settings.ComCallableWrappers.ILegacySettings
    {
        [DispId(1)]
        string CommandLineWorkFile
        {
            get;
            set;
        }
        [DispId(2)]
        bool AutoIncPONumbers
        {
            get;
            set;
        }
        [DispId(3)]
        bool CombineDebugger
        {
            get;
            set;
        }
        [DispId(4)]
        bool FirstTime
        {
            get;
            set;
        }
        [DispId(5)]
        bool OpenListsExpanded
        {
            get;
            set;
        }
        [DispId(6)]
        bool OpenItemsExpanded
        {
            get;
            set;
        }
        [DispId(7)]
        bool OpenLastWorkFile
        {
            get;
            set;
        }
        [DispId(8)]
        bool OpenWorksheetExpanded
        {
            get;
            set;
        }
        /// <summary>
        /// CreateQuoteSummariesBy is declared as a bool, so it can hold only two choices.
        /// </summary>
        [DispId(9)]
        bool CreateQuoteSummariesBy
        {
            get;
            set;
        }
        [DispId(10)]
        bool ShowImportSuccess
        {
            get;
            set;
        }
        /// <summary>
        /// The last four properties use the Text type rather than string, so COM callers handle
        /// that type's marshalled form.
        /// </summary>
        [DispId(11)]
        Text BlankAmount
        {
            get;
            set;
        }
        [DispId(12)]
        Text LumpSum
        {
            get;
            set;
        }
        [DispId(13)]
        Text UnassignedItems
        {
            get;
            set;
        }
        [DispId(14)]
        Text UnusedQuotes
        {
            get;
            set;
        }
    }
}

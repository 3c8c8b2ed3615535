using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Ost3xLib
{
    /// <summary>
    /// Dispatch interface of the takeoff application's automation object, as OSTOpenClass
    /// implements it. The DispIds match the class's; indexed COM properties appear as get_/set_
    /// methods taking the index.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IOSTOpen
    {
        /// <summary>
        /// Full path of the database the application has selected.
        /// </summary>
        [DispId(1)]
        string DatabaseName { [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// UID of the selected project.
        /// </summary>
        [DispId(2)]
        int ProjectUID { get; }

        /// <summary>
        /// UID of the selected condition.
        /// </summary>
        [DispId(3)]
        int ConditionUID { get; }

        [DispId(4)]
        void OpenDatabase([In][MarshalAs(UnmanagedType.BStr)] string bstrDatabase);

        [DispId(5)]
        void SelectDatabase([In][MarshalAs(UnmanagedType.BStr)] string bstrDatabase);

        /// <summary>
        /// Database highlighted in the application's own window; fails when none is open.
        /// </summary>
        [DispId(6)]
        string HighlightedDatabase { [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Project highlighted in the application's own window; fails with "No highlighted
        /// project." when there is none.
        /// </summary>
        [DispId(7)]
        int HighlightedProjectUID { get; }

        [DispId(8)]
        void SelectProjectByUID([In] int lUID);

        [DispId(9)]
        void SelectProjectByBidNo([In][MarshalAs(UnmanagedType.BStr)] string bstrBidNo);

        /// <summary>
        /// Condition highlighted in the application's own window.
        /// </summary>
        [DispId(10)]
        int HighlightedConditionUID { get; }

        [SpecialName]
        [DispId(23)]
        double get_ConditionHeight([In] int lMeasure);

        [SpecialName]
        [DispId(24)]
        double get_ConditionWidth([In] int lMeasure);

        [SpecialName]
        [DispId(24)]
        void set_ConditionWidth([In] int lMeasure, [In] double pVal);

        [SpecialName]
        [DispId(25)]
        double get_ConditionDepth([In] int lMeasure);

        [SpecialName]
        [DispId(25)]
        void set_ConditionDepth([In] int lMeasure, [In] double pVal);

        [SpecialName]
        [DispId(26)]
        double get_ConditionThickness([In] int lMeasure);

        [SpecialName]
        [DispId(26)]
        void set_ConditionThickness([In] int lMeasure, [In] double pVal);

        [SpecialName]
        [DispId(27)]
        double get_ConditionQuantity([In] int lIndex);

        [SpecialName]
        [DispId(28)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ConditionUOM([In] int lIndex);

        [SpecialName]
        [DispId(29)]
        double get_ConditionBidAreaQuantity([In] int lAreaUID, [In] int lIndex);

        /// <summary>
        /// The selected condition as XML: /XML_ROOT/BidCondition with its columns as attributes.
        /// </summary>
        [DispId(30)]
        string ConditionXML { [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(31)]
        void SortConditionList([In] int lOrder, [In] int lDirection);

        [DispId(32)]
        void SelectConditionByUID([In] int lUID);

        [DispId(33)]
        void SelectConditionByRefNo([In][MarshalAs(UnmanagedType.BStr)] string bstrRefNo);

        [DispId(34)]
        void SelectConditionByExternalID([In] int lExternalID);

        [DispId(35)]
        void SelectFirstCondition(out int pUID);

        [DispId(36)]
        void SelectNextCondition(out int pUID);

        [DispId(37)]
        void GetConditionFirstBidArea(out int pUID);

        [DispId(38)]
        void GetConditionNextBidArea(out int pUID);

        [DispId(41)]
        void SelectFirstChangedCondition(out int pUID);

        [DispId(42)]
        void SelectNextChangedCondition(out int pUID);
    }
}

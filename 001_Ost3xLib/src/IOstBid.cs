/*
 * Declares the dual dispatch contract of the bid object, so managed callers reach the
 * application's bid members by DispId or by vtable slot. A caller first gets an OstIterator from
 * CreateIterator and passes it into most other members, which act on whatever it designates; a
 * few, such as SelectQBCondition, UpdateView and StartBatch, take none. Indexed COM properties
 * appear as get_/set_ methods sharing one DispId, and many results come back through out
 * parameters. Early-bound calls on a dual interface go by declaration position, so reordering or
 * removing members changes which native method each call reaches.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Ost3xLib
{
    /// <summary>
    /// Dispatch interface of the bid object, as OstBidClass implements it, with the same DispIds.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IOstBid
    {
        /// <summary>
        /// The iterator comes back as an interface pointer through the out parameter; it is the
        /// object the OstIterator arguments below expect, so callers need it before using them.
        /// </summary>
        [DispId(1)]
        void CreateIterator([MarshalAs(UnmanagedType.Interface)] out OstIterator ppIterator);

        /// <summary>
        /// get_ and set_ share DispId 8 because they form one indexed property keyed by the
        /// iterator; late-bound callers reach both through that single DispId with a get or put
        /// flag.
        /// </summary>
        [SpecialName]
        [DispId(8)]
        int get_BidExternalID([In][MarshalAs(UnmanagedType.Interface)] OstIterator pOstIterator);

        [SpecialName]
        [DispId(8)]
        void set_BidExternalID([In][MarshalAs(UnmanagedType.Interface)] OstIterator pOstIterator, [In] int pVal);

        [SpecialName]
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_QuickBidDB([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator);

        /// <summary>
        /// BidJobID, BidNotes, BidIsAccepted and BidHoursPerDay declare only setters here, so
        /// through this interface they can be written but not read back.
        /// </summary>
        [SpecialName]
        [DispId(12)]
        void set_BidJobID([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator, [In][MarshalAs(UnmanagedType.BStr)] string p1);

        [SpecialName]
        [DispId(13)]
        void set_BidNotes([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator, [In][MarshalAs(UnmanagedType.BStr)] string p1);

        [SpecialName]
        [DispId(14)]
        void set_BidIsAccepted([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator, [In] int p1);

        [SpecialName]
        [DispId(18)]
        int get_BidIsUpdateManual([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator);

        [SpecialName]
        [DispId(24)]
        void set_BidHoursPerDay([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator, [In] int p1);

        [DispId(67)]
        void SelectQBCondition([In][MarshalAs(UnmanagedType.BStr)] string bstrQBDBName, [In] int lQBBidUID, [In] int lQBBidType, [In] int lQBConditionUID);

        [DispId(68)]
        void SetLabCostCodesDecimalPlaces([In] int lConditionUID, [In] int lDecimalPlaces);

        /// <summary>
        /// [In][Out] ref sends the caller's pNumber in and copies the callee's value back on
        /// return, so the variable may hold a different number afterwards.
        /// </summary>
        [DispId(72)]
        void SynchBidNumber([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator, [In][MarshalAs(UnmanagedType.BStr)] string bstrQBNumbers, [In][Out] ref int pNumber);

        [DispId(73)]
        void Condition_UpdateFromQB([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator, [In][MarshalAs(UnmanagedType.BStr)] string bstrQBDatabaseName, [In] int lBidUID, [In] int lConditionUID, [In][MarshalAs(UnmanagedType.BStr)] string bstrName, [In][MarshalAs(UnmanagedType.BStr)] string bstrNotes, [In][MarshalAs(UnmanagedType.BStr)] string bstrType, [In] int lNumber, [In] double dHeight, [In] double dWidth, [In] double dDepth);

        [DispId(76)]
        void SetJobStatus([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator, [In] int lUID, [In] int bLocked, [In][MarshalAs(UnmanagedType.BStr)] string bstrName, [In] int lSequence);

        [DispId(80)]
        void SetCostCode([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator, [In] int lUID, [In] int lType, [In][MarshalAs(UnmanagedType.BStr)] string bstrName, [In][MarshalAs(UnmanagedType.BStr)] string bstrDescription);

        [DispId(84)]
        void SetCndType([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator, [In] int lUID, [In][MarshalAs(UnmanagedType.BStr)] string bstrName);

        /// <summary>
        /// Unlike the write-only properties above, BidJobStatusUID has both accessors under DispId
        /// 86.
        /// </summary>
        [SpecialName]
        [DispId(86)]
        int get_BidJobStatusUID([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator);

        [SpecialName]
        [DispId(86)]
        void set_BidJobStatusUID([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator, [In] int pVal);

        /// <summary>
        /// Takes the iterator and an index and returns two results through out parameters: a zone
        /// name as a BSTR and an area UID.
        /// </summary>
        [DispId(87)]
        void GetZoneAreaUIDs([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator, [In] int lIndex, [MarshalAs(UnmanagedType.BStr)] out string pbstrZoneName, out int pAreaUID);

        [SpecialName]
        [DispId(89)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ChangeOrderUIDs([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator);

        [SpecialName]
        [DispId(90)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_AlternateUIDs([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator);

        [SpecialName]
        [DispId(91)]
        int get_BidConditionExternalID([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator);

        [SpecialName]
        [DispId(91)]
        void set_BidConditionExternalID([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator, [In] int pVal);

        /// <summary>
        /// Besides the iterator, this indexed property takes a condition UID and an alternate UID
        /// as further indexes and returns its value as a BSTR.
        /// </summary>
        [SpecialName]
        [DispId(97)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_BidConditionAreas([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator, [In] int lCndUID, [In] int lAltUID);

        [DispId(101)]
        void UpdateView();

        [DispId(104)]
        void SetPayClass([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator, [In] int lUID, [In][MarshalAs(UnmanagedType.BStr)] string bstrName);

        [DispId(106)]
        void CloseDatabases();

        /// <summary>
        /// The dump text comes back through the out BSTR rather than as a return value, as with
        /// GetObjectDump and GetItemDump.
        /// </summary>
        [DispId(107)]
        void GetCollectionDump([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator, [In] int lCol, [MarshalAs(UnmanagedType.BStr)] out string pVal);

        /// <summary>
        /// Sends a dump string for collection lCol and receives a string of UIDs through pUIDs.
        /// </summary>
        [DispId(108)]
        void AddCollectionDump([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator, [In] int lCol, [In][MarshalAs(UnmanagedType.BStr)] string bstrDump, [MarshalAs(UnmanagedType.BStr)] out string pUIDs);

        [DispId(109)]
        void GetObjectDump([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator, [In] int lCol, [MarshalAs(UnmanagedType.BStr)] out string pVal);

        /// <summary>
        /// UnmanagedType.Struct marshals pvOpened as a VARIANT, so the caller gets a boxed object
        /// whose runtime type must be checked before use.
        /// </summary>
        [DispId(110)]
        void IsDatabaseOpened([In][MarshalAs(UnmanagedType.BStr)] string bstrDB, [MarshalAs(UnmanagedType.Struct)] out object pvOpened);

        [DispId(111)]
        void ShowStatusWindow([In] int bShow);

        [DispId(112)]
        void BidUpdate([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator);

        /// <summary>
        /// bstrOSTDBPath has no [In] attribute but, as a by-value string, is still marshalled in
        /// only; the answer returns through pVal.
        /// </summary>
        [DispId(113)]
        void IsBidNoUsed([In] int lQBBidNo, [MarshalAs(UnmanagedType.BStr)] string bstrOSTDBPath, out int pVal);

        [DispId(114)]
        void ShowDisconnectMsg();

        [DispId(115)]
        void GetPastedCondDump([MarshalAs(UnmanagedType.BStr)] out string bstrPastedCondDump);

        [DispId(116)]
        void BringOSTWindowToTop();

        [DispId(117)]
        void GetItemDump([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator, [In] int lCol, [In] int lItemUID, [MarshalAs(UnmanagedType.BStr)] out string pVal);

        [DispId(118)]
        void StartBatch();

        [DispId(119)]
        void EndBatch();

        [DispId(120)]
        void AcceptQBCostCodeSync(out int pVal);

        [DispId(121)]
        void SaveBidPageCalculations();
    }
}

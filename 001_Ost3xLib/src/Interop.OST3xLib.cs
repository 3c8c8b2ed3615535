using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Ost3xLib
{
    /// <summary>
    /// The Guid is the CLSID used to create the object, and ClassInterfaceType.None means no class
    /// interface is generated, so members are reached through the implemented interfaces.
    /// ComSourceInterfaces names the event interface as a double-NUL-terminated list, which is what
    /// lets the three events below hook into the object's event source.
    /// </summary>
    [Guid("3570D3C6-CE4F-4D51-A5AD-C6F9B187BA71")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Ost3xLib._IOSTOpenEvents\0\0")]
    [ComImport()]
    public class OSTOpenClass : IOSTOpen, OSTOpen, _IOSTOpenEvents_Event
    {
        /// <summary>
        /// Read-only: only a get accessor is declared, and the BSTR return is converted to a
        /// managed string on each call.
        /// </summary>
        [DispId(1)]
        public virtual extern string DatabaseName { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(2)]
        public virtual extern int ProjectUID { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(3)]
        public virtual extern int ConditionUID { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The Highlighted* members sit beside DatabaseName, ProjectUID and ConditionUID under
        /// different DispIds, so they are separate values on the COM side and not aliases.
        /// </summary>
        [DispId(6)]
        public virtual extern string HighlightedDatabase { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(7)]
        public virtual extern int HighlightedProjectUID { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(10)]
        public virtual extern int HighlightedConditionUID { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Returned as one BSTR; any XML parsing is left to the caller.
        /// </summary>
        [DispId(30)]
        public virtual extern string ConditionXML { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// SpecialName plus the get_ prefix makes this the getter of a parameterized COM property,
        /// so C# callers invoke it as a method with lMeasure as the index. Only a getter is
        /// declared for height, so height cannot be written through this wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(23)]
        public virtual extern double get_ConditionHeight([In] int lMeasure);

        /// <summary>
        /// Adding or removing a handler subscribes through the source interface named on the class,
        /// so handlers run when the COM object fires the event and not on any managed schedule.
        /// </summary>
        public virtual extern event _IOSTOpenEvents_SwitchEventHandler Switch;

        public virtual extern event _IOSTOpenEvents_CloseDatabaseEventHandler CloseDatabase;

        public virtual extern event _IOSTOpenEvents_CloseApplicationEventHandler CloseApplication;

        /// <summary>
        /// OpenDatabase and SelectDatabase take the same BSTR argument but have distinct DispIds,
        /// so they are separate operations on the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void OpenDatabase([In][MarshalAs(UnmanagedType.BStr)] string bstrDatabase);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void SelectDatabase([In][MarshalAs(UnmanagedType.BStr)] string bstrDatabase);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void SelectProjectByUID([In] int lUID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void SelectProjectByBidNo([In][MarshalAs(UnmanagedType.BStr)] string bstrBidNo);

        /// <summary>
        /// The width, depth and thickness getters each share a DispId with a setter, forming
        /// read/write indexed properties; the same lMeasure index selects which value is read or
        /// written.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(24)]
        public virtual extern double get_ConditionWidth([In] int lMeasure);

        /// <summary>
        /// Following the COM put convention, the index comes first and the new value pVal last;
        /// swapping them would write to the wrong slot or fail.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(24)]
        public virtual extern void set_ConditionWidth([In] int lMeasure, [In] double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(25)]
        public virtual extern double get_ConditionDepth([In] int lMeasure);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(25)]
        public virtual extern void set_ConditionDepth([In] int lMeasure, [In] double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(26)]
        public virtual extern double get_ConditionThickness([In] int lMeasure);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(26)]
        public virtual extern void set_ConditionThickness([In] int lMeasure, [In] double pVal);

        /// <summary>
        /// Indexed by lIndex rather than by measure; get_ConditionUOM takes the same kind of index,
        /// so a quantity and its unit string can be read with matching indexes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(27)]
        public virtual extern double get_ConditionQuantity([In] int lIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(28)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ConditionUOM([In] int lIndex);

        /// <summary>
        /// Takes a bid-area UID plus the quantity index, so a caller first needs an area UID, such
        /// as one produced by the GetConditionFirstBidArea and GetConditionNextBidArea walk.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(29)]
        public virtual extern double get_ConditionBidAreaQuantity([In] int lAreaUID, [In] int lIndex);

        /// <summary>
        /// lOrder and lDirection are plain ints with no enum here, so valid codes are decided
        /// entirely by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        public virtual extern void SortConditionList([In] int lOrder, [In] int lDirection);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        public virtual extern void SelectConditionByUID([In] int lUID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        public virtual extern void SelectConditionByRefNo([In][MarshalAs(UnmanagedType.BStr)] string bstrRefNo);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        public virtual extern void SelectConditionByExternalID([In] int lExternalID);

        /// <summary>
        /// SelectFirstCondition starts a walk and SelectNextCondition continues it; each one
        /// selects a condition and writes its UID to pUID. The walk position lives inside the COM
        /// object, so call the first method before any next call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        public virtual extern void SelectFirstCondition(out int pUID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        public virtual extern void SelectNextCondition(out int pUID);

        /// <summary>
        /// Same first/next pattern for bid areas of a condition, with the cursor kept by the COM
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(37)]
        public virtual extern void GetConditionFirstBidArea(out int pUID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(38)]
        public virtual extern void GetConditionNextBidArea(out int pUID);

        /// <summary>
        /// First/next walk restricted to changed conditions; it is a separate walk from
        /// SelectFirstCondition and SelectNextCondition.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(41)]
        public virtual extern void SelectFirstChangedCondition(out int pUID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        public virtual extern void SelectNextChangedCondition(out int pUID);
    }

    /// <summary>
    /// Values are numbered in order starting at 1: colOSTCostCodes is 1, colOSTJobStatuses 2, and
    /// so on through colOSTCostCodesEx at 13.
    /// </summary>
    public enum OST_COLLECTION
    {
        /// <summary>
        /// The explicit 1 anchors the sequence; inserting a member anywhere except at the end
        /// shifts every later value, for example it would move colOSTCostCodesEx from 13 to 14.
        /// </summary>
        colOSTCostCodes = 1,
        colOSTJobStatuses,
        colOSTCdnTypes,
        colOSTPayrollClasses,
        colOSTBids,
        colOSTBidConditions,
        colOSTBidPages,
        colOSTBidAreas,
        colOSTBidTypAreas,
        colOSTBidTypAreaCounts,
        colOSTBidChangeOrders,
        colOSTBidAlternates,
        /// <summary>
        /// The dump methods take their collection selector as a plain int, so a member of this enum
        /// has to be cast to int to be passed as lCol.
        /// </summary>
        colOSTCostCodesEx,
    }

    /// <summary>
    /// Creatable COM class with its own CLSID and event source interface, registered the same way
    /// as OSTOpenClass above.
    /// </summary>
    [Guid("F731F483-D430-4017-8819-BA824FC43FBF")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Ost3xLib._IOstBidEvents\0\0")]
    [ComImport()]
    public class OstBidClass : IOstBid, OstBid, _IOstBidEvents_Event
    {
        /// <summary>
        /// Returns a fresh OstIterator through the out parameter; this is the only call in this
        /// class that produces one, so it comes before any method that takes pIterator or
        /// pOstIterator.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void CreateIterator([MarshalAs(UnmanagedType.Interface)] out OstIterator ppIterator);

        /// <summary>
        /// Like the other accessor pairs in this class, the getter and setter share a DispId and
        /// are keyed by the iterator passed in, so values are read and written for whatever the
        /// iterator refers to.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(8)]
        public virtual extern int get_BidExternalID([In][MarshalAs(UnmanagedType.Interface)] OstIterator pOstIterator);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(8)]
        public virtual extern void set_BidExternalID([In][MarshalAs(UnmanagedType.Interface)] OstIterator pOstIterator, [In] int pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_QuickBidDB([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(12)]
        public virtual extern void set_BidJobID([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator, [In][MarshalAs(UnmanagedType.BStr)] string p1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(13)]
        public virtual extern void set_BidNotes([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator, [In][MarshalAs(UnmanagedType.BStr)] string p1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(14)]
        public virtual extern void set_BidIsAccepted([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator, [In] int p1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(18)]
        public virtual extern int get_BidIsUpdateManual([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(24)]
        public virtual extern void set_BidHoursPerDay([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator, [In] int p1);

        /// <summary>
        /// Does not take an iterator; the condition is identified by database name, bid UID, bid
        /// type and condition UID all passed as arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(67)]
        public virtual extern void SelectQBCondition([In][MarshalAs(UnmanagedType.BStr)] string bstrQBDBName, [In] int lQBBidUID, [In] int lQBBidType, [In] int lQBConditionUID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(68)]
        public virtual extern void SetLabCostCodesDecimalPlaces([In] int lConditionUID, [In] int lDecimalPlaces);

        /// <summary>
        /// pNumber is in/out, so the caller's value is sent to the COM object and may be replaced
        /// on return; read it back after the call rather than assuming it is unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(72)]
        public virtual extern void SynchBidNumber([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator, [In][MarshalAs(UnmanagedType.BStr)] string bstrQBNumbers, [In][Out] ref int pNumber);

        /// <summary>
        /// Eleven positional parameters marshaled in declaration order; the three doubles follow
        /// the same height, width, depth order as the condition measurement properties on
        /// OSTOpenClass.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(73)]
        public virtual extern void Condition_UpdateFromQB([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator, [In][MarshalAs(UnmanagedType.BStr)] string bstrQBDatabaseName, [In] int lBidUID, [In] int lConditionUID, [In][MarshalAs(UnmanagedType.BStr)] string bstrName, [In][MarshalAs(UnmanagedType.BStr)] string bstrNotes, [In][MarshalAs(UnmanagedType.BStr)] string bstrType, [In] int lNumber, [In] double dHeight, [In] double dWidth, [In] double dDepth);

        /// <summary>
        /// bLocked is an int rather than bool, so it travels as a 32-bit integer and the COM side
        /// decides which values count as true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(76)]
        public virtual extern void SetJobStatus([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator, [In] int lUID, [In] int bLocked, [In][MarshalAs(UnmanagedType.BStr)] string bstrName, [In] int lSequence);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(80)]
        public virtual extern void SetCostCode([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator, [In] int lUID, [In] int lType, [In][MarshalAs(UnmanagedType.BStr)] string bstrName, [In][MarshalAs(UnmanagedType.BStr)] string bstrDescription);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(84)]
        public virtual extern void SetCndType([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator, [In] int lUID, [In][MarshalAs(UnmanagedType.BStr)] string bstrName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(86)]
        public virtual extern int get_BidJobStatusUID([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(86)]
        public virtual extern void set_BidJobStatusUID([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator, [In] int pVal);

        /// <summary>
        /// Reads one zone per call: lIndex chooses the entry, and the zone name and area UID both
        /// come back through out parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(87)]
        public virtual extern void GetZoneAreaUIDs([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator, [In] int lIndex, [MarshalAs(UnmanagedType.BStr)] out string pbstrZoneName, out int pAreaUID);

        /// <summary>
        /// Change order and alternate UIDs come back packed into one BSTR; splitting it into
        /// individual UIDs is the caller's job.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(89)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ChangeOrderUIDs([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(90)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_AlternateUIDs([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(91)]
        public virtual extern int get_BidConditionExternalID([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(91)]
        public virtual extern void set_BidConditionExternalID([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator, [In] int pVal);

        /// <summary>
        /// Filters by both a condition UID and an alternate UID, and returns the result packed as a
        /// single BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(97)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_BidConditionAreas([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator, [In] int lCndUID, [In] int lAltUID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        public virtual extern void UpdateView();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        public virtual extern void SetPayClass([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator, [In] int lUID, [In][MarshalAs(UnmanagedType.BStr)] string bstrName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        public virtual extern void CloseDatabases();

        /// <summary>
        /// GetCollectionDump reads a whole collection as one BSTR, and AddCollectionDump sends a
        /// dump back and returns, again as a BSTR, the UIDs assigned to what was added.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(107)]
        public virtual extern void GetCollectionDump([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator, [In] int lCol, [MarshalAs(UnmanagedType.BStr)] out string pVal);

        /// <summary>
        /// pUIDs is out-only, so any value the caller held in that variable beforehand is
        /// overwritten on return.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(108)]
        public virtual extern void AddCollectionDump([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator, [In] int lCol, [In][MarshalAs(UnmanagedType.BStr)] string bstrDump, [MarshalAs(UnmanagedType.BStr)] out string pUIDs);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(109)]
        public virtual extern void GetObjectDump([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator, [In] int lCol, [MarshalAs(UnmanagedType.BStr)] out string pVal);

        /// <summary>
        /// The result is marshaled as a VARIANT into an object, so callers must inspect or convert
        /// its runtime type rather than assume a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)]
        public virtual extern void IsDatabaseOpened([In][MarshalAs(UnmanagedType.BStr)] string bstrDB, [MarshalAs(UnmanagedType.Struct)] out object pvOpened);

        /// <summary>
        /// bShow is passed as an int, with the same int-as-flag convention as bLocked.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(111)]
        public virtual extern void ShowStatusWindow([In] int bShow);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(112)]
        public virtual extern void BidUpdate([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator);

        /// <summary>
        /// Unlike most string parameters here, bstrOSTDBPath carries no [In] attribute, but as a
        /// by-value string it is still marshaled only into the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(113)]
        public virtual extern void IsBidNoUsed([In] int lQBBidNo, [MarshalAs(UnmanagedType.BStr)] string bstrOSTDBPath, out int pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(114)]
        public virtual extern void ShowDisconnectMsg();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(115)]
        public virtual extern void GetPastedCondDump([MarshalAs(UnmanagedType.BStr)] out string bstrPastedCondDump);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(116)]
        public virtual extern void BringOSTWindowToTop();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(117)]
        public virtual extern void GetItemDump([In][MarshalAs(UnmanagedType.Interface)] OstIterator pIterator, [In] int lCol, [In] int lItemUID, [MarshalAs(UnmanagedType.BStr)] out string pVal);

        /// <summary>
        /// StartBatch and EndBatch take no arguments and return nothing, so any batch state lives
        /// inside the COM object; they are meant to be called in pairs around a group of calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(118)]
        public virtual extern void StartBatch();

        /// <summary>
        /// Closes the section opened by StartBatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(119)]
        public virtual extern void EndBatch();

        /// <summary>
        /// Reports its answer as an int through pVal instead of a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(120)]
        public virtual extern void AcceptQBCostCodeSync(out int pVal);

        /// <summary>
        /// Takes no arguments and returns nothing; whatever it saves is determined by the COM
        /// object's current state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(121)]
        public virtual extern void SaveBidPageCalculations();
    }
}

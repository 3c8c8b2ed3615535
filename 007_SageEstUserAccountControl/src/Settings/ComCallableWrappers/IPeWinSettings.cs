/*
 * Defines a dual COM interface, on top of ILegacySettings, through which unmanaged or script
 * clients read and write a long list of settings as properties. Each member has a fixed DispId
 * from 1 to 106. Late-bound callers reach a member by that number, and early-bound callers reach
 * it by its position in the vtable, which follows declaration order. Most properties are plain
 * strings, flags and integers, and a few use the Text and ColorSettings types from the imported
 * namespaces. The methods at DispIds 99 to 104 handle values addressed by a string name instead of
 * by a fixed property.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Sage.UI.CommonDialogs;

using Sage.Configuration;

namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
	//-------------------------------------------------------------------------
	// IPeWinSettings
	//-------------------------------------------------------------------------
	[Guid("890F99D1-A997-47fe-9F2E-5AC35EF21693")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComVisible(true)]
	[AutomationProxy(true)]
	public interface IPeWinSettings : ILegacySettings
	{
		/// <summary>
		/// Every DispId here must stay unique and unchanged once clients exist, because a
		/// late-bound caller that cached id 1 would otherwise reach a different member. Moving
		/// lines around also shifts vtable slots for early-bound callers, since the interface is
		/// dual.
		/// </summary>
		[DispId(1)]			string	AssemblyTakeoffProportions				{ set; get; }

		[DispId(2)]			bool	AutoAddPhase							{ set; get; }
		[DispId(3)]			bool	AutoAddAssembly							{ set; get; }
		[DispId(4)]			bool	AutoAddFormula							{ set; get; }
		[DispId(5)]			bool	AutoAddSub								{ set; get; }
		[DispId(6)]			bool	AutoAddRest								{ set; get; }
		[DispId(7)]			bool	AutoClosePassAudit						{ set; get; }
		[DispId(8)]			bool	AutoSaveImage							{ set; get; }

		[DispId(9)]			bool	BestFitAll								{ set; get; }
		[DispId(10)]			bool	BOMCombineItems							{ set; get; }
		/// <summary>
		/// A grid's sort state is split across two independent properties, a direction flag and an
		/// int column, so a client that changes both makes two separate calls.
		/// </summary>
		[DispId(11)]			bool	BidGridSortAscending					{ set; get; }
		[DispId(12)]			int		BidGridSortCol							{ set; get; }

		/// <summary>
		/// This value is typed Text from an imported namespace rather than string, so what a COM
		/// client receives depends on how that type is exposed to COM.
		/// </summary>
		[DispId(13)]			Text	BidHighlightFontSampleText				{ set; get; }

		[DispId(14)]			bool	BOMIncludeLinkedItems					{ set; get; }

		/// <summary>
		/// Five parallel string defaults in numbered slots 1 to 5, with no indexed accessor, so a
		/// client reaches each one by its own DispId from 15 to 19.
		/// </summary>
		[DispId(15)]			string	Cat1Default								{ set; get; }
		[DispId(16)]			string	Cat2Default								{ set; get; }
		[DispId(17)]			string	Cat3Default								{ set; get; }
		[DispId(18)]			string	Cat4Default								{ set; get; }
		[DispId(19)]			string	Cat5Default								{ set; get; }

		[DispId(20)]			bool	ConfirmChange							{ set; get; }

		[DispId(21)]			bool	CutAddSortAscending						{ set; get; }
		[DispId(22)]			int		CutAddSortCol							{ set; get; }

		[DispId(23)]			string	DatabaseWizardFolder					{ set; get; }
		[DispId(24)]			string	DebugCommandLine						{ set; get; }
		[DispId(25)]			bool	DebugTraceFormulaCalcError				{ set; get; }
		[DispId(26)]			bool	DebugEditTakenoffAssemblies				{ set; get; }
		[DispId(27)]			string	DefaultOneTimeCategories				{ set; get; }
		[DispId(28)]			bool	DontDisplayOverlineAddonGrandTotalAmountsWarning	{ set; get; }
		[DispId(29)]			bool	DontDisplayOverlineAddonAmountsWarning				{ set; get; }

		[DispId(30)]			bool	EnterDimensionsOnDrop					{ set; get; }
		[DispId(31)]			string	ePlanImportNames						{ set; get; }
		[DispId(32)]			string	ePlanImportCheckBoxes					{ set; get; }
		[DispId(33)]			bool	EstimateSpecificLayouts					{ set; get; }
		[DispId(34)]			bool	ExpandLists								{ set; get; }

		[DispId(35)]			bool	IncludeAddNewItem						{ set; get; }

		/// <summary>
		/// ColorSettings, like Text, is a non-primitive type from the imported namespaces, so
		/// clients exchange that object rather than a raw color number.
		/// </summary>
		[DispId(36)]			ColorSettings IncompleteEntryColor				{ set; get; }

		[DispId(37)]			bool	IsUsingMWBE								{ set; get; }

		[DispId(38)]			string	ItemTakeoffProportions					{ set; get; }

		[DispId(39)]			bool	JobCostAddPhaseWarn						{ set; get; }
		[DispId(40)]			bool	JobCostChangeOrder						{ set; get; }
		[DispId(41)]			bool	JobCostAllocateAddons					{ set; get; }
		[DispId(42)]			bool	JobCostAddLocation						{ set; get; }
		[DispId(43)]			bool	JobCostAddJobWarn						{ set; get; }
		/// <summary>
		/// WBS values come in numbered pairs, 1 and 2, each pair being two unrelated properties
		/// with consecutive DispIds.
		/// </summary>
		[DispId(44)]			string	JobCostChangeOrderWbsLocation1			{ set; get; }
		[DispId(45)]			string	JobCostChangeOrderWbsLocation2			{ set; get; }
		[DispId(46)]			string	JobCostCONonAllocAddonWbsLoc1			{ set; get;	 }
		[DispId(47)]			string	JobCostCONonAllocAddonWbsLoc2			{ set; get; }
		[DispId(48)]			string	JobCostProposalWbsLocation1				{ set; get; }
		[DispId(49)]			string	JobCostProposalWbsLocation2				{ set; get; }
		[DispId(50)]			string	JobCostProposalWbsLocationDesc1			{ set; get; }
		[DispId(51)]			string	JobCostProposalWbsLocationDesc2			{ set; get; }
		[DispId(52)]			int		JobCostReferenceNumber					{ set; get; }
		[DispId(53)]			int		JobCostReportType						{ set; get; }
		[DispId(54)]			bool	JobCostRoundQuantities					{ set; get; }
		[DispId(55)]			string	JobCostTransactionDesc					{ set; get; }
		[DispId(56)]			bool	JobCostUseJCNumber						{ set; get; }
		[DispId(57)]			bool	JobCostUseJCDesc						{ set; get; }
		[DispId(58)]			string	JobCostWbsLocation1						{ set; get; }
		[DispId(59)]			string	JobCostWbsLocation2						{ set; get; }

		[DispId(60)]			string  LastPerimeter							{ set; get; }
		[DispId(61)]			Text	LumpSumFontSampleText					{ set; get; }

		[DispId(62)]			bool	MergeAudit								{ set; get; }
		[DispId(63)]			bool	MergeDimensions							{ set; get; }
		[DispId(64)]			bool	MergeClearUnit							{ set; get; }
		[DispId(65)]			bool	MergeClearAllQuantities					{ set; get; }
		[DispId(66)]			bool	MergeClearQuantity						{ set; get; }

		[DispId(67)]			bool	NoRecalcMessage							{ set; get; }

		[DispId(68)]			bool	OpenEstimateOnStart						{ set; get; }
		[DispId(69)]			bool	OpenLastUsedSeq							{ set; get; }
		[DispId(70)]			bool	OpenListsExpanded						{ set; get; }

		[DispId(71)]			bool	PassAuditGridOrientation				{ set; get; }
		[DispId(72)]			string	PricerFile								{ set; get; }
		[DispId(73)]			string	PricerFolder							{ set; get; }
		[DispId(74)]			string	PricerExtension							{ set; get; }

		[DispId(75)]			bool	RefreshLists							{ set; get; }
		[DispId(76)]			int		PhaseSuffix								{ set; get; }
		[DispId(77)]			bool	RoundAddonsBeforeTotal					{ set; get; }

		[DispId(78)]			bool	ScanStopOnSubName						{ set; get; }

		[DispId(79)]			bool	ShowExpandedTotals						{ set; get; }
		[DispId(80)]			bool	ShowGrandTotal							{ set; get; }
		[DispId(81)]			bool	ShowOverlineAddonTotals					{ set; get; }
		[DispId(82)]			bool	ShowOverlineGrandTotals					{ set; get; }
		[DispId(83)]			bool	ShowOverlineDescription					{ set; get; }
		[DispId(84)]			bool	SkipTotalsCheck							{ set; get; }
		[DispId(85)]			bool	StartExpanded							{ set; get; }
		[DispId(86)]			ColorSettings SourceGroupBoxBorderColor			{ set; get; }

		[DispId(87)]			int		TotalsDockState							{ set; get; }
		[DispId(88)]			int		TotalsGridCurrentCol					{ set; get; }
		[DispId(89)]			int		TotalsGridCurrentRow					{ set; get; }
		[DispId(90)]			int		TotalsGridScrollCol						{ set; get; }
		[DispId(91)]			int		TotalsGridScrollRow						{ set; get; }
		[DispId(92)]			string	TotalsMostRecentEstimate				{ set; get; }
		[DispId(93)]			bool	TotalsShowControls						{ set; get; }

		[DispId(94)]			ColorSettings WarningBkgdColor					{ set; get; }

		[DispId(95)]			string	WindowFormulaDialogProportions			{ set; get; }
		[DispId(96)]			int		WindowQuickTakeoff						{ set; get; }

		[DispId(97)]			bool	WriteZeroQuantityAssemblyItems			{ set; get; }

		[DispId(98)]			Text	ZeroDollarFontSampleText				{ set; get; }

		/// <summary>
		/// Sort flags are keyed by a caller-supplied name instead of one property per flag, so the
		/// interface itself puts no limit on the set of names. The getter returns an int for a
		/// name, and the setter takes the matching int.
		/// </summary>
		[DispId(99)]			int		GetSortFlag(string name);
		[DispId(100)]			void	SetSortFlag( string name, int value);

		/// <summary>
		/// These act on the same state the LastPerimeter string property at DispId 60 exposes, but
		/// they are methods, so late-bound clients invoke them as calls rather than property
		/// accesses.
		/// </summary>
		[DispId(101)]			void	ClearLastPerimeter();

		[DispId(102)]			bool	HasLastPerimeter();

		/// <summary>
		/// This pair is keyed by name like the sort flags, but the setter returns a bool. The
		/// interface does not say what false means, so callers check the result.
		/// </summary>
		[DispId(103)]			int		GetLastDataSource( string keyName );
		[DispId(104)]			bool	SetLastDataSource( string keyName, int value );

		/// <summary>
		/// DispIds 105 and 106 follow the methods. New members belong at the end so that no earlier
		/// id or vtable slot shifts.
		/// </summary>
		[DispId(105)]			string ScanFolder { set; get; }

		[DispId(106)]			bool CciLockManuallyEnteredPrices { set; get; }

	}
}

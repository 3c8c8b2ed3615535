/*
 * Defines a dual COM interface, extending ILegacySettings, through which report clients get and
 * set DSN names, file and folder paths, and a saved window rectangle. ConfigureMainDSN,
 * ConfigureAddonDetailDSN and SetupPaths are calls that return a bool rather than properties.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;


namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
	//-------------------------------------------------------------------------
	// IReportManagerSettings
	//-------------------------------------------------------------------------
	[Guid("D8A7937B-2AFD-42ae-9C09-3705357D2D92")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComVisible(true)]
	[AutomationProxy(true)]
	public interface IReportManagerSettings : ILegacySettings
	{
		[DispId(1)]			bool	ConfigureMainDSN(bool shouldNotify);
		[DispId(2)]			bool	ConfigureAddonDetailDSN(bool shouldNotify);
		[DispId(3)]			int		CurrentSelectId { set; get; }
		[DispId(4)]			int		CurrentSelectType { set; get; }
		[DispId(5)]			string	EstimateAccessDSN { set; get; }
		[DispId(6)]			string	EstimateDSN { set; get; }
		[DispId(7)]			string	EstimateAccessPath { set; get; }
		[DispId(8)]			string	EstimatePath { set; get; }
		[DispId(9)]			string	MSAccessPath { set; get; }
		/// <summary>
		/// This property is read-only, so COM exposes only a getter at DispId 10, and a late-bound
		/// attempt to assign it fails.
		/// </summary>
		[DispId(10)]			string	SampleReportsDirectory { get; }
		[DispId(11)]			string	ReportsDatabasePath { set; get; }
		/// <summary>
		/// Window position and size are four separate ints plus ShowMaxSize, so a client restoring
		/// the window reads all five itself.
		/// </summary>
		[DispId(12)]			int		ScreenHeight { set; get; }
		[DispId(13)]			int		ScreenLeft { set; get; }
		[DispId(14)]			int		ScreenTop { set; get; }
		[DispId(15)]			int		ScreenWidth { set; get; }
		[DispId(16)]			bool	ShowMaxSize { set; get; }
		[DispId(17)]			bool	SetupPaths();
	}
}

/*
 * Defines a dual COM interface, extending ILegacySettings, for a smaller settings group: two Diff
 * strings, a FilterFields string with seven boolean Filter switches, three phase flags and one
 * method that returns a path. DispIds run from 1 to 14, with the method at 11 between the property
 * blocks.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Sage.UI.CommonDialogs;

using Sage.Configuration;

namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
	//-------------------------------------------------------------------------
	// IPtWinSettings
	//-------------------------------------------------------------------------
	[Guid("E7F33DAB-FCA0-4317-8C10-574226FF65BA")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComVisible(true)]
	[AutomationProxy(true)]
	public interface IPtWinSettings: ILegacySettings
	{
		[DispId(1)]			string DiffSource						{ set; get; }
		[DispId(2)]			string DiffTarget						{ set; get; }
			
		[DispId(3)]			string FilterFields						{ set; get; }
		[DispId(4)]			bool FilterGUIDs						{ set; get; }
		[DispId(5)]			bool FilterDates						{ set; get; }
		[DispId(6)]			bool FilterDBPaths						{ set; get; }
		[DispId(7)]			bool FilterRoundFloats					{ set; get; }
		[DispId(8)]			bool FilterSequenceNumbers				{ set; get; }
		[DispId(9)]			bool FilterShowSequenceTables			{ set; get; }
		[DispId(10)]			bool FilterTrailingWhitespace			{ set; get; }

		/// <summary>
		/// This method sits between property blocks at DispId 11. Moving it in the file would shift
		/// the vtable slots of members 12 to 14 for early-bound clients.
		/// </summary>
		[DispId(11)]			string GetFullPathAuditFile();

		[DispId(12)]			bool DisplayPhasePaddingOptions			{ set; get; }
		[DispId(13)]			bool PadPhasesOnUpgrade					{ set; get; }
		[DispId(14)]			bool RemoveLeadingPhaseCodeSpaces		{ set; get; }
	} 
}

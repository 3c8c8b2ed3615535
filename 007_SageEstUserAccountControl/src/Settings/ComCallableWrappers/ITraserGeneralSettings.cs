/*
 * Defines a dual COM interface, extending ILegacySettings, with seven read-write properties at
 * DispIds 1 to 7. Five of them are strings, one is a double multiplier and one is a boolean
 * override flag.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Sage.UI.CommonDialogs;

using Sage.Configuration;

namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
	//-------------------------------------------------------------------------
	// ITraserGeneralSettings
	//-------------------------------------------------------------------------
	[Guid("DC1D019A-09E6-4fbf-88EC-7906F555D9D7")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComVisible(true)]
	[AutomationProxy(true)]
	public interface ITraserGeneralSettings: ILegacySettings
	{
		[DispId(1)]			string DatabasePrefix	{ set; get; }
		[DispId(2)]			string ItemFile			{ set; get; }
		[DispId(3)]			string ItemPassword		{ set; get; }
		/// <summary>
		/// This is the only floating-point setting across these interfaces, and COM carries it as a
		/// double.
		/// </summary>
		[DispId(4)]			double Multiplier		{ set; get; }
		[DispId(5)]			string CostColumn		{ set; get; }
		[DispId(6)]			bool UOMOverride		{ set; get; }
		[DispId(7)]			string SubDirectory		{ set; get; }
	}
}

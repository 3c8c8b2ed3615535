/*
 * Defines a dual COM interface that adds one boolean setting, ShowSortFlags at DispId 1, to
 * ILegacySettings. Its Guid and DispId must stay fixed for existing COM clients.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Sage.UI.CommonDialogs;

using Sage.Configuration;

namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
	//-------------------------------------------------------------------------
	// ITSVSettings
	//-------------------------------------------------------------------------
	[Guid("BC033EC5-1870-4fe1-A7B8-844DE68419E7")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComVisible(true)]
	[AutomationProxy(true)]
	public interface ITSVSettings: ILegacySettings
	{
		[DispId(1)]		bool ShowSortFlags { set; get; }
	}
}

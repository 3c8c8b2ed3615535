/*
 * Defines a dual COM interface that adds two boolean settings to ILegacySettings. DispIds 1 and 2
 * stay fixed so late-bound callers keep reaching the same properties.
 */
using System;
using System.Runtime.InteropServices;

namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
	//-------------------------------------------------------------------------
	// IUserGeneralSettings
	//-------------------------------------------------------------------------
	[Guid("4C087E62-394C-427d-ACEA-E2124F145B00")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComVisible(true)]
	[AutomationProxy(true)]
	public interface IUserGeneralSettings : ILegacySettings
	{
		[DispId(1)]			bool ShowCreateNonCompliantDirectory { set; get; }
		[DispId(2)]			bool HasRunOneTime { set; get; }
	}
}

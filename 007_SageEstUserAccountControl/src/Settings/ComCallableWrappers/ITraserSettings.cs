using System.Runtime.InteropServices;

namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
	//-------------------------------------------------------------------------
	// ITraserSettings: the TRASER settings hold nothing beyond ILegacySettings.
	//-------------------------------------------------------------------------
	[Guid("236F2DEB-162E-410D-851A-ACDDBD779769")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComVisible(true)]
	public interface ITraserSettings : ILegacySettings
	{
	}
}

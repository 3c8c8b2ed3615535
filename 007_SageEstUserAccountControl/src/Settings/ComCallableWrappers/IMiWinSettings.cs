using System;
using System.Runtime.InteropServices;

namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
	/// <summary>
	/// Exposes the plan conversion options to COM clients. The GUID and DispIds must stay
	/// unchanged, and new members need a new DispId.
	/// </summary>
	[ComVisible(true)]
	[Guid("29276EAF-4BD9-4048-89DC-5B95DA856774")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [AutomationProxy(true)]
	public interface IMiWinSettings : ILegacySettings
	{
        // ------------------------------------------------------
        // Convert Options

        /// <summary>
        /// Gets or sets whether to always bypass the "Do you wish to upgrade these plans?" dialog box.
        /// </summary>
        [DispId(1)]
        bool SkipConversion { get; set; }
	}
}

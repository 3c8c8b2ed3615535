using System;
using System.Runtime.InteropServices;

namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
	/// <summary>
	/// Exposes the metricon settings to COM clients. It also inherits every ILegacySettings member,
	/// so scripts can reach the same stored values by data path and key name. Because the interface
	/// is dual, the GUID and each DispId are a fixed contract: renumbering or reusing one breaks
	/// both early-bound and late-bound clients.
	/// </summary>
	[ComVisible(true)]
	[Guid("C41A9404-386F-4c57-9348-8F2EBF94F1CD")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [AutomationProxy(true)]
	public interface IMetriconSettings : ILegacySettings
	{
        /// <summary>
        /// Gets or sets whether to use/save the metricon cache.
        /// </summary>
        [DispId(1)]
        bool Cache { get; set; }

        /// <summary>
        /// Gets or sets whether to use/save the metricon log file.
        /// </summary>
        [DispId(2)]
        bool EnableLogging { get; set; }

        /// <summary>
        /// Gets or sets the full path to the metricon units database file.
        /// </summary>
        [DispId(3)]
        string FullPathUnitsMdbDatabase { get; set; }

        /// <summary>
        /// Gets or sets the window size/position setting for the phase list.
        /// </summary>
        [DispId(4)]
        Window PhaseList { get; set; }

        /// <summary>
        /// Gets or sets whether to recalculate units with the metricon process.
        /// </summary>
        [DispId(5)]
        bool Recalc { get; set; }

        /// <summary>
        /// Gets or sets the metricon number of retry counts.
        /// </summary>
        [DispId(6)]
        int Retries { get; set; } 
	}
}

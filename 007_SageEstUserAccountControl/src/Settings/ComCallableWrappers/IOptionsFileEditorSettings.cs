using System;
using System.Runtime.InteropServices;

namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
	/// <summary>
	/// Exposes the options file editor settings to COM clients, alongside the inherited
	/// ILegacySettings members. Existing DispIds are fixed for dual-interface callers, so add any
	/// new members with the next free number, which is 4.
	/// </summary>
	[ComVisible(true)]
	[Guid("8590D3A3-89A5-4d2d-A52F-7A5593BEC1D2")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [AutomationProxy(true)]
	public interface IOptionsFileEditorSettings : ILegacySettings
	{
        /// <summary>
        /// Gets or sets whether to open the options file editor in a read only, Most
        /// Recently Used only mode.
        /// </summary>
        [DispId(1)]
        bool OpenMRU { get; set; }

        /// <summary>
        /// Gets or sets whether to open the options file editor with the tree expanded.
        /// </summary>
        [DispId(2)]
        bool OpenTreeExpanded { get; set; }

        /// <summary>
        /// Gets or sets whether to warn the user if they are about to delete an estimating
        /// key value pair.
        /// </summary>
        [DispId(3)]
        bool WarnBeforeDelete { get; set; }
	}
}

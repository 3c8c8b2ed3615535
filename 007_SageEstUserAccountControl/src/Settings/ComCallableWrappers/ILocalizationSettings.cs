using System;
using System.Runtime.InteropServices;

namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
	#region localizationsettings
	/// <summary>
	/// Provides the settings access
	/// for the localization settings menu.
	/// </summary>
	[ComVisible(true)]
	[Guid("05274FF3-688D-4d70-9767-47AB5BC6C99A")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [AutomationProxy(true)]
	public interface ILocalizationSettings
	{
        /// <summary>
        /// Gets an integer value for the last language the user had selected
        /// (in the form of a LCID).
        /// </summary>
        /// <returns>An integer value for the LCID.</returns>
        [DispId(1)]
        Int16 GetLanguageId();
	}
	#endregion
}

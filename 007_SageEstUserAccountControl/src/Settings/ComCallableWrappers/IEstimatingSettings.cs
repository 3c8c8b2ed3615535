using System;
using System.Runtime.InteropServices;
using Sage.Configuration;

namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
	/// <summary>
	/// Provides ComVisible access to the top-level estimating data.
	/// </summary>
	[ComVisible(true)]
	[Guid("47F59FFA-220B-4220-87F9-83986655E2BC")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [AutomationProxy(true)]
	public interface IEstimatingSettings
	{
        /// <summary>
        /// Gets the ISettingsUtility object.
        /// </summary>
        /// <returns>The ISettingsUtility object.</returns>
        [DispId(1)]
        ISettingsUtility GetSettingsUtility();

        /// <summary>
        /// Gets the IGeneralSettings object.
        /// </summary>
        /// <returns>The IGeneralSettings object.</returns>
        [DispId(2)]
        IGeneralSettings GetGeneralSettings();

        /// <summary>
        /// Gets the AddressBookWizard ComVisible object.
        /// </summary>
        /// <returns>The AddressBookWizard ComVisible object.</returns>
        [DispId(3)]
        IAddressBookWizardSettings GetAddressBookWizardSettings();

        /// <summary>
        /// Gets the AssemblyGuide ComVisible object.
        /// </summary>
        /// <returns>The AssemblyGuide ComVisible object.</returns>
        [DispId(4)]
        IAssemblyGuideSettings GetAssemblyGuideSettings();

        /// <summary>
        /// Gets the IDatabaseSerializationSettings object.
        /// </summary>
        /// <returns>The IDatabaseSerializationSettings object.</returns>
        [DispId(5)]
        IDatabaseSerializationSettings GetDatabaseSerializationSettings();

        /// <summary>
        /// Gets the IBoWinSettings object.
        /// </summary>
        /// <returns>The IBoWinSettings object.</returns>
        [DispId(6)]
        IBoWinSettings GetBoWinSettings();

        /// <summary>
        /// Gets the IDBESettings object.
        /// </summary>
        /// <returns>The IDBESettings object.</returns>
        [DispId(7)]
        IDBESettings GetDbEditorSettings();

        /// <summary>
        /// Gets the IMetriconSettings object.
        /// </summary>
        /// <returns>The IMetriconSettings object.</returns>
        [DispId(8)]
        IMetriconSettings GetMetriconSettings();

        /// <summary>
        /// Gets the IMiWinSettings object.
        /// </summary>
        /// <returns>The IMiWinSettings object.</returns>
        [DispId(9)]
        IMiWinSettings GetMiWinSettings();

        /// <summary>
        /// Gets the IPdWinSettings object.
        /// </summary>
        /// <returns>The IPdWinSettings object.</returns>
        [DispId(10)]
        IPdWinSettings GetPdWinSettings();

        /// <summary>
        /// Gets the IOptionsFileEditorSettings object.
        /// </summary>
        /// <returns>The IOptionsFileEditorSettings object.</returns>
        [DispId(11)]
        IOptionsFileEditorSettings GetOptionsFileEditorSettings();

        /// <summary>
        /// Gets the IPeWinSettings object.
        /// </summary>
        /// <returns>The IPeWinSettings object.</returns>
        [DispId(12)]
        IPeWinSettings GetPeWinSettings();

        /// <summary>
        /// Gets the IPtWinSettings object.
        /// </summary>
        /// <returns>The IPtWinSettings object.</returns>
        [DispId(13)]
        IPtWinSettings GetPtWinSettings();

        /// <summary>
        /// Gets the IReportManagerSettings object.
        /// </summary>
        /// <returns>The IReportManagerSettings object.</returns>
        [DispId(14)]
        IReportManagerSettings GetReportManagerSettings();

        /// <summary>
        /// Gets the ITSVSettings object.
        /// </summary>
        /// <returns>The ITSVSettings object.</returns>
        [DispId(15)]
        ITSVSettings GetTSVSettings();

        /// <summary>
        /// Gets the ITraserSettings object.
        /// </summary>
        /// <returns>The ITraserSettings object.</returns>
        [DispId(16)]
        ITraserSettings GetTraserSettings();

        /// <summary>
        /// Gets the ILegacySettings object for a given app name.
        /// </summary>
        /// <returns>The ILegacySettings object.</returns>
        [DispId(17)]
        ILegacySettings GetSettingsByName(string appName);

        /// <summary>
        /// Gets the ILegacySettings object for the EstimatingDataRegistryKey given.
        /// </summary>
        /// <returns>The ILegacySettings object.</returns>
        [DispId(18)]
        ILegacySettings GetSettingsByKey(EstimatingDataRegistryKey keyValue);

        /// <summary>
        /// Gets the IUserGeneralSettings object.
        /// </summary>
        /// <returns>the IUserGeneralSettings object.</returns>
        [DispId(19)]
        IUserGeneralSettings GetUserGeneralSettings();

        /// <summary>
        /// Determines whether a specific estimating application has been installed or not.
        /// </summary>
        /// <param name="keyValue">The estimating registry key to evaluate.</param>
        /// <returns>True if the registry key has been installed.</returns>
        [DispId(20)]
        bool IsInstalled(EstimatingDataRegistryKey keyValue);

        /// <summary>
        /// Gets the ILocalizationSettings object.
        /// </summary>
        /// <returns>the ILocalizationSettings object.</returns>
        [DispId(21)]
        ILocalizationSettings GetLocalizationSettings();

        /// <summary>
        /// Gets the ITraserGeneralSettings object.
        /// </summary>
        /// <returns>the ITraserGeneralSettings object.</returns>
        [DispId(22)]
        ITraserGeneralSettings GetTraserGeneralSettings();
    }
}

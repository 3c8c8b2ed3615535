/*
 * Supplies the settings object for the options file editor, stored under its own registry key and
 * exposing three boolean preferences. Each property is an explicit interface member, so it is
 * reachable only through IOptionsFileEditorSettings. Each one reads and writes a value of the same
 * name under the settings data path, with false passed as the default. A single shared instance is
 * created on the first read of Settings and reused, and the setup hooks do nothing and report
 * success.
 */
namespace Sage.EstUserAccountControl.Settings
{
    using Sage.IO;
    using Sage.Configuration;
	using Sage.EstUserAccountControl.Settings.ComCallableWrappers;

	public class OptionsFileEditorSettings :
		LegacySettings,
		IOptionsFileEditorSettings
	{
		static IOptionsFileEditorSettings m_settings = null;
		public static IOptionsFileEditorSettings Settings
		{
			get
			{
				if (m_settings == null)
				{
					m_settings = new OptionsFileEditorSettings();
				}

				return m_settings;
			}
		}

        #region Constructors

		public OptionsFileEditorSettings()
			: this(null)
		{
		}

		/// <summary>
		/// A null profile is what the parameterless constructor passes here and on to the base
		/// class.
		/// </summary>
		public OptionsFileEditorSettings(
			UserProfile? profile)
			: base(EstimatingDataRegistryKey.OPTION_FILE_EDITOR_SETTINGS, profile)
		{
		}

        #endregion

		#region IOptionsFileEditorSettings Members

		bool IOptionsFileEditorSettings.OpenMRU
		{
			get
			{
				return base.GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "OpenMRU", false);
			}
			set
			{
				base.SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "OpenMRU", value);
			}
		}

		bool IOptionsFileEditorSettings.OpenTreeExpanded
		{
			get
			{
				return base.GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "OpenTreeExpanded", false);
			}
			set
			{
				base.SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "OpenTreeExpanded", value);
			}
		}

		bool IOptionsFileEditorSettings.WarnBeforeDelete
		{
			get
			{
				return base.GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "WarnBeforeDelete", false);
			}
			set
			{
				base.SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "WarnBeforeDelete", value);
			}
		}

		#endregion


		#region Base Private Virtual Methods Overloads

		protected override bool DoExecGlobalSetup(
			IStringWriter writer)
		{
			return true;
		}

		protected override bool DoExecUserProfileSetup(
			IStringWriter writer,
			UserProfile profile)
		{
			return true;
		}

		#endregion
	}
}

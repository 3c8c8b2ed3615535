/*
 * Supplies the settings object for a legacy component stored under the job-order production
 * settings key. It exposes one debug flag and one dictionary file name to its base class. A single
 * shared instance is created on the first read of Settings and reused after that. Its setup hooks
 * do nothing and report success, and its startup check hands off to the base class's RunSSV.
 */
namespace Sage.EstUserAccountControl.Settings
{
    using Sage.IO;
    using Sage.Configuration;
	using Sage.EstUserAccountControl.Settings.ComCallableWrappers;

	public class MiWinSettings :
		LegacySettings,
		IMiWinSettings
	{
	    #region Private Fields

		/// <summary>
		/// Every call to DoGetDictionaryFiles returns this same array instance.
		/// </summary>
		private static string[] m_miWinDictionaryFilesArr =
		{
			"mim.dct",
		};

	    #endregion

		static IMiWinSettings m_settings = null;
		public static IMiWinSettings Settings
		{
			get
			{
				if (m_settings == null)
				{
					m_settings = new MiWinSettings();
				}

				return m_settings;
			}
		}

        #region Constructors

		public MiWinSettings()
			: this(null)
		{
		}

		public MiWinSettings(
			UserProfile? profile)
			: base(EstimatingDataRegistryKey.JOB_ORDER_PROD_SETTINGS, profile)
		{
		}

        #endregion

		#region Base Protected Overrides

		protected override string[] DoGetDictionaryFiles()
		{
			return m_miWinDictionaryFilesArr;
		}

		#endregion

		#region IMiWinSettings Members

		bool IMiWinSettings.SkipConversion
		{
			get
			{
				// Read from the debug data path rather than the settings path, with false passed
				// as the default.
				return base.GetBoolSetting(EstimatingDataRegistry.DebugDataPath, "SkipConversion", false);
			}
			set
			{
				base.SetBoolSetting(EstimatingDataRegistry.DebugDataPath, "SkipConversion", value);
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

		protected override bool DoPerformStartupChecks(
			bool isEmbeddedOrAutomated)
		{
			return base.RunSSV(isEmbeddedOrAutomated, true);
		}

		#endregion
	}
}

/*
 * Exposes Metricon options, a window setting and the path of the units database through the
 * LegacySettings helpers, with a shared instance created on the first read of Settings. Global
 * setup copies metricon.mdb from the installation folder to this settings id's folder under
 * all-users application data. That is the same path the database property falls back to when no
 * usable path is stored.
 */
using System;
using Sage.Configuration;
using Sage.EstUserAccountControl.Settings.ComCallableWrappers;
using Sage.IO;

namespace Sage.EstUserAccountControl.Settings
{
	/// <summary>
	/// Provides Settings functionality related to Metricon
	/// </summary>
	public class MetriconSettings : LegacySettings, IMetriconSettings
	{
		private const string m_mdbFilename = "metricon.mdb";
		private static IMetriconSettings m_settings;
		
		public static IMetriconSettings Settings
		{
			get
			{
				if ( m_settings == null )
				{
					m_settings = new MetriconSettings();
				}
			
				return m_settings;
			}
		}

		public static string MdbFilename
		{
			get { return m_mdbFilename; }
		}

		public MetriconSettings() : this(null)
		{
		}

		public MetriconSettings(UserProfile? profile)
			: base(EstimatingDataRegistryKey.MetriconDataPath, profile)
		{
		}

		#region IMetriconSettings

		bool IMetriconSettings.Cache
		{
			// When nothing is stored, Cache and Logging default to false, Recalc to true and
			// Retries to 1000.
			get { return GetBoolSetting(EstimatingDataRegistry.OptionsDataPath, "Cache", false); }
			set { SetBoolSetting(EstimatingDataRegistry.OptionsDataPath, "Cache", value); }
		}

		bool IMetriconSettings.EnableLogging
		{
			get { return GetBoolSetting(EstimatingDataRegistry.OptionsDataPath, "Logging", false); }
			set { SetBoolSetting(EstimatingDataRegistry.OptionsDataPath, "Logging", value); }
		}

		string IMetriconSettings.FullPathUnitsMdbDatabase
		{
			get 
			{
				string defaultDatabase = Paths.Estimating.GetFolderPathByAppItem(EstimatingSpecialFolder.AllUsersApplicationData,
																			 SettingsId,
																			 MdbFilename);

				// The value is kept under a literally named Database section rather than one of
				// the EstimatingDataRegistry paths used by the other properties.
				string database = GetStringSetting("Database", "FullPathUnitsMdbDatabase");
				// An empty value, or one naming a missing file, is replaced by the default path,
				// which is saved and returned without checking that it exists.
				if (string.IsNullOrEmpty(database) || !System.IO.File.Exists(database))
				{
					((IMetriconSettings)this).FullPathUnitsMdbDatabase = defaultDatabase;
					database = defaultDatabase;
				}
				return database;
			}
			set 
			{ 
				SetStringSetting("Database", "FullPathUnitsMdbDatabase", value); 
			}
		}

		Window IMetriconSettings.PhaseList
		{
			get { return GetWindowSetting(EstimatingDataRegistry.SettingsDataPath, "PhaseList"); }
			set { SetWindowSetting(EstimatingDataRegistry.SettingsDataPath, "PhaseList", value); }
		}

		bool IMetriconSettings.Recalc
		{
			get { return GetBoolSetting(EstimatingDataRegistry.OptionsDataPath, "Recalc", true); }
			set { SetBoolSetting(EstimatingDataRegistry.OptionsDataPath, "Recalc", value); }
		}

		int IMetriconSettings.Retries
		{
			get
			{
				// Legacy settings
				return GetIntSetting(EstimatingDataRegistry.OptionsDataPath, "Retries", 1000);
			}
			set
			{
				SetIntSetting(EstimatingDataRegistry.OptionsDataPath, "Retries", value);
			}
		}

		#endregion

		#region Void DoExecGlobalSetup
		protected override bool DoExecGlobalSetup(IStringWriter writer)
		{
			string sourcePath = Paths.Estimating.InstallationFolderItem(MdbFilename);
			// The destination matches the default computed in FullPathUnitsMdbDatabase, so the
			// getter's fallback names the copied file.
			string destinationPath = Paths.Estimating.GetFolderPathByAppItem(EstimatingSpecialFolder.AllUsersApplicationData,
					 SettingsId,
					 MdbFilename);

			CopyFile(writer, sourcePath, destinationPath);

			// The hook reports success whatever CopyFile returns.
			return true;
		}
		#endregion

		#region Void DoExecUserProfileSetup
		protected override bool DoExecUserProfileSetup(IStringWriter writer, UserProfile profile)
		{
			return true;
		}
		#endregion
		
		#region DoPerformStartupChecks
		protected override bool DoPerformStartupChecks(bool isEmbeddedOrAutomated)
		{
			// Passes the embedded-or-automated flag to RunSSV along with true, and returns its
			// result.
			return RunSSV(isEmbeddedOrAutomated, true);
        }
		#endregion
	}
}

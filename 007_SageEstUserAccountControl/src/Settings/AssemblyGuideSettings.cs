/*
 * Stores and reads assembly guide display and folder settings through the LegacySettings get and
 * set helpers, all under one data path that the constructor can rewrite. A shared instance with no
 * user profile is created on the first read of Settings. Plain properties pass straight to the
 * helpers. Each folder or file property falls back to a built-in name when the stored value is
 * null or empty, and writes that name back so later reads find it stored. The global and
 * per-profile setup hooks do nothing and report success.
 */
using Sage.Configuration;
using Sage.EstUserAccountControl.Settings.ComCallableWrappers;
using Sage.IO;

namespace Sage.EstUserAccountControl.Settings
{
	/// <summary>
	/// Provides Settings functionality related to Assemblies
	/// </summary>
	public class AssemblyGuideSettings : LegacySettings,
											IAssemblyGuideSettings
	{
		#region Constants

		/// <summary>
		/// These are the built-in names that the folder and file getters return and then store when
		/// nothing is stored for their key; for example, an empty AsmDir yields Asm and saves Asm.
		/// </summary>
		private const string m_assemblyFolder = "Asm";
		private const string m_attFolder = "Att";
		private const string m_grpFolder = "Grp";
		private const string m_rootFolder = "PeWinAGHelp";
		private const string m_standardFileFolder = "StdFile";
		private const string m_variableFolder = "Var";
		private const string m_rootHtmlFile = "RootHelp.htm";

		#endregion

		private static IAssemblyGuideSettings m_settings;

		public static IAssemblyGuideSettings Settings
		{
			get
			{
				// The instance is created on the first read and reused after that; the
				// parameterless constructor gives it a null profile.
				if ( m_settings == null )
				{
					m_settings = new AssemblyGuideSettings();
				}
			
				return m_settings;
			}
		}

		// Since Assemblies Settings initially were stored in FMSetup, then tools settings, 
		// we need to make the Settings || data path variable
		private readonly string m_settingsDataPath = "Config";

		public AssemblyGuideSettings() : this(null)
		{
		
		}

		public AssemblyGuideSettings(UserProfile? profile) : base(EstimatingDataRegistryKey.AssemblyGuideDataPath, profile)
		{
			// The key set name for this settings id is looked up first. The data path field is
			// then passed by reference, so ConvertDataPath can replace its initial Config value,
			// and every property below reads and writes under whatever path it leaves.
			string keyName = EstimatingDataRegistry.GetKeyValueSetName(SettingsId);
			DataRegistryBuilder.ConvertDataPath(keyName, ref m_settingsDataPath);
		}
		
		#region IAssemblyGuideSettings
		string IAssemblyGuideSettings.EarliestVersion
		{
			get { return GetStringSetting(m_settingsDataPath, "EarliestVersion"); }
			set { SetStringSetting(m_settingsDataPath, "EarliestVersion", value); }
		}
		
		string IAssemblyGuideSettings.FormulaColor
		{
			// Stored keys are short forms that differ from the property names, such as FmlColor
			// for FormulaColor; changing a key string would stop reading values already saved
			// under the old key.
			get { return GetStringSetting(m_settingsDataPath, "FmlColor"); }
			set { SetStringSetting(m_settingsDataPath, "FmlColor", value); }
		}

		bool IAssemblyGuideSettings.GenVariableAll
		{
			get { return GetBoolSetting(m_settingsDataPath, "GenVarAll"); }
			set { SetBoolSetting(m_settingsDataPath, "GenVarAll", value); }
		}

		int IAssemblyGuideSettings.GenAssemblySelect
		{
			get { return GetIntSetting(m_settingsDataPath, "GenAsmSel"); }
			set { SetIntSetting(m_settingsDataPath, "GenAsmSel", value); }
		}

		string IAssemblyGuideSettings.TableColor
		{
			get { return GetStringSetting(m_settingsDataPath, "TblColor"); }
			set { SetStringSetting(m_settingsDataPath, "TblColor", value); }
		}

		string IAssemblyGuideSettings.VariableColor
		{
			get { return GetStringSetting(m_settingsDataPath, "VarColor"); }
			set { SetStringSetting(m_settingsDataPath, "VarColor", value); }
		}

		string IAssemblyGuideSettings.AssemblyFolder
		{
			get 
			{
				string folder = GetStringSetting(m_settingsDataPath, "AsmDir");
				// A read with nothing stored also writes: the default goes back through the
				// interface setter. The cast to IAssemblyGuideSettings is needed because the
				// explicit implementation has no name on the class itself.
				if (string.IsNullOrEmpty(folder))
				{
					folder = m_assemblyFolder;
					((IAssemblyGuideSettings)this).AssemblyFolder = folder;
				}

				return folder; 
			}
			set { SetStringSetting(m_settingsDataPath, "AsmDir", value); }
		}

		string IAssemblyGuideSettings.AttFileFolder
		{
			get 
			{
				string folder = GetStringSetting(m_settingsDataPath, "AttFileDir");
				if (string.IsNullOrEmpty(folder))
				{
					folder = m_attFolder;
					((IAssemblyGuideSettings)this).AttFileFolder = folder;
				}

				return folder; 
			}
			set { SetStringSetting(m_settingsDataPath, "AttFileDir", value); }
		}

		string IAssemblyGuideSettings.GroupFolder
		{
			get 
			{
				string folder = GetStringSetting(m_settingsDataPath, "GrpDir");
				if (string.IsNullOrEmpty(folder))
				{
					folder = m_grpFolder;
					((IAssemblyGuideSettings)this).GroupFolder = folder;
				}

				return folder; 
			}
			set { SetStringSetting(m_settingsDataPath, "GrpDir", value); }
		}

		string IAssemblyGuideSettings.RootFile
		{
			get 
			{
				// RootFile follows the same pattern with a file name rather than a folder,
				// defaulting to RootHelp.htm.
				string file = GetStringSetting(m_settingsDataPath, "RootFile");
				if (string.IsNullOrEmpty(file))
				{
					file = m_rootHtmlFile;
					((IAssemblyGuideSettings)this).RootFile = file;
				}

				return file; 
			}
			set { SetStringSetting(m_settingsDataPath, "RootFile", value); }
		}

		string IAssemblyGuideSettings.RootFolder
		{
			get 
			{
				string folder = GetStringSetting(m_settingsDataPath, "RootDir");
				if (string.IsNullOrEmpty(folder))
				{
					folder = m_rootFolder;
					((IAssemblyGuideSettings)this).RootFolder = folder;
				}

				return folder; 
			}
			set { SetStringSetting(m_settingsDataPath, "RootDir", value); }
		}

		string IAssemblyGuideSettings.StandardFileFolder
		{
			get 
			{
				string folder = GetStringSetting(m_settingsDataPath, "StdFileDir");
				if (string.IsNullOrEmpty(folder))
				{
					folder = m_standardFileFolder;
					((IAssemblyGuideSettings)this).StandardFileFolder = folder;
				}

				return folder; 
			}
			set { SetStringSetting(m_settingsDataPath, "StdFileDir", value); }
		}

		string IAssemblyGuideSettings.VariableFolder
		{
			get 
			{
				string folder = GetStringSetting(m_settingsDataPath, "VarDir");
				if (string.IsNullOrEmpty(folder))
				{
					folder = m_variableFolder;
					((IAssemblyGuideSettings)this).VariableFolder = folder;
				}

				return folder; 
			}
			set { SetStringSetting(m_settingsDataPath, "VarDir", value); }
		}

		#endregion

		protected override bool DoExecGlobalSetup(IStringWriter writer)
		{
			// This will not be called because we don't have a default value to move around.
			return true;
		}

		/// <summary>
		/// This hook, like the global one, returns true without using the writer or the profile.
		/// </summary>
		protected override bool DoExecUserProfileSetup(IStringWriter writer, UserProfile profile)
		{
			// This will not be called because we don't have a default value to move around.
			return true;
		}
	}
}

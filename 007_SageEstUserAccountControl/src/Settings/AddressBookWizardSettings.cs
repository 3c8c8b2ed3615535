/*
 * Keeps the address book wizard's server path, a has-been-run flag and a numbered list of database
 * paths in the string store inherited from LegacySettings. The Settings property creates one
 * shared instance on first read and hands back that same instance afterwards. Each database entry
 * sits under one fixed data path and is keyed by "Database" plus its index. ClearDatabases lists
 * the key names under that path and removes each one. Both setup hooks report success without
 * doing any work.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Sage.Configuration;
using Sage.IO;

using Sage.EstUserAccountControl.Settings.ComCallableWrappers;


namespace Sage.EstUserAccountControl.Settings
{
	[ComVisible(false)]
	public class AddressBookWizardSettings : LegacySettings, IAddressBookWizardSettings
	{

		const string m_dbDataPath = "PEDatabases";

		/// <summary>
		/// Null until the Settings getter first runs, which stores the instance it creates here.
		/// </summary>
		static IAddressBookWizardSettings m_settings = null;

		public static IAddressBookWizardSettings Settings
		{
			get
			{
				if ( m_settings == null )
				{
					m_settings = new AddressBookWizardSettings();
				}

				return m_settings;
			}
		}

		public AddressBookWizardSettings()
			: this( null )
		{
		}

		public AddressBookWizardSettings( UserProfile? profile )
			: base( EstimatingDataRegistryKey.AddressBookWizard, profile )
		{
		}

		#region IAddressBookWizardSettings Members

		string IAddressBookWizardSettings.ServerPath
		{
			get
			{
				return this.GetStringSetting( "ABServer", "Server Path" );
			}
			set
			{
				this.SetStringSetting( "ABServer", "Server Path", value );
			}
		}


		bool IAddressBookWizardSettings.HasBeenRun
		{
			get
			{
				return this.GetBoolSetting( "IntegrationReport", "HasBeenRun" );
			}

			set
			{
				this.SetBoolSetting( "IntegrationReport", "HasBeenRun", value );
			}
		}


		/// <summary>
		/// Builds the key from the index as it was before the increment, so index 3 gives
		/// "Database3".
		/// </summary>
		private static string CreateDbKey( ref int dbIndex )
		{
			return string.Format( "Database{0}", dbIndex++ );
		}

		void IAddressBookWizardSettings.ClearDatabases()
		{
			string dataPath = m_dbDataPath;

			// The store's own GetKeyNames needs the converted data path, so the path is converted
			// first using this settings id's key-value-set name.
			string keyValueSetName = EstimatingDataRegistry.GetKeyValueSetName( this.SettingsId );

			DataRegistryBuilder.ConvertDataPath( keyValueSetName, ref dataPath );

			IKeyedValues keyedValues = GetKeyedValues();

			string[] names = keyedValues.GetKeyNames( dataPath );

			if ( names != null )
			{
				foreach( string name in names )
				{
					// Remove converts path and key itself, so it gets the unconverted constant.
					this.Remove( m_dbDataPath, name );
				}
			}

		}

		bool IAddressBookWizardSettings.GetDatabase( int dbIndex, out string fullPathDatabase )
		{
			// Checking Contains first matters because GetStringSetting creates a missing key as a
			// side effect. For an absent index the result is false with an empty path, and no
			// empty entry is left behind.
			string key = CreateDbKey( ref dbIndex );
			fullPathDatabase = string.Empty;

			if ( this.Contains( m_dbDataPath, key ) )
			{
				fullPathDatabase = this.GetStringSetting( m_dbDataPath, key );
				return true;
			}

			return false;
		}

		/// <summary>
		/// Writing the same index again overwrites the earlier path.
		/// </summary>
		void IAddressBookWizardSettings.AddDatabase( int dbIndex, string fullPathDatabase )
		{
			string key = CreateDbKey( ref dbIndex );

			this.SetStringSetting( m_dbDataPath, key, fullPathDatabase );
		}

		#endregion

		#region ILegacySettings Members

		protected override bool DoExecGlobalSetup( IStringWriter writer )
		{
			return true;
		}

		protected override bool DoExecUserProfileSetup( IStringWriter writer, UserProfile profile )
		{
			return true;
		}

		#endregion
	}
}

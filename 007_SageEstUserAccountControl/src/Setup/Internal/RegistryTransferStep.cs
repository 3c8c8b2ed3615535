namespace Sage.EstUserAccountControl.Setup.Internal
{
	using System;
	using System.Collections.Generic;
	using System.Reflection;

	using Microsoft.Win32;

	using Sage.Configuration;
	using Sage.IO;

	internal class RegistryTransferStep : BaseUpgradeStep
	{

		#region members/constructor

		/// <summary>
		/// The map is shared by every instance and loaded once by the static constructor.
		/// </summary>
		private static RegistrySettingsMap m_registrySettingsMap = new RegistrySettingsMap();

		private DataRegistryBuilder m_registryBuilder = new DataRegistryBuilder();

		/// <summary>
		/// Any failure while loading the embedded map is swallowed. The map then stays empty, and
		/// DoExec transfers nothing instead of throwing during type initialization.
		/// </summary>
		static RegistryTransferStep()
		{
			try
			{
				var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Sage.EstUserAccountControl.Settings.EstimatingRegistryMap.xml");
				m_registrySettingsMap.ReadXml(stream);

			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Begin Initialization of the UpgradeStep
		/// </summary>
		public RegistryTransferStep(IStringWriter stringWriter)
			: base(stringWriter)
		{
			// Each converted value is echoed to the step's log through this handler.
			m_registryBuilder.RegistryConverted += new DataRegistryBuilder.RegistryConvertedHandler(Ripper_RegistryConverted);
		}

		#endregion

		#region overrides

		public override string Name
		{
			get { return SetupStrings.RegistryTransferStep; }
		}

		public override string Description
		{
			get { return SetupStrings.RegistryTransferStepDescription; }
		}

		protected override bool DoExec()
		{
			this.LogMessage(SetupStrings.ConvertRegistryDataRegistryMsg);

			foreach (RegistrySettingsMap.MapRow map in m_registrySettingsMap.Map)
			{
				RegistrySettingsMap.MapItemRow[] itemRows = map.GetMapItemRows();
				// A map entry with no item rows has no registry keys to read and is skipped.
				if (itemRows == null || itemRows.Length == 0)
					continue;

				var subKeys = new List<string>();
				foreach (RegistrySettingsMap.MapItemRow itemRow in itemRows)
				{
					subKeys.Add(itemRow.FullRegistryKeyName);
				}

				// Per-user entries are read once for every profile under HKEY_USERS. Everything
				// else is read from HKEY_LOCAL_MACHINE into a single shared location.
				if (map.Hive == (int)RegistryHive.CurrentUser)
					handleUsers(subKeys, (EstimatingDataRegistryKey)map.SettingId);
				else
					handleLocalMachine(subKeys, (EstimatingDataRegistryKey)map.SettingId);
			}


			return true;
		}

		#endregion

		#region private methods

		private void handleLocalMachine(List<string> subKeys, EstimatingDataRegistryKey keyValue)
		{
			// we dont want local machine info pulled into a user json file
			m_registryBuilder.Clear();

			// grab the proper location of the .json file where the info will be stored.
			var location = EstimatingDataRegistry.GetLocation(keyValue);

			// now query the registry and build up the .json file
			exec(subKeys, keyValue, RegistryHive.LocalMachine, location);
		}

		void handleUsers(List<string> subKeys, EstimatingDataRegistryKey keyValue)
		{
			// The builder is reused, so it is cleared at the start of each profile before new
			// search criteria are added.
			foreach (UserProfile profile in UserAccountControlSetup.SolvinorProfiles)
			{
				// we dont want info from one user being in the data file for another user
				m_registryBuilder.Clear();


				this.LogMessage(string.Format(SetupStrings.RegistryUserProfileInfoMsg, profile.Name));

				// the subkeys vary per user. so fix the subkeys list per user
				var fixedSubKeys = new List<string>(subKeys);
				for (int i = 0; i < fixedSubKeys.Count; i++)
				{
					// Under HKEY_USERS each user's keys sit beneath their SID. For example,
					// "Software\X" becomes "<sid>\Software\X" for that profile.
					fixedSubKeys[i] = profile.Sid + @"\" + fixedSubKeys[i];
				}

				// grab the proper location of the .json file where the info will be stored.
				var location = EstimatingDataRegistry.GetLocation(keyValue, profile);

				// just do it
				exec(fixedSubKeys, keyValue, RegistryHive.Users, location);
				// Writes an empty log line, which separates the output of one profile from the
				// next.
				this.LogMessage();
			}
		}

		void exec(List<string> subKeys, EstimatingDataRegistryKey keyValue, RegistryHive hive, string location)
		{
			// If the target directory can't be created, this setting is skipped with no log entry
			// and no build.
			if (CreateDirectory(location) == false)
			{
				return;
			}
			DataScope dScope = EstimatingDataRegistry.GetDataScope(keyValue);

			foreach (string subKey in subKeys)
			{
				this.LogMessage(string.Format(SetupStrings.ProcessingRegistryKeyMsg, subKey));

				// The value name depends only on keyValue, so every subkey is searched for the
				// same value name.
				var registryValueName = EstimatingDataRegistry.GetKeyValueSetName(keyValue);

				m_registryBuilder.AddSearchCriteria(hive, subKey, registryValueName);
			}

			// A failed or throwing build is logged and not rethrown, so DoExec still returns true
			// and the remaining map entries continue.
			try
			{
				bool bSuccess = m_registryBuilder.Build(dScope, location);
				if (!bSuccess)
				{
					this.LogMessage(String.Format("There was a problem transferring Registry info [Hive='{0}', Location='{1}']", hive.ToString(), location));
				}
			}
			catch (System.Exception exc)
			{
				this.LogMessage(String.Format("Error transferring Registry info [Hive='{0}', Location='{1}', Msg='{2}']", hive.ToString(), location, exc.Message));
			}
		}

		void Ripper_RegistryConverted(object sender, RegistryConvertedEventArgs e)
		{
			this.LogMessage(string.Format(SetupStrings.ProcessingRegistryKeyResultMsg, e.DataPath, e.KeyName, e.Value));
		}

		#endregion

	}
}

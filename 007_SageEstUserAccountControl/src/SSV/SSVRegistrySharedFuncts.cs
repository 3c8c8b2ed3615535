using System;
using System.Collections.Generic;
using Microsoft.Win32;
using Sage.Configuration;
using Sage.EstUserAccountControl.Settings;
using Sage.EstUserAccountControl.Messages;

namespace Sage.EstUserAccountControl.SSV
{
	public class SSVRegistrySharedFuncts
	{
		/// <summary>
		/// Keys whose path ends with one of these subkeys must also have the named value present
		/// and non-empty; checking that the key exists is not enough.
		/// </summary>
		private static RegistryInfo[] m_requiredRegChecksArr = new RegistryInfo[]
			{
				new RegistryInfo(RegistryHive.LocalMachine, "FloatingPointMasking", 
					"Unmasking Interval"),
			};

		/// <summary>
		/// Check the estimating registry keys/value names/values specified by the WindowsRegistrySettings class
		/// and returns a list of missing keys.
		/// </summary>
		/// <param name="missingKeys"></param>
		/// <returns></returns>
		public static bool FindMissingRequiredEstimatingRegistryKeys(List<string> missingKeys)
		{
			return (FindMissingRegistryKeys(WindowsRegistrySettings.GetEstimatingRequiredRegistryKeys(), missingKeys));
		}

		/// <summary>
		/// Check the registry keys specifed and returns a list of missing keys.
		/// </summary>
		/// <param name="keys"></param>
		/// <param name="missingKeys"></param>
		/// <returns></returns>
		public static bool FindMissingRegistryKeys(string[] keys, List<string> missingKeys)
		{
			#region Check for Required Keys

			// A null or empty key list passes, and missingKeys is left unchanged.
			if ((keys == null) || (keys.Length == 0))
				// Nothing to check so just return true
				return (true);

			foreach (string regPath in keys)
			{
				if (!CheckRegistryKey(regPath))
				{
					// Missing keys are appended, so entries the caller has already added remain in
					// the list.
					missingKeys.Add(regPath);
				}
			}

			// Success is judged on the whole list, so a caller passing a list that already has
			// entries always gets false.
			return (missingKeys.Count == 0);
			#endregion
		}

		/// <summary>
		/// Check the estimating registry keys/value names/values specified by the WindowsRegistrySettings class
		/// and notifies if there are missing keys.
		/// </summary>
		/// <param name="notify"></param>
		/// <returns></returns>
		public static bool CheckRequiredEstimatingRegistryKeys(bool notify)
		{
			return (CheckRegistryKeys(WindowsRegistrySettings.GetEstimatingRequiredRegistryKeys(), notify));
		}

		/// <summary>
		/// Check the registry keys specifed and notifies if there are missing keys.
		/// </summary>
		/// <param name="notify"></param>
		/// <returns></returns>
		public static bool CheckRegistryKeys(string[] keys, bool notify)
		{
			List<string> missingKeys = new List<string>();
			if (!FindMissingRegistryKeys(keys, missingKeys))
			{
				if (notify)
				{
					// The dialog lists every missing key at once, not only the first one found.
					GeneralTaskDialog.ShowMissingRegistryKeysOrValuesTaskDlg(missingKeys.ToArray());
				}
				return (false);
			}
			return (true);
		}

		/// <summary>
		/// Checks to see if the regkey exits and returns true if it exists.  After key exists
		/// it will check to see if this is a key that is special and contains extra checks.
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public static bool CheckRegistryKey(string key)
		{
			try
			{
				// All keys are read from HKEY_LOCAL_MACHINE, so key paths must be relative to that
				// hive.
				RegistryHelper reg = new RegistryHelper(RegistryHive.LocalMachine);

				//-------------------------------------------------------------------------------
				// Key must exists!
				//-------------------------------------------------------------------------------
				bool result = reg.Exists(key);

				//-------------------------------------------------------------------------------
				// Check to see if the key should be checked further
				//-------------------------------------------------------------------------------
				foreach (RegistryInfo ri in m_requiredRegChecksArr)
				{

					// The suffix match ignores case. It runs even when the key does not exist, and
					// in that case SetSubKey or the value read may throw, which the catch turns
					// into false.
					if (key.EndsWith(ri.SubKey, true, System.Globalization.CultureInfo.CurrentCulture))
					{
						//-------------------------------------------------------------------------------
						// This key is a special key, do extra verifications
						//-------------------------------------------------------------------------------
						reg.SetSubKey(key, false); // don't create the key

						// Check to see if valuename exists
						if (!reg.ContainsValueName(ri.ValueName))
							return (false);

						// A present and non-empty value ends the special check, and the plain
						// existence result is returned.
						if (!String.IsNullOrEmpty(reg.GetKeyValue(ri.ValueName)))
							break;

						return (false); // Value is empty
					}
				}

				return (result);
			}
			catch // Don't care why exception was thrown, just return false
			{
				// Any registry error, such as access denied, is reported as a missing key.
				return (false);
			}
		}
	}
}

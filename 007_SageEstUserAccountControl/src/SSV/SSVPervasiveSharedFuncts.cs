/*
 * Reads and writes a Pervasive registry flag under LocalMachine, treating it as on only when its
 * value is "yes". SetEmbeddedSpacesValue writes the flag and then reads it back, so its result is
 * what the registry holds after the write.
 */
namespace Sage.EstUserAccountControl.SSV
{
	using System.Globalization;
	using Sage.EstPervasiveDriver;

	public static class SSVPervasiveSharedFuncts
	{

		public static bool CheckEmbeddedSpacesSetting()
		{
			bool isValueDefined = false;
			return CheckEmbeddedSpacesSetting( out isValueDefined );
		}

		public static bool CheckEmbeddedSpacesSetting( out bool isValueDefined )
		{
			string val = Sage.EstPervasiveDriver.PervasiveRegistrySettings.GetPervasiveRegistryValue(
				Microsoft.Win32.RegistryHive.LocalMachine,
				PervasiveRegistrySettings.PervasiveSettingsRegKey,
				PervasiveRegistrySettings.EmbeddedSpacesValueName
				);

			isValueDefined = true;
			// A missing or empty value counts as undefined and off.
			if( string.IsNullOrEmpty( val ) )
			{
				isValueDefined = false;
				return false;
			}

			// The comparison ignores letter case, so "YES" is on; any other text, such as "no", is
			// defined but off.
			if( string.Compare( val, "yes", true, CultureInfo.CurrentCulture) == 0 ) { return true; }
			return false;
		}


		public static bool SetEmbeddedSpacesValue()
		{
			// set embedded spaces flag
			PervasiveRegistrySettings.SetPervasiveRegistryValue(
				Microsoft.Win32.RegistryHive.LocalMachine,
				PervasiveRegistrySettings.PervasiveSettingsRegKey,
				PervasiveRegistrySettings.EmbeddedSpacesValueName,
				true
			);
			return CheckEmbeddedSpacesSetting();
		}

	}
}

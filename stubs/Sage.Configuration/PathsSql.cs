// Stand-in for Sage.Configuration.Paths.Sql of the maker's Sage.Configuration library: the machine
// the SQL server runs on, the value ServerLocation of HKEY_CURRENT_USER\Software\Sage\SQL
// (through Microsoft.Win32); empty when it is not set.
using Microsoft.Win32;

namespace Sage.Configuration
{
    public static partial class Paths
    {
        public static class Sql
        {
            public const string RegistryKey = @"Software\Sage\SQL";

            public static string GetServerLocation()
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryKey))
                {
                    return key == null ? string.Empty : (key.GetValue("ServerLocation") as string ?? string.Empty);
                }
            }
        }
    }
}

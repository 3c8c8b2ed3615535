// Stand-in for the user-data folders of Sage.Configuration.Paths (maker's Sage.Configuration library):
// each application's remembered folders are values under "UserDataPaths" in its settings store;
// a folder never set is DefaultDataFolder, the exports folder DefaultDataFolder\Exports.
using System.IO;

namespace Sage.Configuration
{
    public static partial class Paths
    {
        public static string SharedFolderItem(string item)
        {
            return Path.Combine(SharedFolder, item ?? string.Empty);
        }

        public static partial class Estimating
        {
            private const string UserDataPaths = "UserDataPaths";

            public const string PeWinDbFilename = "Database.pei";
            public const string BoWinDbFilename = "bos.dat";

            public static string GetUserDataPath(EstimatingDataRegistryKey key, UserDataPath kind)
            {
                string value = EstimatingDataRegistry.GetKeyedValues(key, null).GetValue(UserDataPaths, kind.ToString());
                return string.IsNullOrEmpty(value) && kind != UserDataPath.Estimate ? DefaultDataFolder : value;
            }

            public static void SetUserDataPath(EstimatingDataRegistryKey key, UserDataPath kind, string folder)
            {
                EstimatingDataRegistry.GetKeyedValues(key, null).SetValue(UserDataPaths, kind.ToString(), folder);
            }

            /// <summary>The shared exports folder, kept in the General settings.</summary>
            public static string ExportsFolder
            {
                get
                {
                    string value = EstimatingDataRegistry.GetKeyedValues(EstimatingDataRegistryKey.General, null).GetValue(UserDataPaths, "Exports");
                    return string.IsNullOrEmpty(value) ? DefaultDataFolderItem("Exports") : value;
                }
                set { EstimatingDataRegistry.GetKeyedValues(EstimatingDataRegistryKey.General, null).SetValue(UserDataPaths, "Exports", value); }
            }
        }
    }
}

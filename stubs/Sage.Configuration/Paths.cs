// Stand-in for Sage.Configuration.Paths of the maker's Sage.Configuration library: where the
// estimating applications keep help, programs and data. Programs and help sit in and under the
// running program's folder, data in the user's folders.
using System;
using System.IO;

namespace Sage.Configuration
{
    public static partial class Paths
    {
        /// <summary>The help files' folder: Help under the program's folder.</summary>
        public static string HelpFolder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help"); }
        }

        public static string HelpFolderItem(string item)
        {
            return Path.Combine(HelpFolder, item ?? string.Empty);
        }

        /// <summary>The maker's shared libraries: Shared under the program's folder.</summary>
        public static string SharedFolder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Shared"); }
        }

        /// <summary>The accounting suite's folders and mode. The mode is the value SystemMode
        /// ("Workstation" or "Server") under HKEY_LOCAL_MACHINE\SOFTWARE\Sage\Accounting; none means Server.</summary>
        public static class Accounting
        {
            public static SystemModeEnum SystemMode
            {
                get
                {
                    using (RegistryHelper reg = new RegistryHelper(Microsoft.Win32.RegistryHive.LocalMachine, @"SOFTWARE\Sage\Accounting"))
                    {
                        return string.Equals(reg.GetKeyValue("SystemMode"), "Workstation", StringComparison.OrdinalIgnoreCase)
                            ? SystemModeEnum.Workstation : SystemModeEnum.Server;
                    }
                }
            }

            public static string ApplicationDataFolder
            {
                get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Sage", "Accounting"); }
            }

            public static string MiscellaneousFolderItem(string item)
            {
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Misc", item ?? string.Empty);
            }
        }

        public static partial class Estimating
        {
            /// <summary>The folder the estimating programs are installed in: the running program's folder.</summary>
            /// <summary>The program's folder, ending in a separator (callers append file patterns).</summary>
            public static string InstallationFolder
            {
                get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar; }
            }

            /// <summary>Where estimates and databases go by default: Estimating under the user's documents.</summary>
            public static string DefaultDataFolder
            {
                get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Estimating"); }
            }

            public static string DefaultDataFolderItem(string item)
            {
                return Path.Combine(DefaultDataFolder, item ?? string.Empty);
            }

            public static string GetFolderPathItem(EstimatingSpecialFolder folder, string item)
            {
                return Path.Combine(GetFolderPath(folder), item ?? string.Empty);
            }

            /// <summary>User data: Sage\Estimating under the user's application data; shared data under the common
            /// one; Installation and DemoFiles under the program's folder; data stores and estimates under DefaultDataFolder.</summary>
            public static string GetFolderPath(EstimatingSpecialFolder folder)
            {
                string user = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Sage", "Estimating");
                string common = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Sage", "Estimating");
                switch (folder)
                {
                    case EstimatingSpecialFolder.AllUsersApplicationData: return common;
                    case EstimatingSpecialFolder.WWAdvProvider: return Path.Combine(common, "WWAdvProvider");
                    case EstimatingSpecialFolder.PrecisionData: return Path.Combine(common, "Precision");
                    case EstimatingSpecialFolder.Installation: return InstallationFolder;
                    case EstimatingSpecialFolder.DemoFiles: return Path.Combine(InstallationFolder, "Demos");
                    case EstimatingSpecialFolder.DataStores: return DefaultDataFolder;
                    case EstimatingSpecialFolder.EstimateFolders: return DefaultDataFolderItem("Estimates");
                    default: return user;
                }
            }

            /// <summary>The application's own folder under the kind's folder.</summary>
            public static string GetFolderPathByApp(EstimatingSpecialFolder folder, EstimatingDataRegistryKey key)
            {
                return Path.Combine(GetFolderPath(folder), key.ToString());
            }

            public static string GetFolderPathByAppItem(EstimatingSpecialFolder folder, EstimatingDataRegistryKey key, string item)
            {
                return Path.Combine(GetFolderPathByApp(folder, key), item ?? string.Empty);
            }

            public static string InstallationFolderItem(string item)
            {
                return Path.Combine(InstallationFolder, item ?? string.Empty);
            }

            /// <summary>Log files: Logs under the user's estimating data.</summary>
            public static string LogfileFolderItem(string item)
            {
                return Path.Combine(GetFolderPath(EstimatingSpecialFolder.UserData), "Logs", item ?? string.Empty);
            }

            /// <summary>Spelling dictionaries: Dictionaries under the program's folder.</summary>
            public static string DictionariesFolderItem(string item)
            {
                return Path.Combine(InstallationFolder, "Dictionaries", item ?? string.Empty);
            }

            /// <summary>The application's program, &lt;installation folder&gt;\&lt;key&gt;.exe.</summary>
            public static string GetFullPathExecutable(EstimatingDataRegistryKey key, out bool exists)
            {
                string fullPath = Path.Combine(InstallationFolder, key + ".exe");
                exists = File.Exists(fullPath);
                return fullPath;
            }

            /// <summary>The application's modules folder, &lt;installation folder&gt;\&lt;key&gt;.</summary>
            public static string GetFullPathModules(EstimatingDataRegistryKey key, out bool exists)
            {
                string fullPath = Path.Combine(InstallationFolder, key.ToString());
                exists = Directory.Exists(fullPath);
                return fullPath;
            }
        }
    }
}

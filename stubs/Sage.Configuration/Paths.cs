// Stand-in for Sage.Configuration.Paths of the maker's Sage.Configuration library: where the
// estimating applications keep help, programs and data. Programs and help sit in and under the
// running program's folder, data in the user's folders.
using System;
using System.IO;

namespace Sage.Configuration
{
    public static class Paths
    {
        /// <summary>The help files' folder: Help under the program's folder.</summary>
        public static string HelpFolder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help"); }
        }

        public static class Estimating
        {
            /// <summary>The folder the estimating programs are installed in: the running program's folder.</summary>
            public static string InstallationFolder
            {
                get { return AppDomain.CurrentDomain.BaseDirectory; }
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
                // UserData is the only kind: Sage\Estimating under the user's application data.
                return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    "Sage", "Estimating"), item ?? string.Empty);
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

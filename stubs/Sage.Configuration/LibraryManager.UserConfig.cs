// Stand-in for Sage.Configuration.LibraryManager of the maker's Sage.Configuration library (continued):
// where per-user configuration files go (Sage/Estimating/UserConfig under the user's application data).
using System;
using System.IO;

namespace Sage.Configuration
{
    public static partial class LibraryManager
    {
        public static string UserConfigLocation
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Sage", "Estimating", "UserConfig"); }
        }
    }
}

// Stand-in for Sage.Configuration.PathRegistrar of the maker's Sage.Configuration library: resolves
// registered path URLs. "tsPath://Name/rest" is the folder registered as Name with rest beneath it;
// Help is Paths.HelpFolder, any other name a folder of that name under the program's folder.
// Anything else is returned as given.
using System;
using System.IO;

namespace Sage.Configuration
{
    public static class PathRegistrar
    {
        private const string SCHEME = "tsPath://";

        public static string ResolveUrl(string url)
        {
            if (url == null || !url.StartsWith(SCHEME, StringComparison.OrdinalIgnoreCase))
            {
                return url;
            }
            string[] parts = url.Substring(SCHEME.Length).Split(new[] { '/', '\\' }, 2);
            string folder = string.Equals(parts[0], "Help", StringComparison.OrdinalIgnoreCase)
                ? Paths.HelpFolder : Path.Combine(Paths.Estimating.InstallationFolder, parts[0]);
            return parts.Length == 1 ? folder : Path.Combine(folder, parts[1].Replace('/', Path.DirectorySeparatorChar));
        }
    }
}

// Stand-in for Sage.IO.PathUtils of the maker's Sage.IO library: path text helpers written with
// System.IO. Both '\' and '/' count as separators, so Windows paths work on Mono too.
using System;
using System.IO;

namespace Sage.IO
{
    public static class PathUtils
    {
        /// <summary>The Windows MAX_PATH.</summary>
        public const int MaxPath = 260;

        private static readonly char[] m_separators = { '\\', '/' };

        /// <summary>Removes trailing separators: "C:\a\" gives "C:\a".</summary>
        public static string StripTrailingSlash(string path)
        {
            return string.IsNullOrEmpty(path) ? path : path.TrimEnd(m_separators);
        }

        /// <summary>Removes trailing separators unless the path is a root such as "C:\" or "/".</summary>
        public static void StripTrailingSlashIfNotRoot(ref string path)
        {
            if (!IsRoot(path))
            {
                path = StripTrailingSlash(path);
            }
        }

        /// <summary>Adds a separator at the end unless there is one.</summary>
        public static void AddTrailingSeparator(ref string path)
        {
            if (path == null || path.Length == 0 || path.IndexOfAny(m_separators, path.Length - 1) < 0)
            {
                path += Path.DirectorySeparatorChar;
            }
        }

        /// <summary>True for "C:", "C:\", "\", "/" and a share root "\\server\share".</summary>
        public static bool IsRoot(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            string trimmed = StripTrailingSlash(path);
            if (trimmed.Length == 0 || (trimmed.Length == 2 && trimmed[1] == ':'))
            {
                return true;
            }
            return trimmed.StartsWith(@"\\") && trimmed.IndexOfAny(m_separators, 2) > 0 &&
                trimmed.IndexOfAny(m_separators, trimmed.IndexOfAny(m_separators, 2) + 1) < 0;
        }

        /// <summary>The part after the last separator: "C:\a\b.pee" gives "b.pee".</summary>
        public static string GetFileName(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return string.Empty;
            }
            return path.Substring(path.LastIndexOfAny(m_separators) + 1);
        }

        /// <summary>The part up to and with the last separator: "C:\a\b.pee" gives "C:\a\"; an existing
        /// folder is its own directory: "C:\a" gives "C:\a\".</summary>
        public static string GetAbsoluteDirectoryName(string path)
        {
            if (!string.IsNullOrEmpty(path) && Directory.Exists(path))
            {
                return StripTrailingSlash(path) + Path.DirectorySeparatorChar;
            }
            return DirectoryPart(path);
        }

        private static string DirectoryPart(string path)
        {
            return string.IsNullOrEmpty(path) ? string.Empty : path.Substring(0, path.LastIndexOfAny(m_separators) + 1);
        }

        /// <summary>The folder holding the path's last part, without the separator: "C:\a\b.pee" gives "C:\a".</summary>
        public static string GetDirectoryName(string path)
        {
            string folder = DirectoryPart(path);
            return IsRoot(folder) ? folder : StripTrailingSlash(folder);
        }

        /// <summary>The name of the folder holding the path's last part: "C:\a\b.pee" gives "a".</summary>
        public static string GetFolderName(string path)
        {
            return GetFileName(StripTrailingSlash(DirectoryPart(path)));
        }

        /// <summary>
        /// Puts this system's separator for every separator and folds doubled ones, keeping a
        /// leading "\\" of a share: "C:/a//b" gives "C:\a\b" on Windows.
        /// </summary>
        public static string Normalize(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return path;
            }
            string sep = Path.DirectorySeparatorChar.ToString();
            string result = path.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
            string lead = result.StartsWith(sep + sep) ? sep : string.Empty;
            while (result.Contains(sep + sep))
            {
                result = result.Replace(sep + sep, sep);
            }
            return lead + result;
        }

        /// <summary>
        /// True when the path lies where a standard user cannot write (the Windows and program
        /// folders), so that Windows may redirect writes there.
        /// </summary>
        public static bool PathCanPotentiallyBeVirtualized(string path)
        {
            return IsUnder(path, Environment.SpecialFolder.ProgramFiles) ||
                IsUnder(path, Environment.SpecialFolder.ProgramFilesX86) ||
                IsUnder(path, Environment.SpecialFolder.Windows);
        }

        /// <summary>True when the path is outside the Windows, system and program folders.</summary>
        public static bool IsValidNonVistaUACPath(string path)
        {
            return !PathCanPotentiallyBeVirtualized(path) && !IsUnder(path, Environment.SpecialFolder.System);
        }

        private static bool IsUnder(string path, Environment.SpecialFolder folder)
        {
            string root = Environment.GetFolderPath(folder);
            if (string.IsNullOrEmpty(path) || string.IsNullOrEmpty(root))
            {
                return false;
            }
            string full = Normalize(path) + Path.DirectorySeparatorChar;
            root = Normalize(root) + Path.DirectorySeparatorChar;
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}

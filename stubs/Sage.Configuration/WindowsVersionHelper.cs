// Stand-in for Sage.Configuration.WindowsVersionHelper of the maker's Sage.Configuration library.
using System;

namespace Sage.Configuration
{
    public static class WindowsVersionHelper
    {
        /// <summary>True on Windows Vista or later (Windows NT 6 and up).</summary>
        public static bool IsWindowsVista()
        {
            return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6;
        }
    }
}

// Stand-in for Sage.PInvoke.Shell32 of the maker's Sage.PInvoke library. File associations are
// Windows Shell's: off Windows FindExecutable returns SE_ERR_NOASSOC (31).
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Sage.PInvoke
{
    public static class Shell32
    {
        public static int FindExecutable(string file, string directory, StringBuilder result)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return 31;
            }
            return NativeFindExecutable(file, directory, result).ToInt32();
        }

        [DllImport("shell32.dll", EntryPoint = "FindExecutableW", CharSet = CharSet.Unicode)]
        private static extern IntPtr NativeFindExecutable(string file, string directory, StringBuilder result);
    }
}

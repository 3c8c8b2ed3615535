// Stand-in for Sage.UI.WindowsAPI.Win32WinHelp of the maker's Sage.UI.WindowsAPI library. WinHelp
// exists only on Windows (user32.dll); elsewhere nothing is shown and the calls return false.
using System;
using System.Runtime.InteropServices;

namespace Sage.UI.WindowsAPI
{
    public static class Win32WinHelp
    {
        public const uint HELP_CONTEXT = 0x0001;
        public const uint HELP_CONTEXTPOPUP = 0x0008;
        public const uint HELP_KEY = 0x0101;
        public const uint HELP_SETPOPUP_POS = 0x000d;

        /// <summary>Shows the topic whose context number is made of the major (high word) and minor (low word) ids.</summary>
        public static bool ShowHelp(IntPtr owner, string helpFile, uint command, ushort majorID, ushort minorID)
        {
            return CallWinHelp(owner, helpFile, command, (IntPtr)Macros.MAKELONG(minorID, majorID));
        }

        public static bool ShowKeywordHelp(IntPtr owner, string helpFile, string keyword)
        {
            IntPtr text = Marshal.StringToHGlobalAnsi(keyword);
            try
            {
                return CallWinHelp(owner, helpFile, HELP_KEY, text);
            }
            finally
            {
                Marshal.FreeHGlobal(text);
            }
        }

        private static bool CallWinHelp(IntPtr owner, string helpFile, uint command, IntPtr data)
        {
            return Environment.OSVersion.Platform == PlatformID.Win32NT && WinHelp(owner, helpFile, command, data);
        }

        [DllImport("user32.dll", CharSet = CharSet.Ansi)]
        private static extern bool WinHelp(IntPtr hWndMain, string lpszHelp, uint uCommand, IntPtr dwData);
    }
}

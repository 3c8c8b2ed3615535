// Stand-in for Sage.PInvoke.Advapi32 of the maker's Sage.PInvoke library. Remapping a predefined
// registry key is Windows-only: on Windows the calls go to advapi32.dll; elsewhere they do nothing
// and return ERROR_CALL_NOT_IMPLEMENTED.
using System;
using System.Runtime.InteropServices;

namespace Sage.PInvoke
{
    public static class Advapi32
    {
        private const int ERROR_CALL_NOT_IMPLEMENTED = 120;

        private static bool IsWindows
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        public static int RegCreateKey(uint hKey, string subKey, ref IntPtr phkResult)
        {
            return IsWindows ? NativeRegCreateKey(new IntPtr((int)hKey), subKey, out phkResult) : ERROR_CALL_NOT_IMPLEMENTED;
        }

        public static int RegOverridePredefKey(uint hKey, IntPtr hNewHKey)
        {
            return IsWindows ? NativeRegOverridePredefKey(new IntPtr((int)hKey), hNewHKey) : ERROR_CALL_NOT_IMPLEMENTED;
        }

        public static int RegCloseKey(int hKey)
        {
            return IsWindows ? NativeRegCloseKey(new IntPtr(hKey)) : ERROR_CALL_NOT_IMPLEMENTED;
        }

        [DllImport("advapi32.dll", EntryPoint = "RegCreateKeyW", CharSet = CharSet.Unicode)]
        private static extern int NativeRegCreateKey(IntPtr hKey, string subKey, out IntPtr phkResult);

        [DllImport("advapi32.dll", EntryPoint = "RegOverridePredefKey")]
        private static extern int NativeRegOverridePredefKey(IntPtr hKey, IntPtr hNewHKey);

        [DllImport("advapi32.dll", EntryPoint = "RegCloseKey")]
        private static extern int NativeRegCloseKey(IntPtr hKey);
    }
}

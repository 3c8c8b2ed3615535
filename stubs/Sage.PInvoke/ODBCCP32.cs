// Stand-in for Sage.PInvoke.ODBCCP32 of the maker's Sage.PInvoke library. ODBC data sources are
// configured by odbccp32.dll on Windows only; elsewhere the call fails (returns false).
using System;
using System.Runtime.InteropServices;

namespace Sage.PInvoke
{
    public static class ODBCCP32
    {
        public static bool SQLConfigDataSource(IntPtr hwndParent, RequestFlags request, string driver, string attributes)
        {
            return Environment.OSVersion.Platform == PlatformID.Win32NT && NativeSQLConfigDataSource(hwndParent, request, driver, attributes);
        }

        [DllImport("odbccp32.dll", EntryPoint = "SQLConfigDataSourceW", CharSet = CharSet.Unicode)]
        private static extern bool NativeSQLConfigDataSource(IntPtr hwndParent, RequestFlags request, string driver, string attributes);
    }
}

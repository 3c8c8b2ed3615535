// Stand-in for the installer engine's StdLib: the standard folders that StrMan offers as
// built-in variables.
using System;
using System.IO;
using System.Reflection;

namespace Sage.Install.SparrowSDK.Libraries
{
    public sealed class StdLib
    {
        public static string ExecutingAssemblyPath()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        public static string CommonProgramFilesPath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles);
        }

        public static string WindowsPath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.Windows);
        }
    }
}

// Stand-in for IWshRuntimeLibrary.WshShellClass of Windows Script Host. A shortcut is saved as a
// small text file (Target, Description, Icon, WindowStyle lines) at the given path; the binary
// .lnk format is Windows Shell's own.
using System.IO;

namespace IWshRuntimeLibrary
{
    public class WshShellClass : WshShell
    {
        private class Shortcut : IWshShortcut
        {
            public string FullName { get; set; }
            public string TargetPath { get; set; }
            public string Description { get; set; }
            public string IconLocation { get; set; }
            public int WindowStyle { get; set; }

            public void Save()
            {
                File.WriteAllLines(FullName, new[]
                {
                    "Target=" + TargetPath, "Description=" + Description, "Icon=" + IconLocation, "WindowStyle=" + WindowStyle
                });
            }
        }

        public object CreateShortcut(string pathLink)
        {
            return new Shortcut { FullName = pathLink };
        }
    }
}

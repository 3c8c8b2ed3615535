// Stand-in for Sage.Configuration.LibraryManager of the maker's Sage.Configuration library: lets
// assemblies that the runtime cannot find be loaded from further folders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Sage.Configuration
{
    public static partial class LibraryManager
    {
        private static readonly List<string> m_folders = new List<string>();

        public static void AddSupplementaryResolveDirectory(string folder)
        {
            lock (m_folders)
            {
                if (m_folders.Count == 0)
                {
                    AppDomain.CurrentDomain.AssemblyResolve += Resolve;
                }
                if (!m_folders.Contains(folder))
                {
                    m_folders.Add(folder);
                }
            }
        }

        private static Assembly Resolve(object sender, ResolveEventArgs args)
        {
            string fileName = new AssemblyName(args.Name).Name + ".dll";
            lock (m_folders)
            {
                foreach (string folder in m_folders)
                {
                    string fullPath = Path.Combine(folder, fileName);
                    if (File.Exists(fullPath))
                    {
                        return Assembly.LoadFrom(fullPath);
                    }
                }
            }
            return null;
        }
    }
}

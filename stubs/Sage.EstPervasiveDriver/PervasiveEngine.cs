// Stand-in for Sage.EstPervasiveDriver.PervasiveEngine of the maker's Pervasive driver. The engine
// is found through its installation folder in the registry (InstallDir under
// HKLM\SOFTWARE\Pervasive Software\Database Engine) holding the server (ntdbsmgr) or workstation
// (w3dbsmgr) program; it runs when a process of that name runs.
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace Sage.EstPervasiveDriver
{
    public class PervasiveEngine
    {
        private const string m_engineRegKey = @"SOFTWARE\Pervasive Software\Database Engine";
        private readonly string m_program;

        public PervasiveEngine()
        {
            string folder = PervasiveRegistrySettings.GetPervasiveRegistryValue(RegistryHive.LocalMachine, m_engineRegKey, "InstallDir");
            EngineType = PervasiveEngineType.NotFound;
            if (!string.IsNullOrEmpty(folder))
            {
                if (File.Exists(Path.Combine(folder, "ntdbsmgr.exe")))
                {
                    EngineType = PervasiveEngineType.Server;
                    m_program = Path.Combine(folder, "ntdbsmgr.exe");
                }
                else if (File.Exists(Path.Combine(folder, "w3dbsmgr.exe")))
                {
                    EngineType = PervasiveEngineType.Workstation;
                    m_program = Path.Combine(folder, "w3dbsmgr.exe");
                }
            }
        }

        public PervasiveEngineType EngineType { get; private set; }

        /// <summary>Whether the engine's program runs.</summary>
        public bool Status
        {
            get { return m_program != null && Process.GetProcessesByName(Path.GetFileNameWithoutExtension(m_program)).Length > 0; }
        }

        public bool Start()
        {
            if (m_program == null)
            {
                return false;
            }
            try
            {
                Process.Start(m_program);
                return true;
            }
            catch (System.ComponentModel.Win32Exception)
            {
                return false;
            }
        }
    }
}

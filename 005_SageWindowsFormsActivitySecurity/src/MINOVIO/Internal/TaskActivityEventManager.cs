/*
 * Watches one file, named by the session's SystemConnection value, and calls the screen's
 * UpdateActivityData each time that file changes. Register builds the watcher on its first call
 * and turns events on. Unregister only pauses events. Dispose releases the watcher, so a later
 * Register builds a new one.
 */
using System;
using System.IO;
using Sage.Windows.Forms.ActivitySecurity.STO.Internal;

namespace Sage.Windows.Forms.ActivitySecurity.MINOVIO.Internal
{
    /// <summary>
    /// While registered, tells the activity screen each time the security database changes.
    /// </summary>
    internal class TaskActivityEventManager : IDisposable
    {
        private readonly IActivityDMC m_dmc;
        private FileSystemWatcher m_watcher;

        public TaskActivityEventManager(IActivityDMC dmc)
        {
            m_dmc = dmc;
        }

        /// <summary>
        /// Starts watching the security database of the session.
        /// </summary>
        public void Register()
        {
            if (m_watcher == null)
            {
                string store = (string)SessionHelper.RetrieveSession().GetObject("SystemConnection");
                // FileSystemWatcher's constructor throws when the folder does not exist, so the
                // folder is created first.
                Directory.CreateDirectory(Path.GetDirectoryName(store));
                m_watcher = new FileSystemWatcher(Path.GetDirectoryName(store), Path.GetFileName(store));
                // The screen gets this manager as sender, not the watcher, and empty event data.
                m_watcher.Changed += (sender, e) => m_dmc.UpdateActivityData(this, EventArgs.Empty);
            }
            m_watcher.EnableRaisingEvents = true;
        }

        public void Unregister()
        {
            if (m_watcher != null)
            {
                m_watcher.EnableRaisingEvents = false;
            }
        }

        public void Dispose()
        {
            if (m_watcher != null)
            {
                m_watcher.Dispose();
                m_watcher = null;
            }
        }
    }
}

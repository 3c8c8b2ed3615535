#region

using System;
using System.Collections.Generic;
using Microsoft.Win32;
using Sage.Configuration;
using Sage.PInvoke;
using RegHelper = Sage.Configuration.RegistryHelper;

#endregion

namespace Sage.EstUserAccountControl.Shell
{
    /// <summary>
    /// Defines a Custom Places Bar for Open/Save Dialogs.
    /// </summary>
    internal class PlacesBar : IDisposable
    {
        /// <summary>
        /// Policy key read by the common Open and Save dialogs; its Place0 to Place4 values define
        /// the places bar.
        /// </summary>
        private const string m_placesBarRegKey =
            @"Software\Microsoft\Windows\CurrentVersion\Policies\ComDlg32\PlacesBar";

        private bool m_disposed = false;
        private List<SystemFolder> m_placesBarFolders = new List<SystemFolder>();
        private List<string> m_customFolders = new List<string>();
        private IntPtr m_pOverrideHKey = IntPtr.Zero;
        private bool m_isOpenDlg = true;

        public PlacesBar(bool isOpenDlg)
        {
        }

        /// <summary>
        /// The open-dialog flag is stored but not read by any shown code.
        /// </summary>
        public PlacesBar(bool isOpenDlg, bool useDefaults)
        {
            m_isOpenDlg = isOpenDlg;
            if (useDefaults)
            {
                AddDefaults();
            }
        }

        /// <summary>
        /// Adds a system folder to the Custom Places Bar. Maximum of 5 places, all others will be ignored. 
        /// System folders are always added before any custom places in order defined.
        /// </summary>
        /// <param name="folder"></param>
        public void AddSystemFolder(SystemFolder folder)
        {
            // Duplicates are ignored, so adding the same folder twice takes only one slot.
            if (!m_placesBarFolders.Contains(folder))
            {
                m_placesBarFolders.Add(folder);
            }
        }


        /// <summary>
        /// Adds a path to the Custom Places Bar, assumes folder exists. Does not require system folders to be filled as 
        /// system folders are added first.
        /// </summary>
        /// <param name="path"></param>
        public void AddPath(string path)
        {
            // Exact string match, so paths differing only in case or a trailing slash count as
            // separate entries.
            if (!m_customFolders.Contains(path))
            {
                m_customFolders.Add(path);
            }
        }


        /// <summary>
        /// Adds default system folder Open/Save Dialog items: Recent Places, Desktop, My Documents, My Computer, Favorites.
        /// </summary>
        public void AddDefaults()
        {
            AddSystemFolder(SystemFolder.RecentPlaces);
            AddSystemFolder(SystemFolder.Desktop);
            AddSystemFolder(SystemFolder.MyDocumentsRoot);
            AddSystemFolder(SystemFolder.MyComputer);
            AddSystemFolder(SystemFolder.Favorites);
        }

        /// <summary>
        /// Setups the Custom Places Bar in the current registry profile.
        /// </summary>
        public void Setup()
        {
            // CustomPlacesBar is false by default since we are running as Admin. This may or may not be correct, 
            // depending upon how and where this dialog is displayed.
            RegHelper testKey = new RegHelper(RegistryHive.CurrentUser);
            // A per-user CustomPlacesBar flag is written as false before the registry override is
            // set up.
            testKey.SetSubKey("CustomPlacesBar", false);

            // Do all the work for the registry
            Advapi32.RegCreateKey(unchecked((uint) RegistryHive.CurrentUser), "CustomPlacesBar", ref m_pOverrideHKey);
            // Remaps HKEY_CURRENT_USER for this process onto the CustomPlacesBar key, so the
            // policy values below land there instead of in the real user hive.
            Advapi32.RegOverridePredefKey(unchecked((uint) RegistryHive.CurrentUser), m_pOverrideHKey);
            // Uses the overridden hive because the override was installed just above.
            RegistryKey regKey = Registry.CurrentUser.CreateSubKey(m_placesBarRegKey);
            // Keep track of how many Places we are placing
            int i = 0;
            // Create the Places on the Custom Places Bar registry key. Note Win32 limitation of 5 places.
            for (int placesBarOffset = 0; placesBarOffset < m_placesBarFolders.Count; placesBarOffset++)
            {
                // The 5-place limit is shared: with all 5 defaults added, no custom path is ever
                // written.
                if (i < 5)
                {
                    regKey.SetValue(string.Format("Place{0}", i++), (int) m_placesBarFolders[placesBarOffset],
                                    RegistryValueKind.DWord);
                }
            }
            // Custom paths only fill slots the system folders left free, so with 3 system folders
            // at most 2 paths are written.
            for (int customFolderOffset = 0; customFolderOffset < m_customFolders.Count; customFolderOffset++)
            {
                if (i < 5)
                {
                    regKey.SetValue(string.Format("Place{0}", i++), m_customFolders[customFolderOffset],
                                    RegistryValueKind.String);
                }
            }
        }

        private void cleanup()
        {
            // The override must be lifted before the key is closed, or the process would keep
            // using a closed handle as its current-user hive.
            Advapi32.RegOverridePredefKey(unchecked((uint) RegistryHive.CurrentUser), IntPtr.Zero);
            Advapi32.RegCloseKey(m_pOverrideHKey.ToInt32());
            RegHelper testKey = new RegHelper(RegistryHive.CurrentUser, "CustomPlacesBar");
            // The key tree is deleted so the custom places do not outlive this instance.
            if (testKey.Exists("CustomPlacesBar"))
            {
                testKey.DeleteKeyTree();
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Releases all resources used by this Custom Places Bar instance.
        /// </summary>
        public void Dispose()
        {
            // Repeat calls do nothing, so the registry is restored only once.
            if (!m_disposed)
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Releases the unmanaged resources and if requested, the managed resources used by this Custom Places Bar instance.
        /// </summary>
        /// <param name="disposing">True if requesting dispose of managed resources.</param>
        private void Dispose(bool disposing)
        {
            // Registry cleanup runs only on explicit Dispose; there is no finalizer, so an
            // undisposed instance leaves the override in place.
            if (disposing)
            {
                // Clean up the managed resources here
                cleanup();
            }
            // clean up the unmanaged resources here.
            m_disposed = true;
        }

        #endregion
    }
}

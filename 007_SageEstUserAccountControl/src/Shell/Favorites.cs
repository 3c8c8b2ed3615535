using System;
using Sage.Configuration;
using Sage.Diagnostics;
using Sage.EstUserAccountControl.Settings;
using System.IO;
using Sage.IO;
using IWshRuntimeLibrary;
using System.Windows.Forms;

namespace Sage.EstUserAccountControl.Shell
{
    /// <summary>
    /// This class creates a favorites folder and adds new favorites to the folder. 
    /// 
    /// Call ShortcutName, TargetPath, optionally Description and IconLocation, then
    /// Add() to add the favorite to the favotires folder.
    /// </summary>
    public class Favorites
    {
        #region Private/Internal Members

        private const string m_nonVistaFavoritesFolder = "Favorites";
        private const string m_vistaFavoritesFolder = "Links";                 // Vista and above

        Sage.Configuration.UserProfile m_profile;
        string m_favoritesFolderName;

        string m_shortcutName;
        string m_targetPath;
        string m_description;
        string m_iconLocation;

        #endregion

        #region Public Members

        /// <summary>
        /// This method initializes the favorites class.
        /// </summary>
        /// <param name="favoritesFolderName">
        /// The name of the folder to place the favorites in. For example,
        /// CfgWin favorites are stored in the CfgWin folder. PeWin favorites are
        /// stored in the peWin folder.
        /// </param>
        public Favorites(string favoritesFolderName)
            : this(UserProfileReader.GetCurrentUserProfile(), favoritesFolderName)
        {
        }

        public Favorites(Sage.Configuration.UserProfile profile, string favoritesFolderName)
        {
            ArgumentValidator.ValidateNonNullReference(profile, "profile", "Sage.EstUserAccountControl.Shell.Favorites");
            ArgumentValidator.ValidateNonNullReference(favoritesFolderName, "favoritesFolderName", "Sage.EstUserAccountControl.Shell.Favorites");
            m_profile = profile;
            m_favoritesFolderName = favoritesFolderName;
        }

        /// <summary>
        /// User profile containing a name and the path to the folder that is user specific.
        /// </summary>        
        public Sage.Configuration.UserProfile Profile
        {
            get
            {
                return m_profile;
            }
        }

        /// <summary>
        /// The name of the folder to place the favorites in. For example,
        /// CfgWin favorites are stored in the CfgWin folder. PeWin favorites are
        /// stored in the peWin folder.
        /// </summary>
        public string FavoritesFolderName
        {
            get
            {
                return m_favoritesFolderName;
            }
        }

        /// <summary>
        /// Name of the shortcut in the favorites folder.
        /// </summary>
        public string ShortcutName
        {
            get
            {
                return m_shortcutName;
            }
            set
            {
                m_shortcutName = value;
            }
        }

        /// <summary>
        /// Path to a folder in the user's profile that this favorites folder and 
        /// shortcut should link to.
        /// </summary>
        public string TargetPath
        {
            get
            {
                return m_targetPath;
            }
            set
            {
                m_targetPath = value;
            }
        }

        /// <summary>
        /// Description of the favorites folder shortcut.
        /// </summary>
        public string Description
        {
            get
            {
                return m_description;
            }
            set
            {
                m_description = value;
            }
        }

        /// <summary>
        /// Location of the icon file.
        /// </summary>
        public string IconLocation
        {
            get
            {
                return m_iconLocation;
            }
            set
            {
                m_iconLocation = value;
            }
        }

        /// <summary>
        /// This method returns the full path to the favorites folder.
        /// </summary>
        private string getFavoritesFolder()
        {
            // On Vista and later the shortcuts go under the profile's Links folder. Older Windows
            // uses Favorites.
            string favoritesFolder = m_nonVistaFavoritesFolder;

            if (Sage.Configuration.WindowsVersionHelper.IsWindowsVista())
            {
                favoritesFolder = m_vistaFavoritesFolder;
            }

            // Example: a profile at C:\Users\a with folder name CfgWin on Vista gives
            // C:\Users\a\Links\CfgWin.
            return Path.Combine(Path.Combine(m_profile.FullPathToProfileFolder, favoritesFolder), m_favoritesFolderName);
        }

        /// <summary>
        /// This method adds a new favorite to the current user's favorites folder.
        /// </summary>
        public void Add()
        {
            string fullPathToFav = getFavoritesFolder();

            // Make sure the favorites folder exists
            if (!Directory.Exists(fullPathToFav))
                Directory.CreateDirectory(fullPathToFav);

            // Check if the target path is a folder.  If it doesn't exist, create it
            FileInfo favTarget = new FileInfo(TargetPath);
            // FileInfo.Attributes is -1 for a path that does not exist, so the Directory bit tests
            // as set and a missing target is created as a folder. An existing file is left alone.
            if (((favTarget.Attributes & FileAttributes.Directory) > 0) && !Directory.Exists(TargetPath))
            {
                Directory.CreateDirectory(TargetPath);
            }

            // A shortcut with the same name is overwritten when saved.
            string favShortcutPathName = Path.Combine(fullPathToFav, ShortcutName + ".lnk");

            WshShell shell = new WshShellClass();
            IWshRuntimeLibrary.IWshShortcut favShortcut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(favShortcutPathName);

            favShortcut.TargetPath = TargetPath;
            favShortcut.Description = Description;

            if (!string.IsNullOrEmpty(IconLocation))
                favShortcut.IconLocation = IconLocation;

            // A window style of 1 opens the target in a normal window.
            favShortcut.WindowStyle = 1;

            try
            {
                favShortcut.Save();
            }
            catch (System.Exception ex)
            {
                // Save failures go only to the console, so Add gives the caller no sign of
                // failure.
                System.Console.WriteLine(ex.ToString());
            }
        }

        #endregion
    }
}

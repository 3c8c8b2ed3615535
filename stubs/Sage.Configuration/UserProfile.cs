// Stand-in for Sage.Configuration.UserProfile of the maker's Sage.Configuration library: a user
// profile whose folder holds that user's settings. Its registry hive is HKEY_USERS\<Sid>; it counts
// as loaded when that key exists. Loading a hive file (ntuser.dat) is a Windows call: this stand-in
// cannot load one and says so.
using Microsoft.Win32;

namespace Sage.Configuration
{
    public struct UserProfile
    {
        public UserProfile(string name, string fullPathToProfileFolder)
            : this(name, fullPathToProfileFolder, null)
        {
        }

        public UserProfile(string name, string fullPathToProfileFolder, string sid)
            : this()
        {
            Name = name;
            FullPathToProfileFolder = fullPathToProfileFolder;
            Sid = sid;
        }

        public string Name { get; private set; }

        public string FullPathToProfileFolder { get; private set; }

        public string Sid { get; private set; }

        public bool IsLoaded()
        {
            if (string.IsNullOrEmpty(Sid))
                return false;
            using (RegistryKey key = Registry.Users.OpenSubKey(Sid))
                return key != null;
        }

        public bool Load()
        {
            return IsLoaded();
        }

        public void Unload()
        {
        }
    }
}

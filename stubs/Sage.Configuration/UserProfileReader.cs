// Stand-in for Sage.Configuration.UserProfileReader of the maker's Sage.Configuration library: the profile of the user running the program,
// and the machine's profiles as Windows lists them (HKLM\...\ProfileList: one key per Sid, ProfileImagePath its folder).
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;

namespace Sage.Configuration
{
    public static class UserProfileReader
    {
        public static UserProfile GetCurrentUserProfile()
        {
            return new UserProfile(Environment.UserName, Environment.GetFolderPath(Environment.SpecialFolder.UserProfile));
        }

        public static List<UserProfile> GetUserProfiles(bool includeDefaultUser)
        {
            List<UserProfile> profiles = new List<UserProfile>();
            using (RegistryKey list = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\ProfileList"))
            {
                if (list != null)
                {
                    foreach (string sid in list.GetSubKeyNames())
                    {
                        using (RegistryKey key = list.OpenSubKey(sid))
                        {
                            string folder = key.GetValue("ProfileImagePath") as string;
                            if (!string.IsNullOrEmpty(folder))
                                profiles.Add(new UserProfile(Path.GetFileName(folder.TrimEnd('\\', '/')), folder, sid));
                        }
                    }
                }
            }
            if (includeDefaultUser)
                profiles.Add(new UserProfile("Default", Path.Combine(Path.GetDirectoryName(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile)), "Default"), ".DEFAULT"));
            return profiles;
        }
    }
}

// Stand-in for Sage.Configuration.UserProfileReader of the maker's Sage.Configuration library: the profile of the user running the program.
using System;

namespace Sage.Configuration
{
    public static class UserProfileReader
    {
        public static UserProfile GetCurrentUserProfile()
        {
            return new UserProfile(Environment.UserName, Environment.GetFolderPath(Environment.SpecialFolder.UserProfile));
        }
    }
}

// Stand-in for Sage.Configuration.UserProfile of the maker's Sage.Configuration library: a user
// profile whose folder holds that user's settings.
namespace Sage.Configuration
{
    public struct UserProfile
    {
        public UserProfile(string name, string fullPathToProfileFolder)
            : this()
        {
            Name = name;
            FullPathToProfileFolder = fullPathToProfileFolder;
        }

        public string Name { get; private set; }

        public string FullPathToProfileFolder { get; private set; }
    }
}

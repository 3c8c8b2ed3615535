// Stand-in for Sage.Business.Security.SecurityServices of the maker's Sage.Business.Security
// library: the user logged on in this process.
namespace Sage.Business.Security
{
    public static class SecurityServices
    {
        /// <summary>The id of the user logged on; null before a logon.</summary>
        public static string CurrentUserIdentifier { get; set; }
    }
}

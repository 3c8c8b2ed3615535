// Stand-in for Sage.Business.Security.PasswordAuthenticationPolicyAttributes of the maker's
// Sage.Business.Security library: whether users must log on with a password.
using Sage.AOF;

namespace Sage.Business.Security
{
    public class PasswordAuthenticationPolicyAttributes
    {
        public bool AuthenticationRequired { get; set; }

        /// <summary>The store keeps no policy: a password is required when the session says so.</summary>
        public void Load(ISession session)
        {
            AuthenticationRequired = session.GetObject("AuthenticationRequired") as bool? ?? false;
        }
    }
}

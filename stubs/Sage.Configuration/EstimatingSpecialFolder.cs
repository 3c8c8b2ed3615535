// Stand-in for Sage.Configuration.EstimatingSpecialFolder of the maker's Sage.Configuration library: the estimating folders by kind.
namespace Sage.Configuration
{
    public enum EstimatingSpecialFolder
    {
        /// <summary>The user's own estimating folder.</summary>
        UserData
    }
}

// Stand-in for Sage.Configuration.DataScope of the maker's Sage.Configuration library: whose data a settings store holds.
namespace Sage.Configuration
{
    public enum DataScope
    {
        User
    }
}

// Stand-in for Sage.Configuration.SystemModeEnum of the maker's Sage.Configuration library: whether this machine holds the data or uses a server's.
namespace Sage.Configuration
{
    public enum SystemModeEnum
    {
        Server,
        Workstation
    }
}

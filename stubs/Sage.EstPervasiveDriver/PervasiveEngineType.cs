// Stand-in for Sage.EstPervasiveDriver.PervasiveEngineType of the maker's Pervasive driver.
namespace Sage.EstPervasiveDriver
{
    public enum PervasiveEngineType
    {
        NotFound,
        Workstation,
        Server
    }
}

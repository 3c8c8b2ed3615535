// Stand-in for UserDataPath of the maker's Sage.Configuration library: the kinds of folder an
// estimating application remembers for its user (Paths.Estimating.Get/SetUserDataPath).
namespace Sage.Configuration
{
    public enum UserDataPath
    {
        DataPath,
        Estimate,
        EstimatesFolder,
        Backup,
        Options,
        Workfiles,
        BuyoutDatabase,
        BuyoutWorkFile,
        LastSelectedFolder,
        Imports
    }
}

// Stand-in for Sage.UI.CommonDialogs.ITSApplicationData2 of the maker's Sage.UI.CommonDialogs library.
namespace Sage.UI.CommonDialogs
{
    public interface ITSApplicationData2 : ITSApplicationData
    {
        string ApplicationDataFolder { get; set; }
    }
}

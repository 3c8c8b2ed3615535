// Stand-in for Sage.Formatting.IFormat of the maker's libraries: formats texts shown by the security screens.
namespace Sage.Formatting
{
    public interface IFormat
    {
        string FormatString(string text);
    }
}

// Stand-in for Sage.Business.ELNETIA.IFormattingService of the maker's Sage.Business.ELNETIA library.
namespace Sage.Business.ELNETIA
{
    public interface IFormattingService
    {
        string ReplaceDescriptions(string text);
    }
}

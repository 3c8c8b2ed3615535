// Stand-in for Sage.SData.Client.IWebServicePost of the maker's SData client library.
namespace Sage.SData.Client
{
    public interface IWebServicePost
    {
        bool Post(ISDataConnection connection);
    }
}

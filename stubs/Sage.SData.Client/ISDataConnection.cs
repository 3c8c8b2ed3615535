// Stand-in for Sage.SData.Client.ISDataConnection of the maker's SData client library: where a resource is served.
namespace Sage.SData.Client
{
    public interface ISDataConnection
    {
        /// <summary>The server's host, with ":port" when not 80.</summary>
        string ServerName { get; }

        /// <summary>The data set (company) of the resource; "-" for none.</summary>
        string Dataset { get; }
    }
}

// Stand-in for the resource names of the maker's SData client library.
namespace Sage.SData.Client
{
    public static class Strings
    {
        public const string CompanyResource = "Companies";
    }
}

// Stand-in for Sage.StringUtility.StandardStrings of the maker's string utility library: common words.
namespace Sage.StringUtility
{
    public static class StandardStrings
    {
        public const string Pass = "Pass";
        public const string Fail = "Fail";
    }
}

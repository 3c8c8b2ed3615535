// Stand-in for Sage.Business.ELNETIA.StringFormatHelper of the maker's Sage.Business.ELNETIA library.
using System.Globalization;

namespace Sage.Business.ELNETIA
{
    public static class StringFormatHelper
    {
        /// <summary>Each word with a capital first letter and the rest lower case.</summary>
        public static string InitialCaps(string text)
        {
            return CultureInfo.CurrentCulture.TextInfo.ToTitleCase((text ?? string.Empty).ToLower(CultureInfo.CurrentCulture));
        }
    }
}

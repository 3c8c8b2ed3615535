// Stand-in for Sage.MINOVIO.ApplicationAccessor of the maker's libraries: the product's applications
// by abbreviation, filled by the host program; an unknown one is named by its abbreviation.
using System.Collections.Generic;

namespace Sage.MINOVIO.ApplicationAccessor
{
    public interface IApplication
    {
        string ApplicationFullName { get; }
    }

    public static class ApplicationAccessor
    {
        private class Application : IApplication
        {
            public string ApplicationFullName { get; set; }
        }

        public static readonly Dictionary<string, string> FullNames = new Dictionary<string, string>();

        public static IApplication GetApplicationByAbbrev(string abbreviation)
        {
            string name;
            return new Application { ApplicationFullName = FullNames.TryGetValue(abbreviation, out name) ? name : abbreviation };
        }
    }
}

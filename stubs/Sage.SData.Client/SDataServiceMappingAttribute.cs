// Stand-in for Sage.SData.Client.SDataServiceMappingAttribute of the maker's SData client library:
// the service, contract version and resource a class is read from.
using System;

namespace Sage.SData.Client
{
    [AttributeUsage(AttributeTargets.Class)]
    public class SDataServiceMappingAttribute : Attribute
    {
        public string Service { get; set; }
        public string Version { get; set; }
        public string Resource { get; set; }
    }
}

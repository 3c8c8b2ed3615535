// Stand-in for Sage.SData.Client.SDataXMLMappingAttribute of the maker's SData client library: the payload element of a property.
using System;

namespace Sage.SData.Client
{
    [AttributeUsage(AttributeTargets.Property)]
    public class SDataXMLMappingAttribute : Attribute
    {
        public SDataXMLMappingAttribute(string strElementName)
        {
            ElementName = strElementName;
        }

        public string ElementName { get; private set; }
    }
}

// Stand-in for Sage.SData.Client.WebServiceObject of the maker's SData client library: an SData
// payload whose properties marked with SDataXMLMapping map to child elements of an Atom entry.
using System;
using System.Reflection;
using System.Xml.Linq;

namespace Sage.SData.Client
{
    public class WebServiceObject
    {
        public WebServiceObject()
        {
            ErrorMessage = String.Empty;
        }

        /// <summary>The server's message for this object after a post; empty when it was taken.</summary>
        public string ErrorMessage { get; internal set; }

        internal static SDataServiceMappingAttribute GetServiceMapping(Type type)
        {
            SDataServiceMappingAttribute mapping = (SDataServiceMappingAttribute)Attribute.GetCustomAttribute(type, typeof(SDataServiceMappingAttribute), true);
            if (mapping == null)
                throw new InvalidOperationException(type.FullName + " has no SDataServiceMapping");
            return mapping;
        }

        /// <summary>http://server/sdata/service/version/dataset/resource</summary>
        internal static Uri GetResourceUri(Type type, ISDataConnection connection)
        {
            SDataServiceMappingAttribute mapping = GetServiceMapping(type);
            string strDataset = String.IsNullOrEmpty(connection.Dataset) ? "-" : connection.Dataset;
            return new Uri(string.Format("http://{0}/sdata/{1}/{2}/{3}/{4}", connection.ServerName, mapping.Service, mapping.Version,
                Uri.EscapeDataString(strDataset), mapping.Resource));
        }

        internal XElement ToPayload()
        {
            XElement payload = new XElement(SDataFeed.Payload);
            foreach (PropertyInfo property in GetType().GetProperties())
            {
                SDataXMLMappingAttribute mapping = (SDataXMLMappingAttribute)Attribute.GetCustomAttribute(property, typeof(SDataXMLMappingAttribute));
                object value = mapping == null ? null : property.GetValue(this, null);
                if (value != null)
                    payload.Add(new XElement(mapping.ElementName, value));
            }
            return payload;
        }

        internal void FromPayload(XElement payload)
        {
            foreach (PropertyInfo property in GetType().GetProperties())
            {
                SDataXMLMappingAttribute mapping = (SDataXMLMappingAttribute)Attribute.GetCustomAttribute(property, typeof(SDataXMLMappingAttribute));
                XElement element = mapping == null ? null : payload.Element(mapping.ElementName);
                if (element != null && property.CanWrite)
                    property.SetValue(this, element.Value, null);
            }
        }
    }
}

// Stand-in for Sage.Messaging.MessageTypeDescriptor of the maker's messaging library: names a message type by its id.
using System.Xml.Linq;

namespace Sage.Messaging
{
    public class MessageTypeDescriptor
    {
        private string m_id;

        public MessageTypeDescriptor(string id)
        {
            m_id = id;
        }

        public string Xml
        {
            get { return new XElement("MessageType", new XAttribute("Id", m_id)).ToString(); }
        }

        /// <summary>The type id written in a descriptor's XML.</summary>
        public static string IdOf(string xml)
        {
            return (string)XElement.Parse(xml).Attribute("Id");
        }
    }
}

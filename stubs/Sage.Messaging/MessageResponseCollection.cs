// Stand-in for Sage.Messaging.MessageResponseCollection of the maker's messaging library: the answers a message got.
using System.Linq;
using System.Xml.Linq;

namespace Sage.Messaging
{
    public class MessageResponseCollection
    {
        private XElement[] m_responses;

        public MessageResponseCollection(string xml)
        {
            m_responses = XElement.Parse(xml).Elements("Response").ToArray();
        }

        public int SuccessCount
        {
            get { return m_responses.Count(r => (string)r.Attribute("Status") == "Success"); }
        }
    }
}

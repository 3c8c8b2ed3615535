// Stand-in for Sage.Messaging.SuccessResponse of the maker's messaging library: the XML answer of a message handled.
using System.Xml.Linq;

namespace Sage.Messaging
{
    public class SuccessResponse
    {
        private string m_strSource;

        public SuccessResponse(string strSource)
        {
            m_strSource = strSource;
        }

        public string Xml
        {
            get { return new XElement("Response", new XAttribute("Source", m_strSource), new XAttribute("Status", "Success")).ToString(); }
        }
    }
}

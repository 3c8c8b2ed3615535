// Stand-in for Sage.Messaging.ErrorResponse of the maker's messaging library: the XML answer of a message that failed.
using System;
using System.Xml.Linq;

namespace Sage.Messaging
{
    public class ErrorResponse
    {
        private string m_strSource;
        private Exception m_exError;

        public ErrorResponse() : this(string.Empty, new InvalidOperationException("The message was not for this target."))
        {
        }

        public ErrorResponse(string strSource, Exception exError)
        {
            m_strSource = strSource;
            m_exError = exError;
        }

        public string Xml
        {
            get
            {
                return new XElement("Response", new XAttribute("Source", m_strSource), new XAttribute("Status", "Error"),
                    new XElement("Error", new XAttribute("Type", m_exError.GetType().FullName), m_exError.Message)).ToString();
            }
        }
    }
}

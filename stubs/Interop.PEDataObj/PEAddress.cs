// Stand-in for the estimating application's COM server: a project's <Address>.
using System.Xml;

namespace Interop.PEDataObj
{
    internal class PEAddress : PEXmlObject, IPEAddress
    {
        public PEAddress(XmlElement element) : base(element)
        {
        }

        public string Address
        {
            get { return Get("Address"); }
            set { Set("Address", value); }
        }

        public string City
        {
            get { return Get("City"); }
            set { Set("City", value); }
        }

        public string State
        {
            get { return Get("State"); }
            set { Set("State", value); }
        }

        public string PostalCode
        {
            get { return Get("PostalCode"); }
            set { Set("PostalCode", value); }
        }
    }
}

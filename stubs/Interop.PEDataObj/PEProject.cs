// Stand-in for the estimating application's COM server: the <Project> of an estimate's information.
using System.Globalization;
using System.Xml;

namespace Interop.PEDataObj
{
    internal class PEProject : PEXmlObject, IPEProject
    {
        public PEProject(XmlElement element) : base(element)
        {
        }

        public string Name
        {
            get { return Get("Name"); }
            set { Set("Name", value); }
        }

        public int JobSize
        {
            get { return Get("JobSize").Length == 0 ? 0 : int.Parse(Get("JobSize"), CultureInfo.InvariantCulture); }
            set { Set("JobSize", value.ToString(CultureInfo.InvariantCulture)); }
        }

        public string JobSizeUnit
        {
            get { return Get("JobSizeUnit"); }
            set { Set("JobSizeUnit", value); }
        }

        public IPEAddress Address
        {
            get { return new PEAddress(Child("Address")); }
        }
    }
}

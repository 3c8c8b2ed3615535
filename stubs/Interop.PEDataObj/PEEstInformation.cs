// Stand-in for the estimating application's COM server: a copy of an estimate's <Information>
// element; Write stores it in the estimate file.
using System.Xml;

namespace Interop.PEDataObj
{
    internal class PEEstInformation : PEXmlObject, IPEEstInformation
    {
        private readonly PEEstimate m_estimate;

        public PEEstInformation(PEEstimate estimate, XmlElement element) : base(element)
        {
            m_estimate = estimate;
        }

        public IPEProject Project
        {
            get { return new PEProject(Child("Project")); }
        }

        public string JobCostJobNumber
        {
            get { return Get("JobCostJobNumber"); }
            set { Set("JobCostJobNumber", value); }
        }

        public void Write()
        {
            m_estimate.Store(Element, m_estimate.Root["Information"]);
        }
    }
}

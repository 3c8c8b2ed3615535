// Stand-in for the estimating application's COM server: a WBS level of an estimate (a <WBSLevel>
// of its information); its values are those its items hold at that level.
using System.Globalization;
using System.Xml;

namespace Interop.PEDataObj
{
    internal class PEWBSDefinition : PEXmlObject, IPEWBSDefinition
    {
        private readonly PEEstimate m_estimate;
        private readonly int m_level;

        public PEWBSDefinition(PEEstimate estimate, XmlElement element, int level) : base(element)
        {
            m_estimate = estimate;
            m_level = level;
        }

        public string Name { get { return Get("Name"); } }

        public IPEArray Values
        {
            get { return m_estimate.DistinctValues("WBS" + m_level.ToString(CultureInfo.InvariantCulture)); }
        }
    }
}

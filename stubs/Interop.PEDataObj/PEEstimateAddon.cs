// Stand-in for the estimating application's COM server: an estimate add-on (an <Addon> element).
using System.Globalization;
using System.Xml;

namespace Interop.PEDataObj
{
    internal class PEEstimateAddon : PEXmlObject, IPEEstimateAddon
    {
        public PEEstimateAddon(XmlElement element) : base(element)
        {
        }

        public int Number
        {
            get { return Get("Number").Length == 0 ? 0 : int.Parse(Get("Number"), CultureInfo.InvariantCulture); }
        }

        public string Description { get { return Get("Description"); } }
        public eADDON_CALCULATION_TYPE CalculationType { get { return GetEnum<eADDON_CALCULATION_TYPE>("CalculationType"); } }

        public string JobCostPhase
        {
            get { return Get("JobCostPhase"); }
            set { Set("JobCostPhase", value); }
        }

        public string JobCostCategory
        {
            get { return Get("JobCostCategory"); }
            set { Set("JobCostCategory", value); }
        }

        public double Amount { get { return GetDouble("Amount"); } }
    }
}

// Stand-in for the estimating application's COM server: a category of an item (a <Category> element).
using System.Xml;

namespace Interop.PEDataObj
{
    internal class PEEstCategory : PEXmlObject, IPEEstCategory
    {
        public PEEstCategory(XmlElement element) : base(element)
        {
        }

        public eCATEGORY_TYPE Type { get { return GetEnum<eCATEGORY_TYPE>("Type"); } }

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

        public string OrderUnit { get { return Get("OrderUnit"); } }
        public double OrderQuantity { get { return GetDouble("OrderQuantity"); } }
        public double Price { get { return GetDouble("Price"); } }
        public double Amount { get { return GetDouble("Amount"); } }
        public eQTY_TO_JOBCOST QtyToJobCost { get { return GetEnum<eQTY_TO_JOBCOST>("QtyToJobCost"); } }
        public double RoundUnit { get { return GetDouble("RoundUnit"); } }
        public eROUND_TYPE RoundDir { get { return GetEnum<eROUND_TYPE>("RoundDir"); } }
    }
}

// Stand-in for an item of the estimating engine's database.
using System.Xml;

namespace EstimatingEngine
{
    /// <summary>
    /// An item: phase code, item code, description, takeoff unit and formula. Formula variables are
    /// written in brackets, e.g. "[Length] * [Height]"; an empty formula means the item takes a
    /// plain takeoff quantity.
    /// </summary>
    public class EstimatingItem
    {
        public string Phase { get; private set; }
        public string Code { get; private set; }
        public string Description { get; private set; }
        public string TakeoffUnit { get; private set; }
        public string Formula { get; private set; }

        /// <summary>Reads &lt;Item Phase Code Description TakeoffUnit Formula/&gt;.</summary>
        internal static EstimatingItem Load(XmlElement element)
        {
            return new EstimatingItem
            {
                Phase = element.GetAttribute("Phase"),
                Code = element.GetAttribute("Code"),
                Description = element.GetAttribute("Description"),
                TakeoffUnit = element.GetAttribute("TakeoffUnit"),
                Formula = element.GetAttribute("Formula")
            };
        }
    }
}

/*
 * Adapts an estimate item to the validation base class. Each of the item's categories is one
 * job-cost entry, chosen by the base class's JobCostIndex. Phase, category and amount are read
 * from, and written to, that category. A set made through the base class marks the info as changed
 * only when the value differs.
 */
using PEDataObj = Interop.PEDataObj;

namespace Sage.ELNETIA.EstimatingInterface.Validation
{
    /// <summary>
    /// Validation info of an estimate item; its job-cost entries are the item's categories.
    /// </summary>
    internal class ItemValidationInfo : BaseValidationInfo
    {
        private PEDataObj.IPEEstItem m_item;

        public ItemValidationInfo(PEDataObj.IPEEstItem item, string jcExtra, int wbsIndex)
            : base(jcExtra, wbsIndex)
        {
            m_item = item;
        }

        public PEDataObj.IPEEstItem Item
        {
            get { return m_item; }
        }

        public override int JobCostIndexCount
        {
            // Zero when the item has no categories, and then a check's loop over the entries does
            // nothing.
            get { return m_item.Categories.Count; }
        }

        /// <summary>
        /// Re-read on every access, so changing JobCostIndex between calls moves phase, category,
        /// amount and quantity to another category at once.
        /// </summary>
        private PEDataObj.IPEEstCategory Category
        {
            // The checks set JobCostIndex to values from 1 up to Categories.Count, and this
            // indexer is given that value unchanged.
            get { return (PEDataObj.IPEEstCategory)m_item.Categories[JobCostIndex]; }
        }

        public override double CategoryAmount
        {
            get { return Category.Amount; }
        }

        /// <summary>
        /// The quantity the category sends to job cost, unrounded (as the import reads it).
        /// </summary>
        public override double CategoryQuantity
        {
            get { return PEComWrapper._DetermineQty(Category, m_item.TakeoffQuantity, false); }
        }

        protected override string GetJobCostPhase()
        {
            return Category.JobCostPhase;
        }

        protected override void SetJobCostPhase(string value)
        {
            Category.JobCostPhase = value;
        }

        protected override string GetJobCostCategory()
        {
            return Category.JobCostCategory;
        }

        protected override void SetJobCostCategory(string value)
        {
            Category.JobCostCategory = value;
        }
    }
}

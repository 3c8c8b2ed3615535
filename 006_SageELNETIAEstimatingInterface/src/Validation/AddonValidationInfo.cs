/*
 * Adapts one estimate add-on to the validation base class. An add-on has exactly one job-cost
 * entry, so JobCostIndex is never read here, and phase and category read and write the add-on's
 * own fields. Its amount is the add-on's Amount, and its quantity is always zero.
 */
using PEDataObj = Interop.PEDataObj;

namespace Sage.ELNETIA.EstimatingInterface.Validation
{
    /// <summary>
    /// Validation info of an estimate add-on, which has a single job-cost entry and no quantity.
    /// </summary>
    internal class AddonValidationInfo : BaseValidationInfo
    {
        private PEDataObj.IPEEstimateAddon m_addon;

        public AddonValidationInfo(PEDataObj.IPEEstimateAddon addon, string jcExtra, int wbsIndex)
            : base(jcExtra, wbsIndex)
        {
            m_addon = addon;
        }

        public PEDataObj.IPEEstimateAddon Addon
        {
            get { return m_addon; }
        }

        /// <summary>
        /// Fixed at one, so a check that loops JobCostIndex from 1 to this count runs once per
        /// add-on.
        /// </summary>
        public override int JobCostIndexCount
        {
            get { return 1; }
        }

        public override double CategoryAmount
        {
            get { return m_addon.Amount; }
        }

        /// <summary>
        /// Add-ons carry no quantity, so InvalidCategoryCheck skips the entry as empty only when
        /// Amount is also zero.
        /// </summary>
        public override double CategoryQuantity
        {
            get { return 0.0; }
        }

        protected override string GetJobCostPhase()
        {
            return m_addon.JobCostPhase;
        }

        protected override void SetJobCostPhase(string value)
        {
            m_addon.JobCostPhase = value;
        }

        protected override string GetJobCostCategory()
        {
            return m_addon.JobCostCategory;
        }

        protected override void SetJobCostCategory(string value)
        {
            m_addon.JobCostCategory = value;
        }
    }
}

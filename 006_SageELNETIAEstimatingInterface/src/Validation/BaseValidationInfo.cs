namespace Sage.ELNETIA.EstimatingInterface.Validation
{
    /// <summary>
    /// What the checks validate for one estimate item or add-on: its extra and its job-cost
    /// entries. JobCostIndex (1 to JobCostIndexCount) selects the entry that JobCostPhase,
    /// JobCostCategory, CategoryAmount and CategoryQuantity read; setting the phase or category
    /// writes it to that entry and marks the info as changed.
    /// </summary>
    internal abstract class BaseValidationInfo
    {
        private string m_jcExtra;
        private int m_wbsIndex;
        private int m_jobCostIndex = 1;
        private bool m_didChange = false;

        protected BaseValidationInfo(string jcExtra, int wbsIndex)
        {
            m_jcExtra = jcExtra;
            m_wbsIndex = wbsIndex;
        }

        /// <summary>
        /// The extra the entries are validated under. Setting it does not write to the estimate.
        /// </summary>
        public string JCExtra
        {
            get { return m_jcExtra; }
            set { m_jcExtra = value; }
        }

        /// <summary>
        /// The WBS level the extra is read from (0 is the item's location).
        /// </summary>
        public int WBSIndex
        {
            get { return m_wbsIndex; }
        }

        public int JobCostIndex
        {
            get { return m_jobCostIndex; }
            set { m_jobCostIndex = value; }
        }

        public abstract int JobCostIndexCount { get; }

        public string JobCostPhase
        {
            get { return GetJobCostPhase(); }
            set
            {
                if (value != GetJobCostPhase())
                {
                    SetJobCostPhase(value);
                    m_didChange = true;
                }
            }
        }

        public string JobCostCategory
        {
            get { return GetJobCostCategory(); }
            set
            {
                if (value != GetJobCostCategory())
                {
                    SetJobCostCategory(value);
                    m_didChange = true;
                }
            }
        }

        public abstract double CategoryAmount { get; }

        public abstract double CategoryQuantity { get; }

        /// <summary>
        /// True once a check has changed the item or add-on.
        /// </summary>
        public bool DidChange
        {
            get { return m_didChange; }
        }

        public void ForceDidChange(bool didChange)
        {
            m_didChange = didChange;
        }

        protected abstract string GetJobCostPhase();
        protected abstract void SetJobCostPhase(string value);
        protected abstract string GetJobCostCategory();
        protected abstract void SetJobCostCategory(string value);
    }
}

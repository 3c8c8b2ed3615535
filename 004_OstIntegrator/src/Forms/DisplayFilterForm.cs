using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace OstIntegrator.Forms
{
    /// <summary>
    /// Check list of project statuses: a checked status shows its projects. The filter passed in
    /// is left as it is; ProjectStatusFilter returns a new one under the same name.
    /// </summary>
    public partial class DisplayFilterForm : Form
    {
        /// <summary>
        /// Shown for the empty status, which stands for projects that have none.
        /// </summary>
        public const string noStatusText = "(no status)";

        private string m_filterName;

        /// <summary>
        /// The statuses in list order.
        /// </summary>
        private List<string> m_statuses;

        public DisplayFilterForm(NameFilter filter)
        {
            InitializeComponent();
            m_filterName = filter.Name;
            m_statuses = filter.Keys.OrderBy(s => s).ToList();
            foreach (string status in m_statuses)
                StatusCheckedListBox.Items.Add(status.Length == 0 ? noStatusText : status, filter[status]);
        }

        public NameFilter ProjectStatusFilter
        {
            get
            {
                NameFilter filter = new NameFilter(m_filterName);
                for (int i = 0; i < m_statuses.Count; i++)
                    filter.Add(m_statuses[i], StatusCheckedListBox.GetItemChecked(i));
                return filter;
            }
        }
    }
}

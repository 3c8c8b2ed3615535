// Stand-in for Sage.Windows.Forms.CompositeControls.DataSetupListControl of the maker's
// Sage.Windows.Forms library: the list of a setup form, one column per name given.
using System.Collections.Specialized;
using System.Data;
using System.Windows.Forms;

namespace Sage.Windows.Forms.CompositeControls
{
    public class DataSetupListControl : DataGridView
    {
        public void Initialize(NameValueCollection columns, DataView view)
        {
            AutoGenerateColumns = false;
            ReadOnly = true;
            MultiSelect = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            foreach (string name in columns)
            {
                Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = name, HeaderText = columns[name], Name = name });
            }
            DataSource = view;
        }

        public DataRow SelectedRow
        {
            get { return CurrentRow == null ? null : ((DataRowView)CurrentRow.DataBoundItem).Row; }
        }
    }
}

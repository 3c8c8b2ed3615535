// Stand-in for Sage.Windows.Forms.AOF.GridColumnDropListAgent of the maker's Sage.Windows.Forms
// library: the column becomes a drop list of the entity's values (here the security roles of the
// entity service held in the working set) beside the values it already holds.
using System.Data;
using System.Windows.Forms;
using Sage.Business.AOF;
using Sage.Business.Security;
using Syncfusion.Windows.Forms.Grid;

namespace Sage.Windows.Forms.AOF
{
    public class GridColumnDropListAgent : GridAgent
    {
        public string ColumnName { get; set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public string EntityName { get; set; }
        public string EntityService { get; set; }
        public GridDropDownStyle GridDropDownStyle { get; set; }
        public string OperationSet { get; set; }

        internal protected override void Activate(Design.GridAgentOrganizer organizer)
        {
            DataGridView grid = organizer.Grid;
            int index = grid.Columns.IndexOf(grid.Columns[ColumnName]);
            IEntityService es = (IEntityService)organizer.workingSet.GetValue(EntityService);
            DataGridViewComboBoxColumn list = new DataGridViewComboBoxColumn { Name = ColumnName, DataPropertyName = ColumnName, HeaderText = grid.Columns[index].HeaderText };
            foreach (DataRow role in SecurityServices.AllRoles(es.Session).Rows)
            {
                list.Items.Add(role[DisplayMember]);
            }
            DataView view = grid.DataSource as DataView;
            foreach (DataRowView row in view)
            {
                if (!list.Items.Contains(row[ColumnName]))
                {
                    list.Items.Add(row[ColumnName]);
                }
            }
            grid.Columns.RemoveAt(index);
            grid.Columns.Insert(index, list);
        }
    }
}

// Stand-in for Sage.StringUtility.Reports.DataGridReporter of the maker's string utility library: a
// report window (modeless, like any report) showing a description, the table caption and the rows
// of a table in a read-only grid with the given view columns (all table columns when none given).
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Sage.StringUtility.ComCallableWrappers;

namespace Sage.StringUtility.Reports
{
    public class DataGridReporter
    {
        private readonly DataTable m_table;
        private readonly List<DataGridViewColumn> m_viewColumns = new List<DataGridViewColumn>();

        public DataGridReporter(DataTable table, TableOptions options)
        {
            m_table = table;
            Options = options;
        }

        public List<DataGridViewColumn> ViewColumns
        {
            get { return m_viewColumns; }
        }

        public TableOptions Options { get; private set; }

        /// <summary>Shows the report window and returns at once.</summary>
        public void Show(string reportName, string description)
        {
            Form form = new Form { Text = reportName, Size = new Size(760, 480), StartPosition = FormStartPosition.CenterScreen };
            DataGridView grid = new DataGridView
            {
                Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                AutoGenerateColumns = m_viewColumns.Count == 0
            };
            if (Options.SmallFonts)
            {
                grid.Font = new Font(grid.Font.FontFamily, 7f);
            }
            grid.Columns.AddRange(m_viewColumns.ToArray());
            grid.DataSource = m_table;
            form.Controls.Add(grid);
            form.Controls.Add(new Label { Text = Options.TableCaption, Dock = DockStyle.Top, AutoSize = true, Font = new Font(form.Font, FontStyle.Bold) });
            form.Controls.Add(new Label { Text = description, Dock = DockStyle.Top, AutoSize = true });
            form.Show();
        }
    }
}

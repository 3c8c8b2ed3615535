// Stand-in for the estimating engine's item and assembly pickers: a plain list with OK and Cancel.
using System.Collections.Generic;
using System.Windows.Forms;

namespace EstimatingEngine
{
    public class PickerDialog : Form
    {
        private ListView m_list = new ListView();

        private PickerDialog(string title, string[] columns, List<string[]> rows)
        {
            Text = title;
            Width = 600;
            Height = 400;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;

            m_list.Dock = DockStyle.Fill;
            m_list.View = View.Details;
            m_list.FullRowSelect = true;
            m_list.MultiSelect = false;
            m_list.HideSelection = false;
            foreach (string column in columns)
            {
                m_list.Columns.Add(column, column == "Description" ? 300 : 80);
            }
            foreach (string[] row in rows)
            {
                m_list.Items.Add(new ListViewItem(row));
            }
            m_list.DoubleClick += (s, e) => { if (m_list.SelectedIndices.Count > 0) DialogResult = DialogResult.OK; };

            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 35 };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.Add(m_list);
            Controls.Add(buttons);
        }

        /// <summary>Shows the rows; the index of the row chosen with OK, or -1.</summary>
        public static int Pick(string title, string[] columns, List<string[]> rows)
        {
            using (var dialog = new PickerDialog(title, columns, rows))
            {
                if (dialog.ShowDialog() == DialogResult.OK && dialog.m_list.SelectedIndices.Count > 0)
                {
                    return dialog.m_list.SelectedIndices[0];
                }
                return -1;
            }
        }
    }
}

// Stand-in for Sage.StringUtility.ComCallableWrappers.TableOptions of the maker's string utility
// library: the layout of a table report (caption, columns, font size).
using System.Collections.Generic;
using System.Windows.Forms;

namespace Sage.StringUtility.ComCallableWrappers
{
    public class TableOptions
    {
        private readonly List<ColumnDef> m_columns = new List<ColumnDef>();

        public List<ColumnDef> Columns
        {
            get { return m_columns; }
        }

        public string TableCaption { get; set; }

        /// <summary>True when the report is to use small fonts.</summary>
        public bool SmallFonts { get; private set; }

        /// <summary>Takes the columns from grid columns: their headings, and their widths as fractions of the total.</summary>
        public void SetupColumns(params DataGridViewColumn[] columns)
        {
            float total = 0;
            foreach (DataGridViewColumn column in columns)
            {
                total += column.Width;
            }
            m_columns.Clear();
            foreach (DataGridViewColumn column in columns)
            {
                m_columns.Add(new ColumnDef(column.HeaderText, column.Width / total));
            }
        }

        public void ForceSmallFonts()
        {
            SmallFonts = true;
        }
    }
}

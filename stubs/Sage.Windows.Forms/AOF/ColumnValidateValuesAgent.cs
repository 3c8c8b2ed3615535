// Stand-in for Sage.Windows.Forms.AOF.ColumnValidateValuesAgent of the maker's Sage.Windows.Forms
// library: the named columns of a table must always hold a value.
using System;
using System.Collections.Generic;
using System.Data;
using Sage.AOF;

namespace Sage.Windows.Forms.AOF
{
    public class ColumnValidateValuesAgent
    {
        public string ComponentName { get; set; }
        public List<string> ColumnNames { get; } = new List<string>();

        public void Activate(TaskSession taskSession, DataTable table)
        {
            table.ColumnChanging += (sender, e) =>
            {
                if (ColumnNames.Contains(e.Column.ColumnName) && (e.ProposedValue == null || e.ProposedValue is DBNull || e.ProposedValue.ToString().Length == 0))
                {
                    throw new ArgumentException(ComponentName + ": " + e.Column.ColumnName + " needs a value.");
                }
            };
        }
    }
}

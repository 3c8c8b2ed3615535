// Stand-in for Syncfusion.Windows.Forms.Grid.GridDataBoundGrid (third party, not used here): WinForms'
// DataGridView showing the bound columns. Cells are addressed as Syncfusion does: row 0 and column 0
// are the headers, so [1, 1] is the first value. Tabbing out of the last (or first) cell raises
// WrapCellNextControlInForm.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
    public class GridDataBoundGrid : DataGridView, ISupportInitialize
    {
        public class GridModel
        {
            internal readonly GridDataBoundGrid Grid;

            internal GridModel(GridDataBoundGrid grid)
            {
                Grid = grid;
                HideCols = new HiddenColumns(grid);
            }

            public HiddenColumns HideCols { get; private set; }
        }

        public class HiddenColumns
        {
            private readonly GridDataBoundGrid m_grid;
            internal readonly HashSet<int> Hidden = new HashSet<int>();

            internal HiddenColumns(GridDataBoundGrid grid)
            {
                m_grid = grid;
            }

            public void SetRange(int from, int to, bool hide)
            {
                for (int i = from; i <= to; i++)
                {
                    if (hide)
                    {
                        Hidden.Add(i);
                    }
                    else
                    {
                        Hidden.Remove(i);
                    }
                }
                m_grid.ApplyHidden();
            }
        }

        public class GridProperties
        {
            private readonly DataGridView m_grid;

            internal GridProperties(DataGridView grid)
            {
                m_grid = grid;
            }

            public bool RowHeaders
            {
                get { return m_grid.RowHeadersVisible; }
                set { m_grid.RowHeadersVisible = value; }
            }
        }

        public GridDataBoundGrid()
        {
            Model = new GridModel(this);
            Properties = new GridProperties(this);
            AutoGenerateColumns = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MultiSelect = false;
        }

        public event GridWrapCellNextControlInFormEventHandler WrapCellNextControlInForm;

        public GridModel Model { get; private set; }
        public GridProperties Properties { get; private set; }
        public List<GridBoundColumn> GridBoundColumns { get; } = new List<GridBoundColumn>();
        /// <summary>
        /// AllowDragSelectedCols, AllowSelection, OptimizeInsertRemoveCells,
        /// ShowCurrentCellBorderBehavior, SmartSizeBox, SortBehavior and UseListChangedEvent are
        /// only stored in this stub and change nothing about the DataGridView. Syncfusion's grid
        /// acts on them, for example limiting selection by AllowSelection and sorting on the click
        /// that SortBehavior names.
        /// </summary>
        public bool AllowDragSelectedCols { get; set; }
        public GridSelectionFlags AllowSelection { get; set; }
        public bool EnableAddNew
        {
            get { return AllowUserToAddRows; }
            set { AllowUserToAddRows = value; }
        }
        public bool EnableRemove
        {
            get { return AllowUserToDeleteRows; }
            set { AllowUserToDeleteRows = value; }
        }
        public bool OptimizeInsertRemoveCells { get; set; }
        public GridShowCurrentCellBorder ShowCurrentCellBorderBehavior { get; set; }
        public bool SmartSizeBox { get; set; }
        public GridSortBehavior SortBehavior { get; set; }
        public bool UseListChangedEvent { get; set; }

        /// <summary>The cell at a Syncfusion row and column (headers at 0).</summary>
        public new GridStyleInfo this[int rowIndex, int colIndex]
        {
            // Each read builds a new GridStyleInfo from the cell's value, so setting its CellValue
            // changes no cell, and row or column 0 throws here. In Syncfusion's grid the returned
            // style is the cell's own, and index 0 is a header cell.
            get { return new GridStyleInfo { CellValue = Rows[rowIndex - 1].Cells[colIndex - 1].Value }; }
        }

        public new object DataSource
        {
            get { return base.DataSource; }
            set
            {
                if (Columns.Count == 0)
                {
                    foreach (GridBoundColumn column in GridBoundColumns)
                    {
                        Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = column.MappingName, Name = column.MappingName, HeaderText = column.HeaderText, ReadOnly = column.ReadOnly });
                    }
                }
                base.DataSource = value;
                ApplyHidden();
            }
        }

        internal void ApplyHidden()
        {
            for (int i = 0; i < Columns.Count; i++)
            {
                Columns[i].Visible = !Model.HideCols.Hidden.Contains(i + 1);
            }
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if ((keyData & Keys.KeyCode) == Keys.Tab && CurrentCell != null && WrapCellNextControlInForm != null)
            {
                bool forward = (keyData & Keys.Shift) == 0;
                bool atEnd = forward ? CurrentCell.RowIndex == RowCount - 1 && CurrentCell.ColumnIndex == ColumnCount - 1
                    : CurrentCell.RowIndex == 0 && CurrentCell.ColumnIndex == 0;
                if (atEnd)
                {
                    GridWrapCellNextControlInFormEventArgs e = new GridWrapCellNextControlInFormEventArgs(forward);
                    WrapCellNextControlInForm(this, e);
                    if (e.Cancel)
                    {
                        return true;
                    }
                }
            }
            return base.ProcessDialogKey(keyData);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

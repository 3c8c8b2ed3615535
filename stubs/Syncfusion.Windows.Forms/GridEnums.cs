// Stand-in for the grid enums and event arguments of Syncfusion.Windows.Forms.Grid (third party, not used here).
using System;

namespace Syncfusion.Windows.Forms.Grid
{
    /// <summary>
    /// These are sequential values, not Syncfusion's bit flags, so members joined with | give no
    /// valid mask here.
    /// </summary>
    public enum GridSelectionFlags { None, Row, Any }

    public enum GridShowCurrentCellBorder { GrayWhenLostFocus }

    public enum GridSortBehavior { SingleClick, DoubleClick }

    public enum GridDropDownStyle { Exclusive, AutoComplete }

    public enum GridHorizontalAlignment { Left }

    public delegate void GridWrapCellNextControlInFormEventHandler(object sender, GridWrapCellNextControlInFormEventArgs e);

    public class GridWrapCellNextControlInFormEventArgs : EventArgs
    {
        public GridWrapCellNextControlInFormEventArgs(bool forward)
        {
            Forward = forward;
        }

        public bool Forward { get; private set; }
        public bool Cancel { get; set; }
    }
}

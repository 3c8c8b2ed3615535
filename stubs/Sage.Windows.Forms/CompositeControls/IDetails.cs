// Stand-in for Sage.Windows.Forms.CompositeControls.IDetails of the maker's Sage.Windows.Forms library: a setup form's detail pane.
using System;
using System.Data;

namespace Sage.Windows.Forms.CompositeControls
{
    public interface IDetails
    {
        event EventHandler DataChanged;

        void DisplayBlank();

        void DisplayRow(DataRow row);
    }
}

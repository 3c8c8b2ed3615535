// Stand-in for Sage.Windows.Forms.EntityActions.BaseActionWithEvents of the maker's Sage.Windows.Forms
// library: an action of a data-maintenance screen; the screen asks whether it is available for a
// row, performs it and refreshes its data when the action asks.
using System;
using System.Data;
using Sage.AOF;

namespace Sage.Windows.Forms.EntityActions
{
    public abstract class BaseActionWithEvents
    {
        public event EventHandler RefreshData;

        public void Perform(ActionEventArgs args)
        {
            OnPerform(args);
        }

        public bool Available(DataRow dr, DataColumn dc, TaskSession ts)
        {
            return IsAvailable(dr, dc, ts);
        }

        protected abstract void OnPerform(ActionEventArgs args);

        protected virtual bool IsAvailable(DataRow dr, DataColumn dc, TaskSession ts)
        {
            return dr != null;
        }

        protected void FireRefereshData()
        {
            if (RefreshData != null)
            {
                RefreshData(this, EventArgs.Empty);
            }
        }
    }
}

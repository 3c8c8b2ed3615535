// Stand-in for STOJobCost.STOWaitCursor of the maker's job-cost library: shows the wait cursor until disposed.
using System;
using System.Windows.Forms;

namespace STOJobCost
{
    public class STOWaitCursor : IDisposable
    {
        private Cursor m_cPrevious;

        public STOWaitCursor()
        {
            m_cPrevious = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            Cursor.Current = m_cPrevious;
        }
    }
}

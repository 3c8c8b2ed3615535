// Stand-in for Sage.Windows.Forms.Controls.LifetimeManagedWaitCursor of the maker's Sage.Windows.Forms
// library: the wait cursor while the object lives.
using System;
using System.Windows.Forms;

namespace Sage.Windows.Forms.Controls
{
    public sealed class LifetimeManagedWaitCursor : IDisposable
    {
        private readonly Cursor m_previous = Cursor.Current;

        public LifetimeManagedWaitCursor()
        {
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            Cursor.Current = m_previous;
        }
    }
}

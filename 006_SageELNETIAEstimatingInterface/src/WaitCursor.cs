using System.Windows.Forms;

namespace Sage.ELNETIA.EstimatingInterface
{
    /// <summary>
    /// Dispose must be called explicitly, because the class does not implement IDisposable and
    /// cannot be used in a using block.
    /// </summary>
    internal class WaitCursor
    {
        #region Constructor & Dispose
        /// <summary>
        /// Constructor
        /// </summary>
        public WaitCursor()
        {
            Cursor.Current = Cursors.WaitCursor;
        }

        /// <summary>
        /// Dispose. Set the cursor back to the default.
        /// </summary>
        public void Dispose()
        {
            Cursor.Current = Cursors.Default;
        }
        #endregion
    }
}

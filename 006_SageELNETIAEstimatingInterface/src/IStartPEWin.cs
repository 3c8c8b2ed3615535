using System;
using System.Runtime.InteropServices;

namespace Sage.ELNETIA.EstimatingInterface
{
    /// <summary>
    /// COM interface of <see cref="StartPEWin"/>: starts the estimating application on an estimate.
    /// </summary>
    [ComVisible(true)]
    [Guid("5B0C3F6E-7A2D-4C1B-9E57-2F1D6A8C4B01")]
    public interface IStartPEWin
    {
        void Start(string estimateToLoad, bool newEstimate, IntPtr owner, IntPtr frame, string userId, string password);
    }
}

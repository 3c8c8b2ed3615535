/*
 * Exposes to COM two calculator view choices, with Scientific as 0.
 */
using System.Runtime.InteropServices;

namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
    [ComVisible(true)]
    public enum CalculatorView
    {
        Scientific = 0,
        Standard = 1
    }
}

/*
 * COM-visible dialog choices numbered by position: Cancel 0, Retry 1, Demo 2.
 */
#region

using System.Runtime.InteropServices;

#endregion

namespace Sage.EstUserAccountControl.Messages.ComCallableWrappers
{
    [ComVisible(true)]
    public enum ActivationDlgOption
    {
        Cancel,
        Retry,
        Demo
    }
}

/*
 * Exposes to COM eight digitizer sound events, numbered 0 to 7 in the order they are declared.
 */
using System.Runtime.InteropServices;

namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
    [ComVisible(true)]
    public enum DigitizerSoundEvent
    {
        Area = 0,
        Confirmation = 1,
        Count = 2,
        Line = 3,
        Segment = 4,
        Text = 5,
        ZoomPoint1 = 6,
        ZoomPoint2 = 7
    }
}

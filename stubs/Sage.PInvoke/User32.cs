// Stand-in for Sage.PInvoke.User32 of the maker's Sage.PInvoke library. GetWindowRect asks
// user32.dll on Windows; elsewhere it reads the screen bounds of the WinForms control owning the handle.
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Sage.PInvoke
{
    public static class User32
    {
        public static bool GetWindowRect(IntPtr hWnd, ref Rect rect)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                return NativeGetWindowRect(hWnd, ref rect);
            }
            Control control = Control.FromHandle(hWnd);
            if (control == null)
            {
                return false;
            }
            Rectangle bounds = control.Parent == null ? control.Bounds : control.Parent.RectangleToScreen(control.Bounds);
            rect.left = bounds.Left;
            rect.top = bounds.Top;
            rect.right = bounds.Right;
            rect.bottom = bounds.Bottom;
            return true;
        }

        [DllImport("user32.dll", EntryPoint = "GetWindowRect")]
        private static extern bool NativeGetWindowRect(IntPtr hWnd, ref Rect rect);
    }
}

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

        /// <summary>
        /// Off Windows a program's main window is known by a file &lt;ApplicationData&gt;/Sage/Windows/&lt;class&gt;
        /// holding its handle and process id, which that program writes.
        /// </summary>
        public static IntPtr FindWindow(string className, string windowName)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                return NativeFindWindow(className, windowName);
            }
            string file = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Sage", "Windows", className);
            if (!System.IO.File.Exists(file))
            {
                return IntPtr.Zero;
            }
            string[] parts = System.IO.File.ReadAllText(file).Split(' ');
            try
            {
                if (System.Diagnostics.Process.GetProcessById(int.Parse(parts[1])).HasExited)
                {
                    return IntPtr.Zero;
                }
            }
            catch (ArgumentException)
            {
                return IntPtr.Zero;
            }
            return new IntPtr(long.Parse(parts[0]));
        }

        [DllImport("user32.dll", EntryPoint = "FindWindow")]
        private static extern IntPtr NativeFindWindow(string className, string windowName);

        [DllImport("user32.dll", EntryPoint = "GetWindowRect")]
        private static extern bool NativeGetWindowRect(IntPtr hWnd, ref Rect rect);
    }
}

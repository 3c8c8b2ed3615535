// Stand-in for Sage.UI.WindowsAPI.Win32Window of the maker's Sage.UI.WindowsAPI library. PostMessage
// asks user32.dll on Windows; elsewhere the message is queued to the WinForms control owning the
// handle, which handles it later from its message loop.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Sage.UI.WindowsAPI
{
    public class Win32Window
    {
        private readonly IntPtr m_handle;

        public Win32Window(IntPtr handle)
        {
            m_handle = handle;
        }

        public bool PostMessage(int msg, int wParam, int lParam)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                return NativePostMessage(m_handle, msg, (IntPtr)wParam, (IntPtr)lParam);
            }
            Control control = Control.FromHandle(m_handle);
            if (control == null)
            {
                return false;
            }
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            control.BeginInvoke(new MethodInvoker(delegate
            {
                if (!control.IsDisposed)
                {
                    wndProc.Invoke(control, new object[] { Message.Create(m_handle, msg, (IntPtr)wParam, (IntPtr)lParam) });
                }
            }));
            return true;
        }

        [DllImport("user32.dll", EntryPoint = "PostMessage")]
        private static extern bool NativePostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
    }
}

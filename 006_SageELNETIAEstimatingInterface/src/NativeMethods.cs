/*
 * Gives each window call two paths: on Windows it goes straight to user32, and elsewhere it acts
 * on this process's own WinForms control found by handle, returning 0 or false when no control
 * matches. In the fallback, Send waits for the result on the control's thread, while the other
 * calls queue their work and return at once. Messages reach a control through its protected
 * WndProc, which is called by reflection.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Sage.ELNETIA.EstimatingInterface
{
    /// <summary>
    /// Win32 and ole32 calls. Off Windows the window calls act on this program's own windows
    /// (another program's windows cannot be reached) and CoGetClassObject stays a call to ole32.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// This is read once per process, and any platform other than Win32NT takes the managed
        /// fallback in every method below.
        /// </summary>
        private static readonly bool IsWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;

        /// <summary>
        /// Invoke blocks until Deliver has run on the thread that owns the control, so the caller
        /// gets the WndProc result as with native SendMessage. wParam and lParam are widened from
        /// int to pointer size.
        /// </summary>
        public static int SendMessage(IntPtr hWnd, UInt32 msg, int wParam, int lParam)
        {
            if (IsWindows)
                return NativeSendMessage(hWnd, msg, new IntPtr(wParam), new IntPtr(lParam)).ToInt32();
            Control control = Control.FromHandle(hWnd);
            if (control == null)
                return 0;
            return (int)control.Invoke(new Func<int>(() => Deliver(control, msg, wParam, lParam)));
        }

        /// <summary>
        /// BeginInvoke only queues the delivery, so true means the message was queued, not handled,
        /// and the handler's result is lost.
        /// </summary>
        public static bool PostMessage(IntPtr hWnd, UInt32 msg, int wParam, int lParam)
        {
            if (IsWindows)
                return NativePostMessage(hWnd, msg, new IntPtr(wParam), new IntPtr(lParam));
            Control control = Control.FromHandle(hWnd);
            if (control == null)
                return false;
            control.BeginInvoke(new Func<int>(() => Deliver(control, msg, wParam, lParam)));
            return true;
        }

        public static bool IsIconic(IntPtr hWnd)
        {
            if (IsWindows)
                return NativeIsIconic(hWnd);
            Form form = Control.FromHandle(hWnd) as Form;
            return form != null && form.WindowState == FormWindowState.Minimized;
        }

        /// <summary>
        /// Off Windows nCmdShow is ignored, and any command restores the form to its normal state.
        /// </summary>
        public static bool ShowWindow(IntPtr hWnd, int nCmdShow)
        {
            if (IsWindows)
                return NativeShowWindow(hWnd, nCmdShow);
            Form form = Control.FromHandle(hWnd) as Form;
            if (form == null)
                return false;
            form.BeginInvoke(new Action(() => form.WindowState = FormWindowState.Normal));
            return true;
        }

        public static bool SetForegroundWindow(IntPtr hWnd)
        {
            if (IsWindows)
                return NativeSetForegroundWindow(hWnd);
            Form form = Control.FromHandle(hWnd) as Form;
            if (form == null)
                return false;
            form.BeginInvoke(new Action(form.Activate));
            return true;
        }

        /// <summary>
        /// Gets the class factory of a COM class from ole32.
        /// </summary>
        [DllImport("ole32.dll", PreserveSig = false)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public static extern IClassFactory2 CoGetClassObject([In] ref Guid rclsid, int dwClsContext, int pServerInfo, [In] ref Guid riid);

        /// <summary>
        /// Builds a Message for the control's own handle and runs it through WndProc by reflection.
        /// The args array is read back because Message is a struct passed by reference, so the
        /// Result that WndProc sets reaches the caller only through that boxed copy.
        /// </summary>
        private static int Deliver(Control control, UInt32 msg, int wParam, int lParam)
        {
            Message message = Message.Create(control.Handle, (int)msg, new IntPtr(wParam), new IntPtr(lParam));
            object[] args = { message };
            typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, args);
            return ((Message)args[0]).Result.ToInt32();
        }

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr NativeSendMessage(IntPtr hWnd, UInt32 msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "PostMessage")]
        private static extern bool NativePostMessage(IntPtr hWnd, UInt32 msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "IsIconic")]
        private static extern bool NativeIsIconic(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        private static extern bool NativeShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern bool NativeSetForegroundWindow(IntPtr hWnd);
    }
}

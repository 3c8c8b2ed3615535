// Stand-in for Sage.UI.WindowsAPI.WindowsHooks of the maker's Sage.UI.WindowsAPI library: the
// thread's keyboard hook. Key presses are caught as WinForms' message filter sees them, which works
// on Windows and under Mono alike.
using System;
using System.Windows.Forms;

namespace Sage.UI.WindowsAPI
{
    public class WindowsHooks : IMessageFilter, IDisposable
    {
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_SYSKEYDOWN = 0x0104;

        private KeyboardHookEventHandler m_keyboardInvoked;

        /// <summary>Raised for each key pressed in this thread's windows while a handler is attached.</summary>
        public event KeyboardHookEventHandler KeyboardInvoked
        {
            add
            {
                if (m_keyboardInvoked == null)
                {
                    Application.AddMessageFilter(this);
                }
                m_keyboardInvoked += value;
            }
            remove
            {
                m_keyboardInvoked -= value;
                if (m_keyboardInvoked == null)
                {
                    Application.RemoveMessageFilter(this);
                }
            }
        }

        public bool PreFilterMessage(ref Message m)
        {
            KeyboardHookEventHandler handler = m_keyboardInvoked;
            if (handler != null && (m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN))
            {
                handler(this, new KeyboardHookEventArgs((Keys)((int)m.WParam.ToInt64()) & Keys.KeyCode));
            }
            return false;
        }

        public void Dispose()
        {
            m_keyboardInvoked = null;
            Application.RemoveMessageFilter(this);
        }
    }
}

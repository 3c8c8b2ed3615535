// Stand-in for Sage.UI.WindowsAPI.KeyboardHookEventArgs of the maker's Sage.UI.WindowsAPI library.
using System;
using System.Windows.Forms;

namespace Sage.UI.WindowsAPI
{
    public class KeyboardHookEventArgs : EventArgs
    {
        private readonly Keys m_virtualKey;

        public KeyboardHookEventArgs(Keys virtualKey)
        {
            m_virtualKey = virtualKey;
        }

        /// <summary>The key pressed.</summary>
        public Keys VirtualKey
        {
            get { return m_virtualKey; }
        }
    }
}

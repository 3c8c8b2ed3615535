/*
 * Adapts a raw window handle into IWin32Window so it can serve as a dialog parent. It can be built
 * from a handle, a Form or a COM IPathCheckOptions. A null Form or options object leaves the
 * handle at IntPtr.Zero, and the Handle setter can replace the handle later.
 */
using System;
using System.Windows.Forms;
using Sage.EstUserAccountControl.PathChecker.ComCallableWrappers;

namespace Sage.EstUserAccountControl.Internal
{
    /// <summary>
    /// Internal class to wrap a IWin32Window built either from a System.Windows.Forms.Form
    /// or a COM interface IPathCheckOptions.
    /// </summary>
    internal class ParentWindowWrapper : IWin32Window
    {
        #region Private/Internal Members

        public ParentWindowWrapper()
        {
        }

        public ParentWindowWrapper(IntPtr windowHandle)
        {
            m_windowHandle = windowHandle;
        }

        public ParentWindowWrapper(Form parent)
        {
            SetParentForm(parent);
        }

        public ParentWindowWrapper(IPathCheckOptions options)
        {
            if (options != null)
                m_windowHandle = options.Parent;
        }

        internal void SetParentForm(Form parentForm)
        {
            // Reading Form.Handle forces WinForms to create the window handle if the form does not
            // have one yet.
            if (parentForm != null)
                m_windowHandle = parentForm.Handle;
        }

        #endregion

        #region IWin32Window Members

        public IntPtr Handle
        {
            get { return m_windowHandle; }
            set { m_windowHandle = value; }
        }

        private IntPtr m_windowHandle = IntPtr.Zero;

        #endregion
    }
}

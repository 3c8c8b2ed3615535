// Stand-in for AxSHDocVw.AxWebBrowser of the web browser control's interop. There is no browser
// engine here: Navigate2 reads the page as text, lays its lines out in the control's font (HtmlBody)
// and paints them. A compiled help file (ms-its:file.chm::/page) cannot be decoded here, so its page
// is read from the help project's folder beside it, named as the file without its extension.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace AxSHDocVw
{
    public class AxWebBrowser : Control, ISupportInitialize
    {
        private HtmlDocument m_document;

        public AxWebBrowser()
        {
            BackColor = Color.White;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public event DWebBrowserEvents2_DocumentCompleteEventHandler DocumentComplete;

        public AxHost.State OcxState { get; set; }

        /// <summary>The loaded page (mshtml.IHTMLDocument2); null until a page has loaded.</summary>
        public object Document
        {
            get { return m_document; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void Navigate2(ref object URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
        {
            object url = URL;
            string path = (string)url;
            if (path.StartsWith("ms-its:", StringComparison.OrdinalIgnoreCase))
            {
                path = path.Substring("ms-its:".Length);
                int separator = path.IndexOf("::/", StringComparison.Ordinal);
                if (separator >= 0)
                {
                    path = Path.Combine(Path.ChangeExtension(path.Substring(0, separator), null), path.Substring(separator + 3));
                }
            }
            else if (Uri.TryCreate(path, UriKind.Absolute, out Uri uri) && uri.IsFile)
            {
                path = uri.LocalPath;
            }
            int anchor = path.IndexOf('#');
            if (anchor >= 0)
            {
                path = path.Substring(0, anchor);
            }
            string html = File.Exists(path) ? File.ReadAllText(path)
                : "<body>The page cannot be displayed: " + WebUtility.HtmlEncode((string)url) + "</body>";

            // As a browser does, the page completes later, from the message loop.
            MethodInvoker complete = delegate
            {
                m_document = new HtmlDocument(html, this);
                Invalidate();
                DocumentComplete?.Invoke(this, new DWebBrowserEvents2_DocumentCompleteEvent(this, url));
            };
            if (IsHandleCreated)
            {
                BeginInvoke(complete);
            }
            else
            {
                complete();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_document != null)
            {
                m_document.Body.Draw(e.Graphics);
            }
        }
    }
}

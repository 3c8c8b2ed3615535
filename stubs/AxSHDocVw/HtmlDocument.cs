// Part of the web browser control's stand-in (AxSHDocVw): a loaded page as mshtml.IHTMLDocument2.
using System.Windows.Forms;
using mshtml;

namespace AxSHDocVw
{
    internal class HtmlDocument : IHTMLDocument2
    {
        private readonly HtmlBody m_body;

        public HtmlDocument(string html, Control view)
        {
            m_body = new HtmlBody(html, view);
        }

        public IHTMLElement body
        {
            get { return m_body; }
        }

        internal HtmlBody Body
        {
            get { return m_body; }
        }
    }
}

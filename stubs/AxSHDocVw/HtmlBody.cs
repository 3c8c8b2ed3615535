// Part of the web browser control's stand-in (AxSHDocVw): a page's body as mshtml elements. Its text
// is split into lines at block tags (p, br, div, li, tr, headings) and laid out in the browser's font,
// each line wrapped at the browser's width unless NOWRAP is set.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using mshtml;

namespace AxSHDocVw
{
    internal class HtmlBody : IHTMLElement, IHTMLElement2
    {
        private const int BODY_MARGIN = 8;
        private const int UNBOUNDED = 100000;

        private readonly List<string> m_lines = new List<string>();
        private readonly Hashtable m_attributes = new Hashtable(StringComparer.OrdinalIgnoreCase);
        private readonly Control m_view;

        public HtmlBody(string html, Control view)
        {
            m_view = view;
            Match body = Regex.Match(html, @"<body[^>]*>(.*?)(</body>|$)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            string text = body.Success ? body.Groups[1].Value : html;
            text = Regex.Replace(text, @"<(script|style)[^>]*>.*?</\1>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            text = Regex.Replace(text, @"\s+", " ");
            text = Regex.Replace(text, @"<(br|/?p|/div|/li|/tr|/h\d)\b[^>]*>", "\n", RegexOptions.IgnoreCase);
            text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", ""));
            foreach (string line in text.Split('\n'))
            {
                if (line.Trim().Length > 0)
                {
                    m_lines.Add(line.Trim());
                }
            }
        }

        /// <summary>
        /// lFlags is ignored in this stub, and attribute names always match regardless of case
        /// because the table uses a case-insensitive comparer; mshtml instead treats a flag of 1 as
        /// asking for a case-sensitive match.
        /// </summary>
        public void setAttribute(string strAttributeName, object AttributeValue, int lFlags)
        {
            m_attributes[strAttributeName] = AttributeValue;
            m_view.Invalidate();
        }

        public int scrollWidth
        {
            get
            {
                int width = 0;
                foreach (string line in m_lines)
                {
                    foreach (string part in NoWrap ? new[] { line } : line.Split(' '))
                    {
                        width = Math.Max(width, Measure(part, UNBOUNDED).Width);
                    }
                }
                width += 2 * BODY_MARGIN;
                return NoWrap ? width : Math.Max(width, m_view.ClientSize.Width);
            }
        }

        public int scrollHeight
        {
            get
            {
                int height = 2 * BODY_MARGIN;
                foreach (string line in m_lines)
                {
                    height += Measure(line, LineWidth).Height;
                }
                return height;
            }
        }

        internal void Draw(Graphics graphics)
        {
            int top = BODY_MARGIN;
            foreach (string line in m_lines)
            {
                Size size = Measure(line, LineWidth);
                TextRenderer.DrawText(graphics, line, m_view.Font, new Rectangle(BODY_MARGIN, top, LineWidth, size.Height), m_view.ForeColor, Flags);
                top += size.Height;
            }
        }

        private bool NoWrap
        {
            get { return m_attributes["NOWRAP"] is bool noWrap && noWrap; }
        }

        private int LineWidth
        {
            get { return NoWrap ? UNBOUNDED : Math.Max(1, m_view.ClientSize.Width - 2 * BODY_MARGIN); }
        }

        private TextFormatFlags Flags
        {
            get { return TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding | (NoWrap ? TextFormatFlags.SingleLine : TextFormatFlags.WordBreak); }
        }

        private Size Measure(string text, int width)
        {
            return TextRenderer.MeasureText(text, m_view.Font, new Size(width, UNBOUNDED), Flags);
        }
    }
}

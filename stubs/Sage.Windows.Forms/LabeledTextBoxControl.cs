// Stand-in for Sage.Windows.Forms.LabeledTextBoxControl of the maker's Sage.Windows.Forms library: a label beside a text box.
using System.Windows.Forms;

namespace Sage.Windows.Forms
{
    public class LabeledTextBoxControl : UserControl
    {
        private readonly Label m_label = new Label { Dock = DockStyle.Left };
        private readonly TextBox m_text = new TextBox { Dock = DockStyle.Fill };

        public LabeledTextBoxControl()
        {
            Controls.Add(m_text);
            Controls.Add(m_label);
            Height = m_text.Height;
        }

        public override string Text
        {
            get { return m_text.Text; }
            set { m_text.Text = value; }
        }

        public string Label
        {
            get { return m_label.Text; }
            set { m_label.Text = value; }
        }

        public int LabelWidth
        {
            get { return m_label.Width; }
            set { m_label.Width = value; }
        }

        public bool ReadOnly
        {
            get { return m_text.ReadOnly; }
            set { m_text.ReadOnly = value; }
        }

        public int MaxLength
        {
            get { return m_text.MaxLength; }
            set { m_text.MaxLength = value; }
        }

        public bool Password
        {
            get { return m_text.UseSystemPasswordChar; }
            set { m_text.UseSystemPasswordChar = value; }
        }

        public bool DisplayEmbeddedHelp { get; set; }
        public string EmbeddedHelp { get; set; }
        public string Mask { get; set; }
        public bool RequiredField { get; set; }
        public string RequiredFieldErrorMessage { get; set; }
    }
}

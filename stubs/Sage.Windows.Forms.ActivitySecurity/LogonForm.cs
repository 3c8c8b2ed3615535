// Part of the base security framework stand-in: the logon form (user name, password, OK, Cancel).
using System.Windows.Forms;

namespace Sage.Windows.Forms.ActivitySecurity
{
    internal class LogonForm : Form
    {
        private readonly TextBox m_userName = new TextBox { Name = "userNameTextBox", Left = 10, Top = 10, Width = 200 };
        private readonly TextBox m_password = new TextBox { Name = "passwordTextBox", Left = 10, Top = 40, Width = 200, UseSystemPasswordChar = true };

        public LogonForm()
        {
            Name = "LogonForm";
            Text = "Log On";
            ClientSize = new System.Drawing.Size(220, 110);
            Button ok = new Button { Name = "okButton", Text = "OK", Left = 50, Top = 75, DialogResult = DialogResult.OK };
            Button cancel = new Button { Name = "cancelButton", Text = "Cancel", Left = 135, Top = 75, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { m_userName, m_password, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string UserName
        {
            get { return m_userName.Text; }
            set { m_userName.Text = value; }
        }

        public string Password
        {
            get { return m_password.Text; }
        }
    }
}

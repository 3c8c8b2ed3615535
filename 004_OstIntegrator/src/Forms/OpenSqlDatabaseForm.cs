using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using OstIntegrator.OstDatabaseAccess;

namespace OstIntegrator.Forms
{
    /// <summary>
    /// Asks the server, database and login of an OST database on SQL Server. With loginOnly the
    /// server and database are fixed and only the login is asked. The authentication mode starts
    /// at the saved default; a choice made here is not saved.
    /// </summary>
    public partial class OpenSqlDatabaseForm : Form
    {
        /// <summary>
        /// Server whose databases fill the database list; "" when the list is empty.
        /// </summary>
        private string m_listedServer = "";

        public OpenSqlDatabaseForm(string server, string database, bool loginOnly)
        {
            InitializeComponent();
            OstSettings settings = new OstSettings();
            ServerTextBox.Text = (server.Length > 0) ? server : settings.GetLastSqlDataSource();
            DatabaseComboBox.Text = database;
            ServerTextBox.ReadOnly = loginOnly;
            DatabaseComboBox.Enabled = !loginOnly;
            if (settings.GetAuthenticationType() == OstSettings.authenticationSql)
                SqlRadioButton.Checked = true;
            else
                WindowsRadioButton.Checked = true;
            AuthenticationChanged(null, EventArgs.Empty);
        }

        public string GetAuthenticationType()
        {
            return SqlRadioButton.Checked ? OstSettings.authenticationSql : OstSettings.authenticationWindows;
        }

        /// <summary>
        /// "" under Windows authentication.
        /// </summary>
        public string GetLogin()
        {
            return SqlRadioButton.Checked ? LoginTextBox.Text : "";
        }

        public string GetPassword()
        {
            return SqlRadioButton.Checked ? PasswordTextBox.Text : "";
        }

        /// <summary>
        /// Connects and returns "SERVER\DATABASE" upper-cased as OstDatabaseAccessor keys it.
        /// Under Windows authentication a failed connection gives ""; a failed SQL login throws.
        /// </summary>
        public string GetOstFullPath()
        {
            string server = ServerTextBox.Text.Trim();
            string database = DatabaseComboBox.Text.Trim();
            if (GetAuthenticationType() == OstSettings.authenticationWindows)
                return new OstDatabaseAccessor().GetOstFullPathString(server, database);

            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = server;
            builder.InitialCatalog = database;
            builder.UserID = GetLogin();
            builder.Password = GetPassword();
            using (SqlConnection conn = new SqlConnection(builder.ConnectionString))
            {
                conn.Open();
                string fullPath = conn.DataSource + "\\" + conn.Database;
                if (fullPath.StartsWith(OstDatabaseAccessor.constLocal))
                    fullPath = conn.WorkstationId + fullPath.Substring(OstDatabaseAccessor.constLocal.Length);
                return fullPath.ToUpper();
            }
        }

        private void AuthenticationChanged(object sender, EventArgs e)
        {
            LoginTextBox.Enabled = SqlRadioButton.Checked;
            PasswordTextBox.Enabled = SqlRadioButton.Checked;
        }

        /// <summary>
        /// Lists the server's OST databases; this needs Windows authentication.
        /// </summary>
        private void DatabaseComboBox_DropDown(object sender, EventArgs e)
        {
            string server = ServerTextBox.Text.Trim();
            if (!WindowsRadioButton.Checked || server.Length == 0 || server == m_listedServer)
                return;
            CursorSetting waitCursorSetting = Tools.DisplayWaitCursor();
            DatabaseComboBox.Items.Clear();
            foreach (string database in new OstDatabaseAccessor().GetDatabases(server))
                DatabaseComboBox.Items.Add(database);
            m_listedServer = server;
            Tools.RestoreCursor(waitCursorSetting);
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            if (ServerTextBox.Text.Trim().Length == 0 || DatabaseComboBox.Text.Trim().Length == 0)
            {
                MessageBox.Show(this, "Enter the server and the database.", "Open SQL Database");
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}

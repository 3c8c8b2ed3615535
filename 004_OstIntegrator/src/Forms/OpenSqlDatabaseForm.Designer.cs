namespace OstIntegrator.Forms
{
    partial class OpenSqlDatabaseForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ServerLabel = new System.Windows.Forms.Label();
            this.ServerTextBox = new System.Windows.Forms.TextBox();
            this.DatabaseLabel = new System.Windows.Forms.Label();
            this.DatabaseComboBox = new System.Windows.Forms.ComboBox();
            this.WindowsRadioButton = new System.Windows.Forms.RadioButton();
            this.SqlRadioButton = new System.Windows.Forms.RadioButton();
            this.LoginLabel = new System.Windows.Forms.Label();
            this.LoginTextBox = new System.Windows.Forms.TextBox();
            this.PasswordLabel = new System.Windows.Forms.Label();
            this.PasswordTextBox = new System.Windows.Forms.TextBox();
            this.OkButton = new System.Windows.Forms.Button();
            this.CancelDialogButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ServerLabel
            // 
            this.ServerLabel.AutoSize = true;
            this.ServerLabel.Location = new System.Drawing.Point(12, 15);
            this.ServerLabel.Text = "Server:";
            // 
            // ServerTextBox
            // 
            this.ServerTextBox.Location = new System.Drawing.Point(100, 12);
            this.ServerTextBox.Size = new System.Drawing.Size(220, 20);
            this.ServerTextBox.TabIndex = 0;
            // 
            // DatabaseLabel
            // 
            this.DatabaseLabel.AutoSize = true;
            this.DatabaseLabel.Location = new System.Drawing.Point(12, 42);
            this.DatabaseLabel.Text = "Database:";
            // 
            // DatabaseComboBox
            // 
            this.DatabaseComboBox.Location = new System.Drawing.Point(100, 39);
            this.DatabaseComboBox.Size = new System.Drawing.Size(220, 21);
            this.DatabaseComboBox.TabIndex = 1;
            this.DatabaseComboBox.DropDown += new System.EventHandler(this.DatabaseComboBox_DropDown);
            // 
            // WindowsRadioButton
            // 
            this.WindowsRadioButton.AutoSize = true;
            this.WindowsRadioButton.Location = new System.Drawing.Point(15, 72);
            this.WindowsRadioButton.TabIndex = 2;
            this.WindowsRadioButton.Text = "Windows authentication";
            this.WindowsRadioButton.CheckedChanged += new System.EventHandler(this.AuthenticationChanged);
            // 
            // SqlRadioButton
            // 
            this.SqlRadioButton.AutoSize = true;
            this.SqlRadioButton.Location = new System.Drawing.Point(15, 95);
            this.SqlRadioButton.TabIndex = 3;
            this.SqlRadioButton.Text = "SQL Server authentication";
            this.SqlRadioButton.CheckedChanged += new System.EventHandler(this.AuthenticationChanged);
            // 
            // LoginLabel
            // 
            this.LoginLabel.AutoSize = true;
            this.LoginLabel.Location = new System.Drawing.Point(32, 124);
            this.LoginLabel.Text = "Login:";
            // 
            // LoginTextBox
            // 
            this.LoginTextBox.Location = new System.Drawing.Point(100, 121);
            this.LoginTextBox.Size = new System.Drawing.Size(220, 20);
            this.LoginTextBox.TabIndex = 4;
            // 
            // PasswordLabel
            // 
            this.PasswordLabel.AutoSize = true;
            this.PasswordLabel.Location = new System.Drawing.Point(32, 151);
            this.PasswordLabel.Text = "Password:";
            // 
            // PasswordTextBox
            // 
            this.PasswordTextBox.Location = new System.Drawing.Point(100, 148);
            this.PasswordTextBox.Size = new System.Drawing.Size(220, 20);
            this.PasswordTextBox.TabIndex = 5;
            this.PasswordTextBox.UseSystemPasswordChar = true;
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(164, 184);
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.TabIndex = 6;
            this.OkButton.Text = "OK";
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // CancelDialogButton
            // 
            this.CancelDialogButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelDialogButton.Location = new System.Drawing.Point(245, 184);
            this.CancelDialogButton.Size = new System.Drawing.Size(75, 23);
            this.CancelDialogButton.TabIndex = 7;
            this.CancelDialogButton.Text = "Cancel";
            // 
            // OpenSqlDatabaseForm
            // 
            this.AcceptButton = this.OkButton;
            this.CancelButton = this.CancelDialogButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 219);
            this.Controls.Add(this.ServerLabel);
            this.Controls.Add(this.ServerTextBox);
            this.Controls.Add(this.DatabaseLabel);
            this.Controls.Add(this.DatabaseComboBox);
            this.Controls.Add(this.WindowsRadioButton);
            this.Controls.Add(this.SqlRadioButton);
            this.Controls.Add(this.LoginLabel);
            this.Controls.Add(this.LoginTextBox);
            this.Controls.Add(this.PasswordLabel);
            this.Controls.Add(this.PasswordTextBox);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.CancelDialogButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OpenSqlDatabaseForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Open OST SQL Database";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label ServerLabel;
        private System.Windows.Forms.TextBox ServerTextBox;
        private System.Windows.Forms.Label DatabaseLabel;
        private System.Windows.Forms.ComboBox DatabaseComboBox;
        private System.Windows.Forms.RadioButton WindowsRadioButton;
        private System.Windows.Forms.RadioButton SqlRadioButton;
        private System.Windows.Forms.Label LoginLabel;
        private System.Windows.Forms.TextBox LoginTextBox;
        private System.Windows.Forms.Label PasswordLabel;
        private System.Windows.Forms.TextBox PasswordTextBox;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button CancelDialogButton;
    }
}

/*
 * Lets the user correct a single extra value: Load shows the passed-in value, validation requires
 * 1 to 10 characters, and OK copies the edited text back to Extra. Cancel skips validation and
 * closes only after PJEstimateValidator confirms. The form's location is bound to the
 * LastLocation_FixExtra setting.
 */
using System;
using System.Windows.Forms;
using Sage.Business.ELNETIA;
using Sage.ELNETIA.EstimatingInterface.Resources;

namespace Sage.ELNETIA.EstimatingInterface.Validation
{
	internal partial class FixExtra : System.Windows.Forms.Form
	{

		private System.Windows.Forms.Label label;
		private System.Windows.Forms.TextBox textBox;
		private System.Windows.Forms.Label labelExtra;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.Label label1;
	
		/// <summary>
		/// Keeps the value passed in until OK replaces it, so after Cancel Extra still returns the
		/// original value.
		/// </summary>
		private string extra;

		public string Extra
		{
			get { return extra; }
		}


		public FixExtra(string badExtra)
		{
			// Stored before InitializeComponent; Load copies it into the text box.
			extra = badExtra;
			InitializeComponent();
		}


		private void FixExtra_Load(object sender, System.EventArgs e)
		{
			FormattingService fs = new FormattingService();
			Text = fs.ReplaceDescriptions(Text);
			label.Text = fs.ReplaceDescriptions(label.Text);
			label1.Text = fs.ReplaceDescriptions(label1.Text);
			labelExtra.Text = fs.ReplaceDescriptions(labelExtra.Text);
			textBox.Text = extra;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			extra = textBox.Text;
			DialogResult = DialogResult.OK;
			this.Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// A false answer leaves the dialog open with its DialogResult unchanged.
			if (PJEstimateValidator.ConfirmCancelValidationMessage() == true)
			{
				DialogResult = DialogResult.Cancel;
				this.Close();
			}
		}

		
		private void textBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// An empty or over-long entry sets e.Cancel and keeps focus in the text box; for
			// example, 11 characters fail and 3 pass.
			if (textBox.Text.Length == 0) 
			{
				errorProvider.Clear();
				errorProvider.SetError(textBox, Strings.FixExtraRequired);
				e.Cancel = true;
			}
			else if (textBox.Text.Length > 10) 
			{
				errorProvider.Clear();
				errorProvider.SetError(textBox, Strings.FixExtraLength);
				e.Cancel = true;
			}
			else 
			{
				errorProvider.Clear();
			}
		}
	}
}

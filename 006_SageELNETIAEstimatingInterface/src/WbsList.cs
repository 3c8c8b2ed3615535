/*
 * Shows a list of strings in a modal dialog and returns the one the user picks through
 * SelectedValue, which stays null if the dialog is cancelled. The constructor sets the title and
 * binds the given ArrayList to the list box. OK copies the list box text, and a double-click on a
 * non-empty selection copies it and closes with OK. On Load, a new HelpProvider is pointed at the
 * shared help file and topic. Each control with a non-empty string Tag, searched recursively, then
 * gets a help page anchored on that tag.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace Sage.ELNETIA.EstimatingInterface
{
	using System.Collections.Generic;
	using System.Globalization;

	using Sage.Windows.Forms.CompositeControls;

	using Sage.UI.Help;

	/// <summary>
	/// Summary description for WbsList.
	/// </summary>
	public class WbsList : Form
	{
		private const string HelpFilePath = @"tspath://shared/help/pj.chm";
		private const string HelpTopic = "change_requests_wt/List_window.htm";

		private System.ComponentModel.IContainer components;
		private ListBox listBox;
		private Button okBtn;
		private Button cancelBtn;
		private PersistWindowStateComponent persistWindowStateComponent1;
		/// <summary>
		/// Set only by OK or a double-click; otherwise it stays null.
		/// </summary>
		private string selectedValue;
		private Button helpBtn;
		private HelpProvider helpProvider;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WbsList));
			this.listBox = new ListBox();
			this.okBtn = new Button();
			this.cancelBtn = new Button();
			this.helpBtn = new Button();
			this.persistWindowStateComponent1 = new PersistWindowStateComponent(this.components);
			this.helpProvider = new HelpProvider(this.components);
			this.SuspendLayout();
			// 
			// listBox
			// 
			resources.ApplyResources(this.listBox, "listBox");
			this.listBox.FormattingEnabled = true;
			this.helpProvider.SetHelpFile(this.listBox, null);
			this.helpProvider.SetHelpPage(this.listBox, null);
			this.listBox.MinimumSize = new System.Drawing.Size(237, 134);
			this.listBox.Name = "listBox";
			this.listBox.Tag = "1";
			this.listBox.MouseDoubleClick += new MouseEventHandler(this.listBox_MouseDoubleClick);
			// 
			// okBtn
			// 
			resources.ApplyResources(this.okBtn, "okBtn");
			this.okBtn.DialogResult = DialogResult.OK;
			this.helpProvider.SetHelpFile(this.okBtn, null);
			this.helpProvider.SetHelpPage(this.okBtn, null);
			this.okBtn.Name = "okBtn";
			this.okBtn.Tag = "2";
			this.okBtn.UseVisualStyleBackColor = true;
			this.okBtn.Click += new EventHandler(this.okBtn_Click);
			// 
			// cancelBtn
			// 
			resources.ApplyResources(this.cancelBtn, "cancelBtn");
			this.cancelBtn.DialogResult = DialogResult.Cancel;
			this.helpProvider.SetHelpFile(this.cancelBtn, null);
			this.helpProvider.SetHelpPage(this.cancelBtn, null);
			this.cancelBtn.Name = "cancelBtn";
			this.cancelBtn.Tag = "3";
			this.cancelBtn.UseVisualStyleBackColor = true;
			// 
			// helpBtn
			// 
			resources.ApplyResources(this.helpBtn, "helpBtn");
			this.helpProvider.SetHelpFile(this.helpBtn, null);
			this.helpProvider.SetHelpPage(this.helpBtn, null);
			this.helpBtn.Name = "helpBtn";
			this.helpBtn.Tag = "4";
			this.helpBtn.UseVisualStyleBackColor = true;
			// 
			// persistWindowStateComponent1
			// 
			this.persistWindowStateComponent1.Form = this;
			this.persistWindowStateComponent1.PersistenceEnabled = true;
			this.persistWindowStateComponent1.SettingsFileName = "ListWBSWindowState";
			this.persistWindowStateComponent1.SettingsFolderName = "Sage.ELNETIA.EstimatingInterface";
			// 
			// helpProvider
			// 
			this.helpProvider.FormHelpFile = null;
			this.helpProvider.FormHelpTopicPage = null;
			this.helpProvider.Parent = null;
			// 
			// WbsList
			// 
			this.AcceptButton = this.okBtn;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.cancelBtn;
			this.CausesValidation = false;

			this.Controls.Add(this.helpBtn);
			this.Controls.Add(this.cancelBtn);
			this.Controls.Add(this.okBtn);
			this.Controls.Add(this.listBox);

			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WbsList";
			this.SizeGripStyle = SizeGripStyle.Hide;
			this.Load += new EventHandler(this.WbsList_Load);
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Constructor for List dialog.
		/// </summary>
		/// <param name="title">Title for list window.</param>
		/// <param name="valueArray">Collection to be displayed.</param>
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification="If this throws an exception it is going to crash the app anyway. Not much else to do.")]
		public WbsList(string title, ArrayList valueArray)
		{
			InitializeComponent();

			this.Text = title;
			// The list box shows each element's text, and its Text is the currently selected
			// entry.
			this.listBox.DataSource = valueArray;
		}

		/// <summary>
		/// Return the selected WBS value.
		/// </summary>
		public string SelectedValue
		{
			get
			{
				return this.selectedValue;
			}
		}

		/// <summary>
		/// okBtn has DialogResult OK, so the form closes after this handler has stored the value.
		/// </summary>
		private void okBtn_Click(object sender, EventArgs e)
		{
			this.selectedValue = this.listBox.Text;
		}

		private void listBox_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// A double-click on an empty list or selection does nothing.
			if (this.listBox.Text.Length != 0)
			{
				this.selectedValue = this.listBox.Text;
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		private void WbsList_Load(object sender, EventArgs e)
		{
			this.InitializeHelp();
			this.SetHelpIds(this.Controls);
		}

		private void InitializeHelp()
		{
			// The designer's provider is replaced, so the help settings from here on go to this
			// new instance.
			this.helpProvider = new HelpProvider();
			this.helpProvider.FormHelpFile = HelpFilePath;
			this.helpProvider.FormHelpTopicPage = HelpTopic;
			this.helpProvider.Parent = this;
		}

		private void SetHelpIds(System.Windows.Forms.Control.ControlCollection controls)
		{
			foreach (Control control in controls)
			{
				if (control.Controls.Count > 0)
				{
					// Children are handled first, so controls inside containers also get their
					// help pages.
					this.SetHelpIds(control.Controls);
				}

				if (control.Tag != null && control.Tag is string && !string.IsNullOrEmpty((string)control.Tag))
				{
					this.helpProvider.SetHelpFile(control, null);
					// For example, the Tag "2" gives the page
					// change_requests_wt/List_window.htm#1910_2.
					this.helpProvider.SetHelpPage(control, string.Format(CultureInfo.CurrentCulture, "{0}#1910_{1}", this.helpProvider.FormHelpTopicPage, control.Tag));
				}
			}
		}
	}
}

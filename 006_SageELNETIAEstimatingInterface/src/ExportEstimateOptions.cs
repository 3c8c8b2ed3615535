/*
 * Shows the export options dialog for an estimate and turns the user's choices into an items XML
 * string through a PEComWrapper. On Load the wrapper validates the estimate and loads its sort
 * levels into m_sortLevelData, m_sortLevelsArray and m_wbsValueArray. If that load fails, a
 * message is shown and the form closes before help is set up. The map check box, the sort level
 * combo and the selected-value radio button all drive SetContolStatus, which enables only the
 * controls that apply, and the list button picks one value of the chosen sort level. OK passes
 * rounding, mapping, sort level and selection to ProcessEstimate and exposes the result through
 * ItemsXml and ImportValid; OK and Cancel both dispose the wrapper, so each form instance
 * processes at most one estimate.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using Sage.Business;
using Sage.Business.ELNETIA;

namespace Sage.ELNETIA.EstimatingInterface
{
	public partial class ExportEstimateOptions : System.Windows.Forms.Form
	{
		/// <summary>
		/// Sort level names bound to SortLevelComboBox; a name's position here, less one, is the
		/// sort level passed on OK.
		/// </summary>
		private System.Collections.ArrayList m_sortLevelData = new ArrayList();
        /// <summary>
        /// Maps a sort level name to the integer key used in m_wbsValueArray; Load seeds it with
        /// the location name at 0.
        /// </summary>
        private System.Collections.Hashtable m_sortLevelsArray = new Hashtable();
        /// <summary>
        /// Keyed by that integer; each value is cast to an ArrayList of the values offered in the
        /// WbsList dialog.
        /// </summary>
        private System.Collections.Hashtable m_wbsValueArray = new Hashtable();

		private const string m_helpFilePath = "tspath://shared/help/pj.chm";
		private const string m_helpTopic = "change_requests_wt/Change_Request_Import_Options_window.htm";
	  
		private string m_estimateName;
		/// <summary>
		/// Filled by reference in Load and handed back to ProcessEstimate on OK.
		/// </summary>
		private short m_itemCount;
        private string m_itemsXMLString;
        /// <summary>
        /// Set by reference by ProcessEstimate, so it stays false if OK never ran.
        /// </summary>
        private bool m_importValid;
		private string m_jcJobId;
		/// <summary>
		/// Comparing the combo text to this name decides which group box captions are shown.
		/// </summary>
		private string m_locationDesc = Sage.ELNETIA.EstimatingInterface.Resources.Strings.SortLevelLocation;
		/// <summary>
		/// Disposed and set to null by both OK and Cancel, so nothing may use it after either
		/// handler.
		/// </summary>
		private PEComWrapper m_peCom = new PEComWrapper();

		public string ItemsXml
		{
			// Null until OK has run ProcessEstimate.
			get { return m_itemsXMLString; }
		}

        public bool ImportValid
        {
            get { return m_importValid; }
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="name">Name of the file select for import</param>
        public ExportEstimateOptions(string name, string jobId)
		{
			InitializeComponent();
			m_estimateName = name;
			m_jcJobId = jobId;
		}



		private void ExportEstimateOptions_Load(object sender, System.EventArgs e)
		{
			NativeMethods.SetForegroundWindow(Handle);
			Sage.Business.ELNETIA.FormattingService fs = new Sage.Business.ELNETIA.FormattingService();
			// Runs the designer texts through ReplaceDescriptions before the user sees them.
			Text = fs.ReplaceDescriptions(Text);
			ExplainationLabel.Text = fs.ReplaceDescriptions(ExplainationLabel.Text);
			MapCheckBox.Text = fs.ReplaceDescriptions(MapCheckBox.Text);
		
			try
			{
				// Registered before loading, so looking up the location name later yields key 0.
				m_sortLevelsArray.Add(m_locationDesc, 0);
                // A false result shows the format mismatch message and closes the form with the
                // combo left unbound.
                if (!m_peCom.ValidateAndLoadSortLevels(m_estimateName, ref m_itemCount, m_sortLevelData, m_sortLevelsArray, m_wbsValueArray))
                {
                    //  on error, display this message
                    string st = fs.ReplaceDescriptions(Sage.ELNETIA.EstimatingInterface.Resources.Strings.ErrorFormatsDontMatch);
                    MessageBox.Show(this, st, Sage.ELNETIA.EstimatingInterface.Resources.Strings.ImportMessageBoxTitle,
                          MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, 0);
                    this.Close();
                    return;
                }

				// Bound only after a successful load, so the combo stays empty on failure.
				SortLevelComboBox.DataSource = m_sortLevelData;

			}
			catch (System.Runtime.InteropServices.COMException ex)
			{
				// COM errors and any other exception are reported the same way, with the exception
				// message appended to ErrorPECOMError.
				string st = Sage.ELNETIA.EstimatingInterface.Resources.Strings.ErrorPECOMError + ex.Message;
				MessageBox.Show(this, st, Sage.ELNETIA.EstimatingInterface.Resources.Strings.ImportMessageBoxTitle,
							   MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, 0);
				this.Close ();
				return;
			}
			catch (System.Exception x)
			{
				string st = Sage.ELNETIA.EstimatingInterface.Resources.Strings.ErrorPECOMError + x.Message;
				MessageBox.Show(this, st, Sage.ELNETIA.EstimatingInterface.Resources.Strings.ImportMessageBoxTitle,
							   MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, 0);
				this.Close ();
				return;
			}
			
			// Reached only on success; InitializeHelp must come first because SetHelpIds writes
			// into the provider it creates.
			InitializeHelp();
			SetHelpIds(Controls);
		}


		private void InitializeHelp()
		{
			// Replaces the provider built in InitializeComponent, so every per-control help page
			// is assigned afresh by SetHelpIds.
			helpProvider = new Sage.UI.Help.HelpProvider();
			helpProvider.FormHelpFile = m_helpFilePath;
			helpProvider.FormHelpTopicPage = m_helpTopic;
			helpProvider.Parent = this;
		}

		
		/// <summary>
		/// Recurses into child collections, so controls inside WBSGroupBox and panel2 get pages as
		/// well.
		/// </summary>
		private void SetHelpIds(System.Windows.Forms.Control.ControlCollection controls)
		{
			foreach(System.Windows.Forms.Control control in controls)
			{
				if(control.Controls.Count > 0)
				{
					SetHelpIds(control.Controls);
				}

				if(control.Tag != null && control.Tag is string && System.String.IsNullOrEmpty((string)control.Tag) == false)
				{
					helpProvider.SetHelpFile(control, null);
					// Example: WBSbtn has Tag "12", so its page is m_helpTopic followed by
					// "#1908_12"; untagged controls such as the labels get no page.
					helpProvider.SetHelpPage(control, System.String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}#1908_{1}", helpProvider.FormHelpTopicPage, (string)control.Tag));
				}
			}
		}


		private void MapCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			SetContolStatus();
		}


		private void HelpBtn_Click(object sender, System.EventArgs e)
		{
			helpProvider.ShowFormHelp();
		}

		private void SelectedWBSRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			SetContolStatus();
		}


		private void SortLevelComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Enabling runs before relabelling; the captions switch to location wording only when
			// the location level is chosen.
			SetContolStatus();
			if (SortLevelComboBox.Text == m_locationDesc)
			{
				WBSGroupBox.Text = Sage.ELNETIA.EstimatingInterface.Resources.Strings.SortLevelLocationGroupBoxTitle;
				AllWBSRadioButton.Text = Sage.ELNETIA.EstimatingInterface.Resources.Strings.SortLevelLocationAllRadioTitle;
				SelectedWBSRadioButton.Text = Sage.ELNETIA.EstimatingInterface.Resources.Strings.SortLevelLocationSelectedRadioTitle;
			}
			else
			{
				WBSGroupBox.Text = Sage.ELNETIA.EstimatingInterface.Resources.Strings.SortLevelWBSGroupBoxTitle;
				AllWBSRadioButton.Text = Sage.ELNETIA.EstimatingInterface.Resources.Strings.SortLevelWBSAllRadioTitle;
				SelectedWBSRadioButton.Text = Sage.ELNETIA.EstimatingInterface.Resources.Strings.SortLevelWBSSelectedRadioTitle;
			}
        }


        /// <summary>
        /// set the enable state for all the sort level controls.
        /// depends on the state of MapCheckBox, SortLevelComboBox and SelectedWBSRadioButton
        /// </summary>
		private void SetContolStatus()
		{
			if (MapCheckBox.Checked == true)
			{
				SortLevelLabel.Enabled = true;
				SortLevelComboBox.Enabled= true;
				// Empty combo text means no sort level is chosen, so the whole selection group
				// stays disabled even with mapping on.
				if(SortLevelComboBox.Text.Length != 0)
				{
					WBSGroupBox.Enabled = true;
					AllWBSRadioButton.Enabled = true;
					SelectedWBSRadioButton.Enabled = true;
					// The text box and list button apply only when a specific value is to be
					// selected.
					if (SelectedWBSRadioButton.Checked == true)
					{
						WBSTextBox.Enabled = true;
						WBSbtn.Enabled = true;
					}
					else
					{
						WBSTextBox.Enabled = false;
						WBSbtn.Enabled = false;
					}
				}
				else
				{
					WBSGroupBox.Enabled = false;
					AllWBSRadioButton.Enabled = false;
					SelectedWBSRadioButton.Enabled = false;
					WBSTextBox.Enabled = false;
					WBSbtn.Enabled = false;
				}
			}
			else
			{
				SortLevelLabel.Enabled = false;
				SortLevelComboBox.Enabled= false;
				WBSGroupBox.Enabled= false;
				AllWBSRadioButton.Enabled= false;
				SelectedWBSRadioButton.Enabled= false;
				WBSTextBox.Enabled= false;
				WBSbtn.Enabled = false;
			}
		}


        /// <summary>
        /// button click event, when sort level list button clicked,
        /// displays the sortlevel list box, retreive the selsete sort level value and put it in the corresponding text box
        /// </summary>
		private void WBSbtn_Click(object sender, System.EventArgs e)
		{
			// The combo text is looked up in m_sortLevelsArray and the integer found picks the
			// value list; for example, the location name gives 0 and so m_wbsValueArray[0].
			int j = (int)m_sortLevelsArray[SortLevelComboBox.Text];
			WbsList wbsListForm = new WbsList(SortLevelComboBox.Text + " List", (ArrayList)m_wbsValueArray[j]);
			if (wbsListForm.ShowDialog(this) == DialogResult.OK)
			{
				// If the list dialog is cancelled, the text box keeps its previous value.
				WBSTextBox.Text = wbsListForm.SelectedValue;
			}
		}

		private void Okbutton_Click(object sender, System.EventArgs e)
		{
			bool srndValue = RoundYesRadioButton.Checked;
			bool mapSrtLvl = MapCheckBox.Checked;

			// Mapping with no sort level chosen is treated as no mapping, so srtLvl stays 0.
			if (mapSrtLvl && SortLevelComboBox.Text.Length == 0)
			{
				mapSrtLvl = false;
			}


			int srtLvl = 0;
			if ( mapSrtLvl == true)
			{
				// Example: with the selected name at index 3 of m_sortLevelData, srtLvl is 2.
				srtLvl = m_sortLevelData.IndexOf(SortLevelComboBox.Text) - 1;
			}
			// The selected-value flag and the text box text are passed even when mapping is off;
			// OK's DialogResult then closes the form.
			m_itemsXMLString = m_peCom.ProcessEstimate(
													m_estimateName,
													m_jcJobId, m_itemCount,
													srndValue, mapSrtLvl,
													srtLvl,
													SelectedWBSRadioButton.Checked,
													WBSTextBox.Text, ref m_importValid, this);
			// Released right after use; ItemsXml and ImportValid keep the results.
			m_peCom.Dispose();
			m_peCom = null;
		}

		private void CancelBtn_Click(object sender, System.EventArgs e)
		{
			// CancelBtn's DialogResult closes the form; this handler only releases the wrapper.
			m_peCom.Dispose();
			m_peCom = null;

			return;
		}

	
	}
}

/*
 * Runs the configured validation checks over estimate items and addons. The constructor builds an
 * ordered list of checks and includes the category check only when the accessor uses job cost
 * categories. Each Validate call passes one info object through every check in list order, so
 * corrections one check writes into it are visible to the checks after it. The results are
 * combined, and each failure is written to the audit log. The mode, the shown-prompt flags and the
 * stop flag are static. They are shared by all instances and by the checks, which use
 * ShowValidationErrorDlg and CurrentValidationMode. Failures collect in the accessor's
 * ValidationErrors table for ShowReport.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Collections.Generic;

using Sage.Diagnostics;
using Sage.StringUtility;
using Sage.StringUtility.ComCallableWrappers;
using Sage.StringUtility.Reports;

using PEDataObj = Interop.PEDataObj;
using Sage.ELNETIA.EstimatingInterface.Data;

using Sage.ELNETIA.EstimatingInterface.Validation.Checks;


namespace Sage.ELNETIA.EstimatingInterface.Validation
{
    public class PJEstimateValidator:IDisposable
    {
        #region Constructor

        /// <summary>
        /// The constructor also assigns the static state, so creating any validator resets the
        /// mode, prompts and stop flag for every existing instance.
        /// </summary>
        public PJEstimateValidator(ValidationDataAccessor dataAccessor, Form parent, EstimatingPJAuditLog auditLog)
        {
            // verify parameter is valid
            ArgumentValidator.ValidateNonNullReference(dataAccessor, "dataAccessor", "PJEstimateValidator");

            m_validationDataAccessor = dataAccessor;
            m_validationAuditLog = auditLog;

            // The order in which checks are added is the order in which they run on each item.
            m_validationChecks.Add(new ExtraLengthCheck(m_validationDataAccessor, parent, auditLog));
            m_validationChecks.Add(new InvalidCostCodeCheck(m_validationDataAccessor, parent, auditLog));
            m_validationChecks.Add(new InvalidCostCodeFormatCheck(m_validationDataAccessor, parent, auditLog));
            if (dataAccessor.UseJCCategory)
            {
                // The category check is added only when the accessor uses job cost categories.
                m_validationChecks.Add(new InvalidCategoryCheck(m_validationDataAccessor, parent, auditLog));
            }
            m_validationChecks.Add(new CategoryUnitDescriptionCheck(m_validationDataAccessor, parent, auditLog));

            // The constructor reloads the user-scoped settings so that values saved earlier are
            // current. Dispose saves them back.
            Properties.Settings.Default.Reload();
            m_validationMode = ValidationMode.Fix;

            // need to run through all the items once for a given estimate before we know if there are
            // any fixable problems
            m_hasShownFixableDlg = false;
            // need to run through all the items once for a given estimate before we know if there are
            // any non-fixable problems
            m_hasShownNonFixableDlg = false;

            m_shouldStopProcess = false;
        }
        #endregion

        #region Implementation

        /// <summary>
        /// Call this between estimates. It clears each check's correction map, so corrections from
        /// one estimate are not reused for the next. It also restores Fix mode and re-arms both
        /// one-time prompts and the stop flag.
        /// </summary>
        public void Reset()
        {
            foreach (BaseValidationCheck check in m_validationChecks)
            {
                check.Reset();
            }
            m_validationMode = ValidationMode.Fix;
            m_hasShownFixableDlg = false;
            m_hasShownNonFixableDlg = false;
            m_shouldStopProcess = false;
        }

        /// <summary>
        /// A failing check does not skip the ones after it. For example, if the second of five
        /// checks fails, checks three to five still run and the result is false. didChange reflects
        /// any write-back a check made through ForceDidChange.
        /// </summary>
        [CLSCompliant(false)]
        public bool Validate(PEDataObj.IPEEstItem estItem, int wbsIndex, string jcExtra, out bool didChange)
        {
            didChange = false;
            ItemValidationInfo info = new ItemValidationInfo(estItem, jcExtra, wbsIndex);
            bool result = true;

            string itemInfo = String.Format(CultureInfo.CurrentCulture, "[Phase='{0}', Item='{1}']", estItem.PhaseCode, estItem.Code);
            m_validationAuditLog.AddAuditEntry("Validate() Item method preparing to execute. " + itemInfo);

            foreach (BaseValidationCheck check in m_validationChecks)
            {
                // The stop flag can be raised partway through the loop by a prompt inside a check,
                // and the remaining checks are then skipped. If the flag is already set when the
                // call starts, no check runs and the method returns true with didChange false.
                if (ShouldStopProcess)
                    break;

                if (check.Validate(info) == false)
                {
                    m_validationAuditLog.AddAuditEntry(String.Format(CultureInfo.CurrentCulture, "Validate() Item step '{0}' failed {1}", check.Name, itemInfo));
                    result = false;
                }
            }

            if(result)
            {
                m_validationAuditLog.AddAuditEntry("Validate() Item method successful " + itemInfo);
            }
            else
            {
                m_validationAuditLog.AddAuditEntry("Validate() Item method failed " + itemInfo);
            }

            didChange = info.DidChange;
            return result;
        }

        /// <summary>
        /// Addons have no extra and no WBS position, so the info carries an empty string and
        /// Constants.NoWBSIndex. Unlike the item overload, didChange is read before logging so that
        /// it appears in the audit text.
        /// </summary>
        [CLSCompliant(false)]
        public bool Validate(PEDataObj.IPEEstimateAddon addon, out bool didChange)
        {
            didChange = false;
            AddonValidationInfo info = new AddonValidationInfo(addon, string.Empty, Constants.NoWBSIndex);
            bool result = true;

            string itemInfo = String.Format(CultureInfo.CurrentCulture, "[Number='{0}', Description='{1}']", addon.Number, addon.Description);
            m_validationAuditLog.AddAuditEntry("Validate() Addon method preparing to execute. " + itemInfo);

            foreach (BaseValidationCheck check in m_validationChecks)
            {
                if (ShouldStopProcess)
                    break;

                if (check.Validate(info) == false)
                {
                    m_validationAuditLog.AddAuditEntry(String.Format(CultureInfo.CurrentCulture, "Validate() Addon step '{0}' failed {1}", check.Name, itemInfo));
                    result = false;
                }
            }

            didChange = info.DidChange;
            if (result)
            {
                m_validationAuditLog.AddAuditEntry(String.Format(CultureInfo.CurrentCulture, "Validate() Addon method successful and DidChange='{0}'.{1}", didChange, itemInfo));
            }
            else
            {
                m_validationAuditLog.AddAuditEntry(String.Format(CultureInfo.CurrentCulture, "Validate() Addon method failed and DidChange='{0}'.{1}", didChange, itemInfo));
            }

            return result;
        }

        /// <summary>
        /// Binds four read-only text columns to the ValidationErrorRow fields Phase_Item,
        /// CostCode_Category, Problem and Resolution through DataPropertyName, with pixel widths
        /// 120, 120, 220 and 220. The report options then receive fractional widths .2, .2, .3 and
        /// .3, which sum to 1.0.
        /// </summary>
        private void setupGridStyles(DataGridReporter report)
        {
            report.ViewColumns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn());
            report.ViewColumns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn());
            report.ViewColumns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn());
            report.ViewColumns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn());

            report.ViewColumns[0].DataPropertyName = "Phase_Item";
            report.ViewColumns[0].HeaderText = Resources.Strings.ColumnHeaderPhase_Item;
            report.ViewColumns[0].Name = "phaseItemDataGridViewTextBoxColumn";
            report.ViewColumns[0].ReadOnly = true;
            report.ViewColumns[0].Width = 120;

            report.ViewColumns[1].DataPropertyName = "CostCode_Category";
            report.ViewColumns[1].HeaderText = Resources.Strings.ColumnHeaderCostCode_Category;
            report.ViewColumns[1].Name = "costCodeCategoryDataGridViewTextBoxColumn";
            report.ViewColumns[1].ReadOnly = true;
            report.ViewColumns[1].Width = 120;

            report.ViewColumns[2].DataPropertyName = "Problem";
            report.ViewColumns[2].HeaderText = Resources.Strings.ColumnHeaderProblem;
            report.ViewColumns[2].Name = "problemCodeDataGridViewTextBoxColumn";
            report.ViewColumns[2].ReadOnly = true;
            report.ViewColumns[2].Width = 220;

            report.ViewColumns[3].DataPropertyName = "Resolution";
            report.ViewColumns[3].HeaderText = Resources.Strings.ColumnHeaderResolution;
            report.ViewColumns[3].Name = "resolutionCodeDataGridViewTextBoxColumn";
            report.ViewColumns[3].ReadOnly = true;
            report.ViewColumns[3].Width = 220;

            report.Options.SetupColumns(report.ViewColumns[0], report.ViewColumns[1], report.ViewColumns[2], report.ViewColumns[3]);
            
            report.Options.Columns[0].Width = .2f;
            report.Options.Columns[1].Width = .2f;
            report.Options.Columns[2].Width = .3f;
            report.Options.Columns[3].Width = .3f;

            report.Options.ForceSmallFonts();
        }

        /// <summary>
        /// Nothing is shown when no check logged a failure. Both the description and the caption
        /// format the job id, the job description and the estimate name as arguments 0, 1 and 2.
        /// </summary>
        public void ShowReport(string estimateName)
        {
            // do not want to show a report if there is no data
            if (m_validationDataAccessor.ValidationErrors.Count > 0)
            {
                string reportDescription = String.Format(CultureInfo.CurrentCulture, Resources.Strings.ReportDescription, m_validationDataAccessor.JCJobId, m_validationDataAccessor.JCJobDescription, estimateName);
                string reportCaption = String.Format(Resources.Strings.ReportCaption, m_validationDataAccessor.JCJobId, m_validationDataAccessor.JCJobDescription, estimateName);

                TableOptions options = new TableOptions();
                options.Columns.Add(new ColumnDef(Resources.Strings.ColumnHeaderPhase_Item, 0.15F));
                options.Columns.Add(new ColumnDef(Resources.Strings.ColumnHeaderCostCode_Category, 0.15F));
                options.Columns.Add(new ColumnDef(Resources.Strings.ColumnHeaderProblem, 0.35F));
                options.Columns.Add(new ColumnDef(Resources.Strings.ColumnHeaderResolution, 0.35F));
                options.TableCaption = reportCaption;

                DataGridReporter report = new DataGridReporter(m_validationDataAccessor.ValidationErrors, options);

                setupGridStyles(report);
                report.Show(Resources.Strings.ReportName, reportDescription);
            }
        }

        /// <summary>
        /// Checks call this when they find a problem. In Fix mode, the first fixable problem asks
        /// Yes or No, and No switches the run to ReportOnly. The first non-fixable problem asks as
        /// well: Yes sets the stop flag and No switches to ReportOnly. Each prompt appears at most
        /// once until Reset. Once the mode is ReportOnly or the stop flag is set, no further prompt
        /// appears, so after a No on the fixable prompt the non-fixable prompt never shows.
        /// </summary>
        public static void ShowValidationErrorDlg(bool canBeFixed)
        {
            // report only mode, don't show the dialog
            if (ShouldStopProcess)
                return;

            if (CurrentValidationMode == ValidationMode.Fix)
            {
                // fixable error
                if (canBeFixed && (m_hasShownFixableDlg == false))
                {
                    DialogResult dlgResult = MessageBox.Show(Resources.Strings.FixableErrorMessage, Resources.Strings.FixableErrorCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    // user says 'no' they don't want to fix, then display a report showing all the problems and not put the data
                    // in their system.
                    if (dlgResult == DialogResult.No)
                    {
                        m_validationMode = ValidationMode.ReportOnly;
                    }

                    // need to run through all the items once for a given estimate before we know if there are
                    // any fixable problems
                    m_hasShownFixableDlg = true;
                }
                // not a fixable error
                else if ((canBeFixed == false) && (m_hasShownNonFixableDlg == false))
                {
                    DialogResult dlgResult = MessageBox.Show(Resources.Strings.NonFixableErrorMessage, Resources.Strings.NonFixableErrorCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    
                    // user says 'yes' they want to stop, stop import and show problems
                    if (dlgResult == DialogResult.Yes)
                    {
                        m_shouldStopProcess = true;
                    }
                    // user says 'no' they don't want to stop, don't put the data in and display the problems report
                    else
                    {
                        m_validationMode = ValidationMode.ReportOnly;                        
                    }

                    // need to run through all the items once for a given estimate before we know if there are
                    // any non-fixable problems
                    m_hasShownNonFixableDlg = true;
                }
            }
        }


        /// <summary>
        /// Yes switches to ReportOnly but leaves the stop flag unset, so validation keeps running
        /// and collecting errors for the report. The return value tells the caller which button was
        /// chosen.
        /// </summary>
        public static bool ConfirmCancelValidationMessage()
        {
            DialogResult dlgResult = MessageBox.Show(Resources.Strings.CancelValidationMsg, Resources.Strings.CancelValidationCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            // user wants to cancel, so switch to report only mode
            if (dlgResult == DialogResult.Yes)
            {
                m_validationMode = ValidationMode.ReportOnly;
                return true;
            }

            return false;
        }


        /// <summary>
        /// Checks read this to decide whether to offer a fix dialog. ExtraLengthCheck, for example,
        /// shows FixExtra only in Fix mode.
        /// </summary>
        internal static ValidationMode CurrentValidationMode
        {
            get
            {
                return PJEstimateValidator.m_validationMode;
            }
        }

        /// <summary>
        /// This is static and settable from anywhere in the assembly. Both Validate loops stop
        /// running checks as soon as it is true.
        /// </summary>
        internal static bool ShouldStopProcess
        {
            get
            {
                return PJEstimateValidator.m_shouldStopProcess;
            }
            set
            {
                PJEstimateValidator.m_shouldStopProcess = value;
            }
        }

        #endregion

        #region IDisposable  members

        /// <summary>
        /// Dispose only saves the user settings reloaded in the constructor and releases nothing
        /// else.
        /// </summary>
        public void Dispose()
        {
            Properties.Settings.Default.Save();
        }
        #endregion


        #region private members
        private ValidationDataAccessor m_validationDataAccessor = null;
        private List<BaseValidationCheck> m_validationChecks = new List<BaseValidationCheck>();
        /// <summary>
        /// These fields are static, so a single mode and a single set of flags apply to every
        /// validator and check in the process.
        /// </summary>
        private static ValidationMode m_validationMode = ValidationMode.Fix;
        private static bool m_hasShownFixableDlg = false;
        private static bool m_hasShownNonFixableDlg = false;
        private static bool m_shouldStopProcess = false;
        #endregion

        private EstimatingPJAuditLog m_validationAuditLog = null;
    }
}

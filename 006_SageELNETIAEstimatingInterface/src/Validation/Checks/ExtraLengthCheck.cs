/*
 * Enforces a ten-character limit on the job cost extra for item validations. Addons always pass. A
 * value that is too long is replaced in one of three ways: by an earlier correction stored in
 * ValidationMap, by truncation when AutoTruncate is set, or through the FixExtra dialog. A new
 * correction is recorded in the map, written back to the estimate through PEComWrapper.SetExtra,
 * and flagged with ForceDidChange. Afterwards, any non-empty extra that is missing from the
 * accessor's extras table is added to that table with a default description.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

using Sage.ELNETIA.EstimatingInterface.Data;
using static Sage.ELNETIA.EstimatingInterface.Data.ValidationDS;

namespace Sage.ELNETIA.EstimatingInterface.Validation.Checks
{
    internal class ExtraLengthCheck : BaseValidationCheck
    {
        /// <summary>
        /// This is the maximum allowed length. A 12-character "ABCDEFGHIJKL" is too long and
        /// becomes "ABCDEFGHIJ" when truncated.
        /// </summary>
        private const int m_maxLength = 10;
        public ExtraLengthCheck(ValidationDataAccessor entities, Form parent, EstimatingPJAuditLog auditLog)
            : base(entities, parent, auditLog)
        {
        }

        public override string Name
        {
            get { return Resources.Strings.ReportDescription; }
        }

        public bool AutoTruncate 
        {
            get { return m_autoTruncate; }
            set { m_autoTruncate = value; }
        }

        protected override bool DoValidate(BaseValidationInfo info)
        {
            // Only item validations carry an extra and a WBS index to write back to, so every
            // other info passes straight through.
            if (info is ItemValidationInfo)
                return validateExtra(info);
            
            // validation successful!
            return true;
        }

        private bool validateExtra(BaseValidationInfo info)
        {
            string origExtra = info.JCExtra;
            AuditLog.AddAuditEntry(String.Format(CultureInfo.CurrentCulture, "ExtraLengthCheck::validateExtra testing Extra='{0}'", info.JCExtra));
            if ((string.IsNullOrEmpty(info.JCExtra) == false) && (info.JCExtra.Length > m_maxLength))
            {
                // When an earlier item had the same over-long value, its correction is reused
                // without asking the user again.
                if(ValidationMap.ContainsKey(info.JCExtra))
                {
                    info.JCExtra = ValidationMap[info.JCExtra];
                    AuditLog.AddAuditEntry(String.Format(CultureInfo.CurrentCulture, "ExtraLengthCheck::validateExtra found value in map = '{0}'", info.JCExtra));
                }
                else
                {
                    if(AutoTruncate)
                    {
                        info.JCExtra = info.JCExtra.Substring(0, m_maxLength);
                    }
                    else if(!interactUser(info))
                    {
                        return false;
                    }

                    AuditLog.AddAuditEntry(String.Format(CultureInfo.CurrentCulture, "ExtraLengthCheck::validateExtra corrected value [Original='{0}', New='{1}'", origExtra, info.JCExtra));

                    // The key is origExtra because info.JCExtra has already been replaced with the
                    // corrected value.
                    ValidationMap.Add(origExtra, info.JCExtra);
                }

                // correct the extra with the new value
                Sage.ELNETIA.EstimatingInterface.PEComWrapper.SetExtra(info.WBSIndex, (info as ItemValidationInfo).Item, info.JCExtra);
                // ForceDidChange is what makes the validator report didChange as true for this
                // item.
                info.ForceDidChange(true);
            }

            // if the extra doesn't exists, add it
            if ((string.IsNullOrEmpty(info.JCExtra) == false) && (DataAccessor.ExtraExists(info.JCExtra) == false))
            {
                AuditLog.AddAuditEntry(String.Format(CultureInfo.CurrentCulture, "ExtraLengthCheck::validateExtra Extra value '{0}' does not exist in table. Going to add it.", info.JCExtra));
                // A row is added for the job so that the extra, whether original or corrected,
                // exists when the data is used.
                DataAccessor.JCExtrasTable.AddJCM_MASTER_EXTRARow(DataAccessor.JCJobId, info.JCExtra, Resources.Strings.NewExtraDescription, 1);
            }

            return true;
        }

        /// <summary>
        /// First raises the fixable-error prompt, which appears only once per run and can switch
        /// the run to report-only. The FixExtra dialog is shown only while the mode is still Fix.
        /// If the mode is report-only or the dialog is cancelled, a failure row naming the too-long
        /// value is logged and false is returned.
        /// </summary>
        private bool interactUser(BaseValidationInfo info)
        {
            PJEstimateValidator.ShowValidationErrorDlg(true);

            if(PJEstimateValidator.CurrentValidationMode == ValidationMode.Fix)
            {
                // display dialog so the user can fix the extra
                FixExtra dlg = new FixExtra(info.JCExtra);
                if(dlg.ShowDialog(Parent) == DialogResult.OK)
                {
                    info.JCExtra = dlg.Extra;
                    return true;
                }
            }
            LogFailure(info, "", "", String.Format(CultureInfo.CurrentCulture, Resources.Strings.ExtraLengthCheckProblem, info.JCExtra), Resources.Strings.ExtraLengthCheckResolution);
            return false;
        }

        
        /// <summary>
        /// When this is true, values are truncated silently and no prompt is shown. The default is
        /// false.
        /// </summary>
        private bool m_autoTruncate = false;
    }
}

/*
 * Serves as the common base for a single validation step. Every check shares a data accessor, a
 * parent form for dialogs and an audit log. Validate wraps the subclass's DoValidate so that any
 * exception becomes a message box, an audit entry and a false result. LogFailure appends a row to
 * the accessor's ValidationErrors table, which is the data behind the problems report.
 * ValidationMap holds a cache of original-to-corrected values for each check, and Reset clears it
 * before calling the DoReset hook.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;

using Sage.ELNETIA.EstimatingInterface.Data;
using static Sage.ELNETIA.EstimatingInterface.Data.ValidationDS;

using PEDataObj = Interop.PEDataObj;

namespace Sage.ELNETIA.EstimatingInterface.Validation.Checks
{
    internal abstract class BaseValidationCheck
    {
        /// <summary>
        /// This text appears in the validator's audit entry whenever this check fails.
        /// </summary>
        abstract public string Name { get; }

        /// <summary>
        /// Subclasses return false when the item fails. They may throw, because Validate catches
        /// the exception.
        /// </summary>
        protected abstract bool DoValidate(BaseValidationInfo info);

        public EstimatingPJAuditLog AuditLog { get{ return m_auditLog;} }

        public Form Parent { get { return m_parent; } }

        protected Dictionary<string, string> ValidationMap { get { return m_validationMap; } }
        /// <summary>
        /// Entries are keyed by the original value, so one correction is reused for every later
        /// item with that value until Reset.
        /// </summary>
        protected Dictionary<string, string> m_validationMap = new Dictionary<string, string>();

        public void Reset()
        {
            m_validationMap.Clear();
            DoReset();
        }

        protected internal ValidationDataAccessor DataAccessor
        {
            get { return m_validationDataAccessor; }
        }

        public BaseValidationCheck(ValidationDataAccessor dataAccessor, Form parent, EstimatingPJAuditLog auditLog)
        {
            m_validationDataAccessor = dataAccessor;
            m_parent = parent;
            m_auditLog = auditLog;
        }

        
        /// <summary>
        /// Exceptions become false rather than propagating, so the validator's loop continues on to
        /// the remaining checks.
        /// </summary>
        public bool Validate(BaseValidationInfo info)
        {
            try
            {
                return DoValidate(info);
            }
            catch(Exception ex)
            {
                string errMsg = Resources.Strings.ErrorUnableToValidate + ":  " + ex.Message;
                MessageBox.Show(Parent, errMsg, Resources.Strings.ImportMessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);

                string errTxt = String.Format(CultureInfo.CurrentCulture, "*** Exception thrown within DoValidate [Msg='{0}']", ex.Message);
                AuditLog.AddAuditEntry(errTxt);

                return false;
            }
        }

        /// <summary>
        /// Phase_Item and CostCode_Category default to the not-applicable text. jcCategory and
        /// jcPhase act only as a switch, and the text itself comes from info. For example, phase
        /// "01-100" with an empty category gives "01-100 [&lt;not-applicable text&gt;]".
        /// </summary>
        public ValidationErrorRow LogFailure(BaseValidationInfo info, string jcCategory, string jcPhase, string problem, string resolution)
        {
                ValidationErrorRow row = DataAccessor.ValidationErrors.NewValidationErrorRow();

                //  set this up first
                row.Phase_Item = Resources.Strings.NotApplicable;
                row.CostCode_Category = Resources.Strings.NotApplicable;
                row.Problem = problem;
                row.Resolution = resolution;

                // extra is used only in the audit entry below and is never stored on the row.
                string extra = Resources.Strings.NotApplicable;
                if (string.IsNullOrEmpty(info.JCExtra) == false)
                {
                   extra = info.JCExtra;
                }

                if ((String.IsNullOrEmpty(jcCategory) == false) || (String.IsNullOrEmpty(jcPhase) == false))
                {
                    row.CostCode_Category = String.Format(CultureInfo.CurrentCulture, "{0} [{1}]", info.JobCostPhase, info.JobCostCategory.Length > 0 ? info.JobCostCategory : Resources.Strings.NotApplicable);

                    if (info is ItemValidationInfo)
                    {
                        ItemValidationInfo item = info as ItemValidationInfo;
                        // Only item validations fill Phase_Item, as trimmed phase code and item
                        // code separated by a space. Addons keep the not-applicable text.
                        row.Phase_Item = String.Format(CultureInfo.CurrentCulture, "{0} {1}", item.Item.PhaseCode.Trim(), item.Item.Code.Trim());
                    }
                }

                AuditLog.AddAuditEntry(String.Format(CultureInfo.CurrentCulture, "LogFailure called with args: '{0}', '{1}', '{2}', '{3}', '{4}'", extra, row.Phase_Item, row.CostCode_Category, row.Problem, row.Resolution));

                DataAccessor.ValidationErrors.AddValidationErrorRow(row);

                // The row has already been added to the table when it is returned.
                return row;
        }

        /// <summary>
        /// This is an empty hook that subclasses override to clear state of their own, in addition
        /// to the map.
        /// </summary>
        protected virtual void DoReset()
        {
        }

        private ValidationDataAccessor m_validationDataAccessor = null;

        protected Form m_parent = null;
        protected EstimatingPJAuditLog m_auditLog = null;
    }
}

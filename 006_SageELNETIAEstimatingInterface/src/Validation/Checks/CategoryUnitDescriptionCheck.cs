/*
 * Checks, for each category of an estimate item, that the unit sent to job cost matches the unit
 * description stored for the job cost category. DoValidate picks each category's unit and
 * quantity, from either the category's order values or the item's takeoff values, and passes only
 * non-zero quantities to validateUnit. validateUnit looks up the stored unit through the data
 * accessor, logs any mismatch and shows the validation error dialog.
 */
namespace Sage.ELNETIA.EstimatingInterface.Validation.Checks
{
    using Interop.PEDataObj;
    using Sage.ELNETIA.EstimatingInterface.Resources;
    using Sage.ELNETIA.EstimatingInterface.Validation;
    using System;
    using System.Globalization;
    using System.Windows.Forms;

    /// <summary>
    /// Every step is written to the audit log, so a trace shows which branch each category took.
    /// </summary>
    internal class CategoryUnitDescriptionCheck : BaseValidationCheck
    {
        public CategoryUnitDescriptionCheck(Sage.ELNETIA.EstimatingInterface.Data.ValidationDataAccessor entities, Form parent, EstimatingPJAuditLog auditLog) : base(entities, parent, auditLog)
        {
        }

        /// <summary>
        /// Returns true for any info that is not an ItemValidationInfo. A mismatch does not end the
        /// loop, so every category is checked and the result is false if any of them fails.
        /// </summary>
        protected override bool DoValidate(BaseValidationInfo info)
        {
            string str = "";
            bool flag = true;
            if (info is ItemValidationInfo)
            {
                ItemValidationInfo info2 = info as ItemValidationInfo;
                double qty = 0.0;
                // Categories is indexed from 1 here, so loop position i reads Categories[i + 1];
                // for example, i = 0 reads the first category.
                for (int i = 0; i < info2.Item.Categories.Count; i++)
                {
                    // A stop request ends the loop at once and makes the result false, even if no
                    // unit failed.
                    if (PJEstimateValidator.ShouldStopProcess)
                    {
                        flag = false;
                        break;
                    }
                    // JobCostIndex is set (from 1) before validateUnit reads the job cost fields
                    // from info.
                    info.JobCostIndex = i + 1;
                    IPEEstCategory category = info2.Item.Categories[i + 1] as IPEEstCategory;
                    base.AuditLog.AddAuditEntry(string.Format(CultureInfo.CurrentCulture, "CategoryUnitDescriptionCheck::DoValidate checking category '{0}'", new object[] { category.Type.ToString() }));
                    // If QtyToJobCost matches none of the three branches, qty stays 0, so the unit
                    // left from an earlier category is never checked.
                    qty = 0.0;
                    if (category.QtyToJobCost == eQTY_TO_JOBCOST.JC_ORDER_QTY)
                    {
                        base.AuditLog.AddAuditEntry(Sage.ELNETIA.EstimatingInterface.Resources.Strings.AuditItemOrderQty);
                        str = category.OrderUnit;
                        qty = category.OrderQuantity;
                    }
                    else if (category.QtyToJobCost == eQTY_TO_JOBCOST.JC_TAKEOFF_QTY)
                    {
                        base.AuditLog.AddAuditEntry(Sage.ELNETIA.EstimatingInterface.Resources.Strings.AuditItemTakeoffQty);
                        str = info2.Item.TakeoffUnit;
                        qty = info2.Item.TakeoffQuantity;
                    }
                    else if (category.QtyToJobCost == eQTY_TO_JOBCOST.JC_NO_QTY)
                    {
                        qty = 0.0;
                        base.AuditLog.AddAuditEntry(Sage.ELNETIA.EstimatingInterface.Resources.Strings.AuditItemNoQty);
                        continue;
                    }
                    // A zero quantity sends nothing to job cost, so its unit is not compared.
                    if (qty != 0.0)
                    {
                        if (!this.validateUnit(info, str))
                        {
                            flag = false;
                        }
                    }
                    else
                    {
                        base.AuditLog.AddAuditEntry("CategoryUnitDescriptionCheck::DoValidate - No quantity");
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Returns true when no unit is stored for the category, or when the stored unit matches
        /// ignoring case; for example, stored "EA" matches item "ea".
        /// </summary>
        private bool validateUnit(BaseValidationInfo info, string unit)
        {
            base.AuditLog.AddAuditEntry(string.Format(CultureInfo.CurrentCulture, "CategoryUnitDescriptionCheck::validateUnit testing unit='{0}'", new object[] { unit }));
            string str = base.DataAccessor.FindCategoryUnitDescription(info.JCExtra, info.JobCostPhase, info.JobCostCategory);
            if (!string.IsNullOrEmpty(str))
            {
                if (string.Compare(str, unit, true, CultureInfo.CurrentCulture) == 0)
                {
                    base.AuditLog.AddAuditEntry("CategoryUnitDescriptionCheck::validateUnit found the unit in the job table and it matched the item's.");
                    return true;
                }
                base.AuditLog.AddAuditEntry("CategoryUnitDescriptionCheck::validateUnit found the unit in the job table but it did not match the item's.");
                string detail = string.Format(CultureInfo.CurrentCulture, Strings.CategoryUnitDescriptionCheckProblem, new object[] { unit, str });
                this.LogFailure(info, info.JobCostCategory, info.JobCostPhase, detail, Strings.CategoryUnitDescriptionCheckResolution);
            }
            else
            {
                base.AuditLog.AddAuditEntry("CategoryUnitDescriptionCheck::validateUnit found no unit in the job table and so it is a match.");
                return true;
            }
            // Reached only on a mismatch, after the failure has been logged.
            PJEstimateValidator.ShowValidationErrorDlg(false);
            return false;
        }

        /// <summary>
        /// The check's display name comes from the localized resource strings.
        /// </summary>
        public override string Name
        {
            get
            {
                return Strings.CategoryUnitDescriptionCheckName;
            }
        }
    }
}

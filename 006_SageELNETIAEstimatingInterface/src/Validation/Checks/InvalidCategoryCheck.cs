using System.Globalization;
using System.Windows.Forms;
using Sage.ELNETIA.EstimatingInterface.Data;
using Sage.ELNETIA.EstimatingInterface.Resources;
using ValidationDS = Sage.ELNETIA.EstimatingInterface.Data.ValidationDS;

namespace Sage.ELNETIA.EstimatingInterface.Validation.Checks
{
	/// <summary>
	/// Checks that the categories of the job-cost entries exist for the job, extra and cost
	/// code; copies missing ones from the standard categories, else asks the user.
	/// </summary>
	class InvalidCategoryCheck : BaseValidationCheck
	{
		public InvalidCategoryCheck(
            ValidationDataAccessor entities,
            Form parent,
            EstimatingPJAuditLog auditLog)
			: base(entities, parent, auditLog)
		{
		}
		#region BaseValidationCheck overrides

		public override string Name
		{
            get { return Strings.InvalidCategoryCheckName; }
		}

		protected override bool DoValidate(BaseValidationInfo info)
		{
			bool passed = true;
			for (int index = 0; index < info.JobCostIndexCount; index++)
			{
                if (PJEstimateValidator.ShouldStopProcess)
                {
                    passed = false;
                    break;
                }

                info.JobCostIndex = index + 1;
                if (!validateCategory(info) && !interactUser(info))
				{
					passed = false;
				}
			}

			return passed;
		}

		#endregion

		/// <summary>
		/// Adds the standard category cat to the job's categories for extra and cost code, with
		/// CSTATUS 1 and the cost account of the job's group. Returns the job's row, or null when
		/// cat is not a standard category.
		/// </summary>
		public static ValidationDS.JCM_MASTER_CATEGORYRow AddCategoryToJob(BaseValidationCheck check, string extra, string cat, string code)
		{
			ValidationDataAccessor data = check.DataAccessor;
			ValidationDS.JCM_MASTER_CATEGORYRow jobCategory = data.FindCategory(extra, code, cat);
			if (jobCategory != null)
			{
				return jobCategory;
			}

			ValidationDS.JCM_MASTER_STANDARD_CATEGORYRow stdCategory = data.FindStdCategory(cat);
			if (stdCategory == null)
			{
				return null;
			}

			jobCategory = data.JCCatTable.NewJCM_MASTER_CATEGORYRow();
			jobCategory.CJOB = data.JCJobId;
			jobCategory.CEXTRA = extra;
			jobCategory.CPHASE = code;
			jobCategory.CAT = cat;
			jobCategory.CDESC = stdCategory.SCDESC;
			jobCategory.CCTYPE = stdCategory.SCCTYPE;
			jobCategory.CUDESC = stdCategory.SCUDESC;
			jobCategory.CTAXEX = stdCategory.SCTAXEX;
			jobCategory.CSTATUS = 1;

			switch (data.JCCostAccount)
			{
				case CostAccount.GroupA:
					jobCategory.CCSTACC = stdCategory.SCCACCA;
					break;

				case CostAccount.GroupB:
					jobCategory.CCSTACC = stdCategory.SCCACCB;
					break;

				case CostAccount.GroupC:
					jobCategory.CCSTACC = stdCategory.SCCACCC;
					break;
			}

			data.JCCatTable.AddJCM_MASTER_CATEGORYRow(jobCategory);
			check.AuditLog.AddAuditEntry(string.Format(CultureInfo.CurrentCulture, "InvalidCategoryCheck::AddCategoryToJob added category '{0}' to cost code '{1}', extra '{2}'", cat, code, extra));
			return jobCategory;
		}

		/// <summary>
		/// True when the entry has no cost code or category, no amount and no quantity, or its
		/// (mapped) category exists for the job or has just been copied from the standard list.
		/// </summary>
		private bool validateCategory(BaseValidationInfo info)
		{
			if (string.IsNullOrEmpty(info.JobCostPhase) || string.IsNullOrEmpty(info.JobCostCategory))
			{
				return true;
			}

            if (info.CategoryAmount == 0 && info.CategoryQuantity == 0)
			{
				AuditLog.AddAuditEntry("InvalidCategoryCheck::validateCategory no amount defined");
				return true;
			}

			// A mapped category is replaced and then checked for this cost code like any other.
			if (ValidationMap.ContainsKey(info.JobCostCategory))
			{
				info.JobCostCategory = ValidationMap[info.JobCostCategory];
			}

			if (DataAccessor.CategoryExists(info.JCExtra, info.JobCostPhase, info.JobCostCategory))
			{
				return true;
			}

			return AddCategoryToJob(this, info.JCExtra, info.JobCostCategory, info.JobCostPhase) != null;
		}

		private bool interactUser(BaseValidationInfo info)
		{
            PJEstimateValidator.ShowValidationErrorDlg(true);

            string category = info.JobCostCategory;
			if (PJEstimateValidator.CurrentValidationMode == ValidationMode.Fix)
			{
                FixCostCodeCategory dlg;
                bool cancelled = false;

                do
                {
                    dlg = new FixCostCodeCategory(DialogType.Category, DataAccessor, info.JobCostCategory, info);

                    if (dlg.ShowDialog(Parent) != DialogResult.OK)
                    {
                        cancelled = true;
                        break;
                    }
                    info.JobCostCategory = dlg.NewValue;
                }
                while (!validateCategory(info));

                if (!cancelled)
                {
                    if (dlg.ReplaceAllInstances)
                    {
                        ValidationMap[category] = dlg.NewValue;
                    }

                    return true;
                }

                AuditLog.AddAuditEntry("InvalidCategoryCheck::interactUser user cancelled out of dialog.");
			}

            info.JobCostCategory = category;
            LogFailure(
                info,
                info.JobCostCategory, info.JobCostPhase,
                string.Format(CultureInfo.CurrentCulture, Strings.InvalidCategoryCheckProblem, category, info.JobCostPhase),
                Strings.InvalidCategoryCheckResolution);
            return false;
		}
	}
}

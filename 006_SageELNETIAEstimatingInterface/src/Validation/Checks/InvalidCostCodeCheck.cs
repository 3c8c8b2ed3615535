/*
 * Checks the cost code of each job cost line in an estimate being validated. A code passes when it
 * is empty, when its line has no amount or quantity, when it is already remapped, or when the job
 * has it. When the code exists only as a standard cost code, it also passes, and a job cost code
 * is built from the standard with its categories added. Any other code is, in Fix mode, given to
 * the user in a dialog until a valid value is entered or the dialog is cancelled; otherwise it is
 * logged as a failure. info.JobCostIndex picks the line being checked, and ValidationMap carries
 * "replace all" choices on to later lines.
 */
using System.Globalization;
using System.Windows.Forms;
using Sage.ELNETIA.EstimatingInterface.Data;
using Sage.ELNETIA.EstimatingInterface.Resources;
using ValidationDS = Sage.ELNETIA.EstimatingInterface.Data.ValidationDS;

namespace Sage.ELNETIA.EstimatingInterface.Validation.Checks
{
	/// <summary>
	/// Checks that cost codes are valid, interacts
	/// with user and adds missing cost codes.
	/// </summary>
	class InvalidCostCodeCheck : BaseValidationCheck
	{
		/// <summary>
		/// Matches the SPCAT1–SPCAT12 and SPUD1–SPUD12 column pairs read when a job cost code is
		/// built from a standard one.
		/// </summary>
		const int m_maxNumJCCategories = 12;

		public InvalidCostCodeCheck(
            ValidationDataAccessor entities,
            Form parent,
            EstimatingPJAuditLog auditLog)
			: base(entities, parent, auditLog)
		{
		}
		#region BaseValidationCheck overrides

		// Name is used to identify check in summary table
		// and as ID in log file
		public override string Name
		{
            get { return Strings.InvalidCostCodeCheckName; }
		}

		/// <summary>
		/// Keeps going after a failure so that every bad line is reported, and stops early only
		/// when the validator asks the process to stop.
		/// </summary>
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
                // Short-circuit: the user is prompted only when automatic validation fails.
                if (!validateCostCode(info) && !interactUser(info))
				{
					passed = false;
				}
			}

			return passed;
		}

		#endregion


		private bool validateCostCode(BaseValidationInfo info)
		{
			string costCode = info.JobCostPhase;
			if (string.IsNullOrEmpty(costCode))
			{
				return true;
			}

            // Lines with both amount and quantity equal to zero pass whatever their code is and
            // are only recorded in the audit log.
            if (info.CategoryAmount == 0 && info.CategoryQuantity == 0)
			{
				AuditLog.AddAuditEntry("InvalidCostCodeCheck::validateCostCode no amount defined" 
                    );
				return true;
			}

			// if in map them replace pj value with map value
			if (ValidationMap.ContainsKey(costCode))
			{
				// Applies an earlier "replace all" choice, rewriting the line's code to the mapped
				// value.
				info.JobCostPhase = (string)ValidationMap[costCode];

				// passed even though need to change value in map
				return true;
			}

            // Job cost codes are looked up per extra, so the same code under another extra does
            // not count.
            if (DataAccessor.CostCodeExists(info.JCExtra, costCode))
			{
				return true;
			}

			if (DataAccessor.StdCostCodeExists(costCode))
			{
                ValidationDS.JCM_MASTER_STANDARD_COST_CODERow stdCostCode =
                    DataAccessor.FindStdCostCode(costCode);

                ValidationDS.JCM_MASTER_COST_CODERow newCostCode =
                    DataAccessor.JCCostCodeTable.NewJCM_MASTER_COST_CODERow();

				newCostCode.PJOB = DataAccessor.JCJobId;
				newCostCode.PEXTRA = info.JCExtra;
				newCostCode.PHASE = costCode;
				newCostCode.PDESC = stdCostCode.SPDESC;
				newCostCode.PGPHASE = stdCostCode.SPGPHAS; //tag used for Group Cost Codes, a string
				newCostCode.PCTYPE = stdCostCode.SPCTYPE;
				newCostCode.POVRHT = stdCostCode.SPOVRHT; 
				newCostCode.PPUDESC = stdCostCode.SPUDESC; // tag description user defined (for atype = M)
				newCostCode.PUDESC = stdCostCode.SPCUDSC; // description of user defined order
				newCostCode.PSNDBL = stdCostCode.SPSNDBL; // subcontractor billable amount
				newCostCode.PUEWSL = stdCostCode.SPUEWSL; // exclude from ewo
				newCostCode.PTAXEX = stdCostCode.SPTAXEX; // taxable expense
                newCostCode.PSTATUS = 1;

				// The cost account comes from the group set for the job; any other value leaves
				// PCSTACC unset.
				switch (DataAccessor.JCCostAccount)
				{
                    case CostAccount.GroupA:
						newCostCode.PCSTACC = stdCostCode.SPCACCA; 
						break;

                    case CostAccount.GroupB:
						newCostCode.PCSTACC = stdCostCode.SPCACCB; 
						break;

                    case CostAccount.GroupC:
						newCostCode.PCSTACC = stdCostCode.SPCACCC; 
						break;
				}

				string categoryColName;
				string categoryUDColName;
				string category;
				string categoryUDValue;

                // maximum number of categories that can be in a standard cost
                // code is defined by m_maxNumJCCategories  The Standard cost code
                // table holds SPCAT1 to  SPCATm_maxNumJCCategories
				for (int i = 0; i < m_maxNumJCCategories; i++)
				{
					categoryColName = string.Format("SPCAT{0}", i + 1);
					categoryUDColName = string.Format("SPUD{0}", i + 1);

					// The "as string" cast yields null for an empty or non-string column, so that
					// slot is skipped.
					category = stdCostCode[categoryColName] as string;
					if (!string.IsNullOrEmpty(category))
					{
						categoryUDValue = stdCostCode[categoryUDColName] as string;

                        // A category is added only when it exists as a standard category and is
                        // not yet on this job, extra and code, which stops duplicates.
                        if (DataAccessor.StdCategoryExists(category) &&
                            !DataAccessor.CategoryExists(info.JCExtra, costCode, category))
						{
                            ValidationDS.JCM_MASTER_CATEGORYRow jobCategory =
                                InvalidCategoryCheck.AddCategoryToJob(
                                    this,
                                    info.JCExtra,
                                    category,
                                    costCode);

							// The user-defined description is set only when a category row came
							// back and the standard gives a value.
							if (jobCategory != null && !string.IsNullOrEmpty(categoryUDValue))
							{
								jobCategory.CUDESC = categoryUDValue;
							}
						}
					}
				}

				// The new cost code row is added only after its categories are in place.
				DataAccessor.JCCostCodeTable.AddJCM_MASTER_COST_CODERow(newCostCode);
				return true;
			}
			// The code is not mapped, not in the job and not a standard code, so it is invalid.
			return false;
		}

		private bool interactUser(BaseValidationInfo info)
		{
            PJEstimateValidator.ShowValidationErrorDlg(true);

            // The original code is kept as the map key and for restoring the line when the dialog
            // is cancelled or not used.
            string costCode = info.JobCostPhase;
			if (PJEstimateValidator.CurrentValidationMode == ValidationMode.Fix)
			{
                FixCostCodeCategory dlg;
                bool cancelled = false;

                do
                {
                    // A new dialog is built on each pass, and each entered value goes back through
                    // validateCostCode, which may itself apply a mapping or create the code from a
                    // standard.
                    dlg = new FixCostCodeCategory(DialogType.CostCode, DataAccessor, info.JobCostPhase, info);

                    if (dlg.ShowDialog(Parent) != DialogResult.OK)
                    {
                        cancelled = true;
                        break;
                    }
                    info.JobCostPhase = dlg.NewValue;
                }
                while (!validateCostCode(info));

                if (!cancelled)
                {
                    // Mapping the original code means later lines with that code pass through the
                    // map branch without a prompt.
                    if (dlg.ReplaceAllInstances)
                    {
                        ValidationMap.Add(costCode, dlg.NewValue);
                    }

                    return true;
                }

                AuditLog.AddAuditEntry(string.Format(CultureInfo.CurrentCulture, "InvalidCostCodeCheck::interactUser user cancelled out of dialog."));
			}

            // The original code is put back before logging, so the failure shows the code as it
            // was found.
            info.JobCostPhase = costCode;
            LogFailure(
                info,
                info.JobCostCategory, info.JobCostPhase,
                string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    Strings.InvalidCostCodeCheckProblem, costCode),
                EstimatingInterface.Resources.Strings.InvalidCostCodeCheckResolution);
            return false;
		}
	}
}

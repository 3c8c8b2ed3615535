using System;
using System.Windows.Forms;
using System.Globalization;
using Sage.Business.ELNETIA;
using Sage.ELNETIA.EstimatingInterface.Resources;

namespace Sage.ELNETIA.EstimatingInterface.Validation.Checks
{
    /// <summary>
    /// Special check to determine whether the cost code/phase is in a proper with the format specified by PJ Constr or PJ Maint.
    /// </summary>
    class InvalidCostCodeFormatCheck : BaseValidationCheck
    {
        /// <summary>
        /// One formatting service serves every phase this check validates.
        /// </summary>
        private FormattingService m_formattingService = new FormattingService();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="entities">Estimatng entities.</param>
        /// <param name="parent">Parent form that contains this control.</param>
        /// <param name="auditLog">Audit log used for logging validation problems.</param>
        public InvalidCostCodeFormatCheck( Data.ValidationDataAccessor entities,
                                    Form parent,
                                    EstimatingPJAuditLog auditLog
                                  ) :
            base( entities, parent, auditLog )
        {
        }

        /// <summary>
        /// Resource based name of this check.
        /// </summary>
        public override string Name
        {
            get { return Strings.InvalidCostCodeFormatCheckName; }
        }

        /// <summary>
        /// Entry point for checking the format of the cost code/phase code.
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        protected override bool DoValidate( BaseValidationInfo info )
        {
            bool isValid = true;

            // JobCostIndex is 1-based: with a count of 3, the phases checked are 1, 2 and 3.
            for( int i = 0 ; i < info.JobCostIndexCount ; ++i )
            {
                // The stop flag is read before each phase. Stopping makes the whole check fail
                // even if every earlier phase passed.
                if( PJEstimateValidator.ShouldStopProcess )
                {
                    isValid = false;
                    break;
                }

                info.JobCostIndex = i + 1;
                if( !validateCostCode( info ) )
                {
                    // A failed phase does not end the loop. Later phases are still checked and may
                    // prompt the user, but the overall result stays false.
                    if( !interactUser( info ) )
                    {
                        isValid = false;
                    }
                }
            }

            return isValid;
        }

        /// <summary>
        /// Validates the format of the cost code (against the existing properties in the business WS).  
        /// </summary>
        /// <param name="info">Information about the cost code to validate.</param>
        /// <returns>True if it passes format validation, false otherwise.</returns>
        private bool validateCostCode( BaseValidationInfo info )
        {
            if( !string.IsNullOrEmpty( info.JobCostPhase ) )
            {
                // A phase is format-checked only when its amount or quantity is nonzero. With both
                // at zero it passes.
                bool hasCostAmount = info.CategoryAmount != 0d || info.CategoryQuantity != 0d;
                if( hasCostAmount )
                {
                    // if in map then replace pj value with map value
                    if( ValidationMap.ContainsKey( info.JobCostPhase ) )
                    {
                        info.JobCostPhase = ValidationMap[info.JobCostPhase];
                        return true;
                    }
                    try
                    {
                        // The code is valid only if formatting leaves it unchanged, compared
                        // case-sensitively in the current culture.
                        string newValue = m_formattingService.FormatText( 18, 0, info.JobCostPhase );
                        return 0 == String.Compare( newValue, info.JobCostPhase, false, CultureInfo.CurrentCulture );
                    }
                    catch
                    {
                        // Any exception from formatting counts as a bad format, so the user is
                        // prompted.
                        return false;
                    }
                }
                else
                {
                    // no cost data is attached to the phase so its format is not checked
                    return true;
                }
            }
            else
            {
                // A null or empty phase always passes.
                return true;
            }
        }

        /// <summary>
        /// Helper function to do user interaction if the format is invalid (and we can fix the format).
        /// </summary>
        /// <param name="info">Validation information for the given phase/cost code</param>
        /// <returns>True if it should proceed, false otherwise.</returns>
        private bool interactUser( BaseValidationInfo info )
        {
            // The error dialog is shown modally in every mode, before the fix mode is checked.
            PJEstimateValidator.ShowValidationErrorDlg( true ); // MODAL
            if (PJEstimateValidator.CurrentValidationMode == ValidationMode.Fix)
            {
                // The user can choose to select something from the list (but that isn't required).
                // Regardless we should log the fact that we asked the user that we should fix the format.
                AuditLog.AddAuditEntry(string.Format(CultureInfo.CurrentCulture, "InvalidCostCodeFormatCheck::interactUser user is asked to fix the format."));


                // We do a Do ... while statement so that the user may pick something that's not in the filter
                // above.  In which case we must again see whether the value that's selected valid.
                string oldPhase;
                FixCostCodeCategory costCodeCategory;
                bool cancelled = false;
                string originalPhase = info.JobCostPhase;
                do
                {
                    // This is re-read on each pass, so after a rejected entry it holds that entry,
                    // not the code first shown. The code first shown becomes the map key below.
                    oldPhase = info.JobCostPhase;
                    
                    costCodeCategory = new FixCostCodeCategory( DialogType.CostCode, 
                                                             DataAccessor,
                                                             oldPhase,
                                                             info );
                    // On cancel the loop ends and JobCostPhase keeps its last value.
                    DialogResult result = costCodeCategory.ShowDialog(Parent);
                    if (result != DialogResult.OK)
                    {
                        cancelled = true;
                        break;
                    }
                    // The phase is overwritten before it is revalidated. An empty entry passes
                    // validateCostCode and so ends the loop.
                    info.JobCostPhase = costCodeCategory.NewValue;
                } while( !validateCostCode( info ) );                
                
                if( !cancelled )
                {
                    AuditLog.AddAuditEntry(string.Format(CultureInfo.CurrentCulture, "InvalidCostCodeFormatCheck::interactUser user fixed the format problem."));

                    // should update the map so that later costcodes can be fixed...
                    if( costCodeCategory.ReplaceAllInstances )
                    {
                        // Only with apply-all checked is the replacement recorded for later
                        // instances of the same code.
                        ValidationMap.Add( originalPhase, costCodeCategory.NewValue );
                    }                
                    return true;
                }

                // Cancelling falls through to the same failure logging as when fix mode is off.
                AuditLog.AddAuditEntry(string.Format(CultureInfo.CurrentCulture, "InvalidCostCodeFormatCheck::interactUser user cancelled out of dialog."));
            }
            
            // not fixing but this is the failure condition
            LogFailure( info, info.JobCostCategory, info.JobCostPhase, string.Format(CultureInfo.CurrentCulture, Strings.InvalidCostCodeFormatCheckProblem, info.JobCostPhase), Strings.InvalidCostCodeFormatCheckResolution );
            // Both the cancel path and the non-fix path return false here, after logging the
            // current phase.
            return false;
        }
    }
}

/*
 * Defines an entity rules agent that keeps several column names as string constants and replaces
 * activation with an empty step.
 */
using Sage.Business.AOF;
using Sage.AOF;
using Sage.Business.Security;

#pragma warning disable 1591

namespace Sage.Windows.Forms.ActivitySecurity.STO
{
    /// <summary>
    /// Agent for AddUsers page on the Activity Security form.
    /// </summary>
    public class AddUsersAgent : EntityRulesAgent
    {
        #region constants

        // column names in AddUsersDMC
        private const string IN_USE_COLUMN = "In Use";
        private const string USERS_COLUMN = "Users";
        private const string ACTIVITY_IDENTIFIER_COLUMN = "ActivityIdentifier";
        private const string USER_IDENTIFIER_COLUMN = "UserIdentifier";
        private const string CATEGORY_ID_COLUMN = "SecurityActivityCategoryId";

        #endregion constants

        #region protected methods

        /// <summary>
        /// The empty override never calls base.OnActivate, so activating this agent runs none of
        /// the base class's activation code.
        /// </summary>
        protected override void OnActivate()
        {
        }

        #endregion protected methods
    }
}

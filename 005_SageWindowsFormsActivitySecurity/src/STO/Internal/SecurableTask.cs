using System;
using Sage.Logging;
using Sage.Business.AOF;
using Sage.Business.Security;
using Sage.LS1.QueryBuilder;

namespace Sage.Windows.Forms.ActivitySecurity.STO.Internal
{
    /// <summary>
    /// This class contains all the information required to assign security to tasks.
    /// </summary>
    class SecurableTask
    {
        #region Static Methods
        /// <summary>
        /// Gets the Application Administrator Role description.
        /// </summary>
        static private string _AppAdminDescription = "Application Administrator";
        /// <summary>
        /// Matches the seven ProgressUpdate events raised by the default path of SecureIt. The
        /// single-action cases raise only one.
        /// </summary>
        static private int _NumSteps = 7;
        #endregion Static Methods

        #region Private Data Members
        private IEntityService _ies;
        private RoleServices _rServices;
        private ActivityServices _saServices;
        private ActivityCategoryServices _acServices;

        private string _AppAdminRoleID;
        private string _AppAbbr;

        private string _NewTaskID;
        private string _NewActName;
        private string _NewActDisplayName;
        private string _NewActDescription;
        private string _NewActID;

        private string _AppActCatName;
        private string _NewActCatName;
        private string _NewActCatDisplayName;
        private string _NewActCatDescription;
        private Int16 _NewActCatRelativeOrdering;
        private string _ParentActivityCategoryName;
        private string _NewActCatID;
        private int _UpgradeTaskId;
        #endregion Private Data Members

        #region Public Events
        public event EventHandler<EventArgs> ProgressUpdate;
        public event EventHandler<EventArgs> FailureOccurred;
        #endregion Public Events

        #region Private Properties
        /// <summary>
        /// Gets the name of the Application Administrator role.
        /// </summary>
        static private string AppAdminDescription
        {
            get { return _AppAdminDescription; }
        }
        /// <summary>
        /// Gets or sets the id of the Application Administrator role.
        /// </summary>
        private string AppAdminRoleID
        {
            get { return _AppAdminRoleID; }
            set { _AppAdminRoleID = value; }
        }

        /// <summary>
        /// Gets the new activity's alternate activity id.
        /// </summary>
        private string NewActivityAlternateActivityId
        {
            // The application abbreviation followed by the task id. For example, "AB" and "12"
            // give "AB12".
            get { return string.Format("{0}{1}", this.ApplicationAbbreviation, this.NewTaskID); }
        }
        /// <summary>
        /// Gets or sets the new activity's id.
        /// </summary>
        private string NewActivityID
        {
            get { return _NewActID; }
            set { _NewActID = value; }
        }
        /// <summary>
        /// Gets or sets the new activity category's id.
        /// </summary>
        private string NewActivityCategoryID
        {
            get { return _NewActCatID; }
            set { _NewActCatID = value; }
        }
        #endregion Private Properties

        #region Public Properties
        /// <summary>
        /// Gets or sets the new activity category's upgradeTaskId.
        /// </summary>
        public int UpgradeTaskId
        {
            get { return _UpgradeTaskId; }
            set { _UpgradeTaskId = value; }
        }

        /// <summary>
        /// Gets or sets the task's id.
        /// </summary>
        public string NewTaskID
        {
            get { return _NewTaskID; }
            set { _NewTaskID = value; }
        }

        /// <summary>
        /// Gets or sets the application abbreviation.
        /// </summary>
        public string ApplicationAbbreviation
        {
            get { return _AppAbbr; }
            set { _AppAbbr = value; }
        }

        /// <summary>
        /// Gets or sets the new activity's name.
        /// </summary>
        public string NewActivityName
        {
            get { return _NewActName; }
            set { _NewActName = value; }
        }
        /// <summary>
        /// Gets or sets the new activity's display name.
        /// </summary>
        public string NewActivityDisplayName
        {
            get { return _NewActDisplayName; }
            set { _NewActDisplayName = value; }
        }
        /// <summary>
        /// Gets or sets the new activity's description.
        /// </summary>
        public string NewActivityDescription
        {
            get { return _NewActDescription; }
            set { _NewActDescription = value; }
        }

        /// <summary>
        /// Gets or sets the new activity category's name.
        /// </summary>
        public string NewActivityCategoryName
        {
            get { return _NewActCatName; }
            set { _NewActCatName = value; }
        }
        /// <summary>
        /// Gets or sets the application's activity category's name.
        /// </summary>
        public string ApplicationActivityCategoryName
        {
            get { return _AppActCatName; }
            set { _AppActCatName = value; }
        }
        /// <summary>
        /// Gets or sets the new activity category's display name.
        /// </summary>
        public string NewActivityCategoryDisplayName
        {
            get { return _NewActCatDisplayName; }
            set { _NewActCatDisplayName = value; }
        }
        /// <summary>
        /// Gets or sets the new activity category's description.
        /// </summary>
        public string NewActivityCategoryDescription
        {
            get { return _NewActCatDescription; }
            set { _NewActCatDescription = value; }
        }

        /// <summary>
        /// Gets or sets the relative ordering of the new activity category.
        /// </summary>
        public Int16 NewActivityCategoryRelativeOrdering
        {
            get { return _NewActCatRelativeOrdering; }
            set { _NewActCatRelativeOrdering = value; }
        }

        /// <summary>
        /// Gets or sets the parent activity category's name for the new activity category.
        /// </summary>
        public string ParentActivityCategoryName
        {
            get { return _ParentActivityCategoryName; }
            set { _ParentActivityCategoryName = value; }
        }
        /// <summary>
        /// Gets the number of steps required to secure a task.
        /// </summary>
        static public int NumberOfSteps
        {
            get { return _NumSteps; }
        }
        #endregion Public Properties

        #region Constructor
        /// <summary>
        /// Initializes an instance of the <see cref="SecurableTask"/> class.
        /// </summary>
        public SecurableTask()
        {
            // All three services share one entity service built from the current session.
            _ies = EntityServiceFactory.Create(SessionHelper.RetrieveSession());
            _rServices = new RoleServices();
            _rServices.EntityService = _ies;
            _saServices = new ActivityServices();
            _saServices.EntityService = _ies;
            _acServices = new ActivityCategoryServices();
            _acServices.EntityService = _ies;
        }
        #endregion Constructor

        /// <summary>
        /// Secures a task for the Application administrator role.
        /// </summary>
        public void SecureIt()
        {
            try
            {
                // Known UpgradeTaskId values run a single maintenance action. Any other value runs
                // the full seven-step securing of a new task.
                switch (UpgradeTaskId)
                {
                    case (int)AdditionalTasks.UpdateSecuredTask:
                        UpdateSecuredTask();
                        FireProgressUpdateEvent();
                        break;

                    case (int)AdditionalTasks.RemoveSecuredTask:
                        RemoveSecuredTask();
                        FireProgressUpdateEvent();
                        break;

                    case (int)AdditionalTasks.UpdateLogTypeFilter:
                        UpdateLogTypeFilter();
                        FireProgressUpdateEvent();
                        break;

                    default:
                        FireProgressUpdateEvent();  //Event 1

                        // The order matters. The role id is used by steps 4 and 7, and the
                        // activity id is used by step 6. Steps 6 and 7 work on the category that
                        // step 5 leaves cached in _acServices.
                        RetrieveAppAdminRole();
                        FireProgressUpdateEvent();  //Event 2

                        UpdateSecurityActivity();
                        FireProgressUpdateEvent();  //Event 3

                        UpdateActivityRoleRelation();
                        FireProgressUpdateEvent();  //Event 4

                        UpdateSecurityActivityCategory();
                        FireProgressUpdateEvent();  //Event 5

                        UpdateCategoryActivityRelation();
                        FireProgressUpdateEvent();  //Event 6

                        UpdateCategoryRoleRelation();
                        FireProgressUpdateEvent();  //Event 7
                        break;
                }                    
            }
            catch
            {
                // Any exception stops the remaining steps for this task and is not rethrown.
                // FailureOccurred and the log entry are the only signal, and the caller goes on to
                // the next task.
                if(FailureOccurred != null)
                {
                    FailureOccurred(this, new EventArgs());
                }
                Log.CreateEntry("Upgrading security to 9.6.0 failed", LogType.Error, LogSeverity.Error);
                
            }
        }

        void RemoveSecuredTask()
        {
            NewActivityCategoryName = "Fin Stmt Designer Settings";
            // This also loads the category into the cache that DeleteActivityCategory acts on.
            if (ActivityCategoryExists())
            {
                _acServices.DeleteActivityCategory();
            }

            _saServices.GetActivityByName("FS > Settings");
            _saServices.DeleteActivity();
        }

        void UpdateLogTypeFilter()
        {
            Log.UpdateLogTypeTable(LogType.General);
            Log.UpdateLogTypeTable(LogType.ErrorReporting);
            Log.UpdateLogTypeTable(LogType.Detail);
            Log.UpdateLogTypeTable(LogType.Instrumentation);
            Sage.LS1.QueryBuilder.UpdateFilter96.UpdateFilters();
        }

        void UpdateSecuredTask()
        {
            NewActivityCategoryName = "Project Management Finalize Field Reports";
            
            _acServices.GetActivityCategory(ActivityCategoryClass.GetIdFromName(_acServices.EntityService, NewActivityCategoryName));
            
            // The name check catches a lookup that found no category or loaded a different one.
            if(_acServices.CachedActivityCategory != null &&
                _acServices.CachedActivityCategory.ActivityCategoryName.Equals(NewActivityCategoryName))
            {
                // Only the Tracked flag changes on this existing category.
                _acServices.CachedActivityCategory.Tracked = false;
                _acServices.SaveActivityCategory();
            }
        }

        /// <summary>
        /// Fires a ProgressUpdate event.
        /// </summary>
        private void FireProgressUpdateEvent()
        {
            if (ProgressUpdate != null)
            {
                ProgressUpdate(this, new EventArgs());
            }
        }
        /// <summary>
        /// Retrieves the application administrator role, setting the AppAdminRoleID value.
        /// </summary>
        private void RetrieveAppAdminRole()
        {
            _rServices.GetRoleByName(AppAdminDescription);
            // AppAdminRoleID feeds both role relation steps later in the sequence.
            AppAdminRoleID = _rServices.CachedRole.SecurityRoleId;
        }

        /// <summary>
        /// Updates the Security System Security Activity.
        /// </summary>
        private void UpdateSecurityActivity()
        {
            // NewTaskID must parse as a 16-bit integer. Text that is not numeric or falls outside
            // -32768 to 32767 throws, and the catch in SecureIt handles it.
            _saServices.GetActivityByTask(System.Convert.ToInt16(NewTaskID), ApplicationAbbreviation);
            // The activity found for this task is reused only if its name matches. Otherwise a new
            // activity is created.
            if (_saServices.CachedActivity != null && _saServices.CachedActivity.ActivityName.Equals(NewActivityName))
            {
                NewActivityID = _saServices.CachedActivity.ActivityId;
            }
            else
            {//activity did not exist - create a new one
                CreateNewSecurityActivity();
            }
        }
        /// <summary>
        /// Creates a new security activity.
        /// </summary>
        private void CreateNewSecurityActivity()
        {
            _saServices.NewActivity();
            _saServices.CachedActivity.ActivityName = NewActivityName;
            _saServices.CachedActivity.DisplayName = NewActivityDisplayName;
            _saServices.CachedActivity.Disabled = false;
            _saServices.CachedActivity.Description = NewActivityDescription;
            _saServices.CachedActivity.AlternateActivityId = NewActivityAlternateActivityId;

            _saServices.SaveActivity();
            // The id is read after saving, so it is the stored activity's id.
            NewActivityID = _saServices.CachedActivity.ActivityId;
        }

        /// <summary>
        /// Updates the Activity Role Relation by adding a relationship
        /// with the Application Administrator Role.
        /// </summary>
        private void UpdateActivityRoleRelation()
        {
            // This works on the activity cached by the previous step. It saves only when the
            // association is missing, so running it again adds nothing.
            if (!_saServices.ActivityRolesRelations.AssociationExistsById(AppAdminRoleID))
            {
                _saServices.ActivityRolesRelations.AddAssociationById(AppAdminRoleID);
                _saServices.SaveActivity();
            }
        }

        /// <summary>
        /// Updates the Security System Activity Category.
        /// </summary>
        private void UpdateSecurityActivityCategory()
        {
                       
            // An existing category is reused as is, and its siblings are not reordered.
            if (ActivityCategoryExists())
            {
                NewActivityCategoryID = _acServices.CachedActivityCategory.ActivityCategoryId;
                return;
            }


            string sAppActCatID = ActivityCategoryClass.GetIdFromName(_acServices.EntityService, ApplicationActivityCategoryName);
            string sParentActivityCategoryID = ActivityCategoryClass.GetIdFromName(_acServices.EntityService, ParentActivityCategoryName);
            System.Data.DataTable dtSubCatTable = _acServices.GetAllSubCategories(sParentActivityCategoryID);
            string tempActCatName;
            // Siblings at or after the new position move down one place to free that slot. For
            // example, siblings at 1, 2 and 3 with a new ordering of 2 become 1, 3 and 4, and the
            // new category takes 2.
            foreach (System.Data.DataRow row in dtSubCatTable.Rows)
            {
                tempActCatName = row[ActivityCategoryClass.ActivityCategoryNameColumn].ToString();
                _acServices.GetActivityCategory(ActivityCategoryClass.GetIdFromName(_acServices.EntityService, tempActCatName));
                // Each lookup replaces the cached category. The create step therefore starts from
                // a new cached category after this loop.
                if (_acServices.CachedActivityCategory.RelativeOrdering >= NewActivityCategoryRelativeOrdering)
                {
                    _acServices.CachedActivityCategory.RelativeOrdering += 1;
                    _acServices.SaveActivityCategory();
                }
            }

            CreateNewSecurityActivityCategory(sParentActivityCategoryID, sAppActCatID);
        }
        /// <summary>
        /// Checks to see if the activity category already exists or not.
        /// </summary>
        private bool ActivityCategoryExists()
        {
            bool categoryExists = false;
            _acServices.GetActivityCategory(ActivityCategoryClass.GetIdFromName(_acServices.EntityService, NewActivityCategoryName));
            // The name check catches a lookup that found no category or loaded a different one.
            if (_acServices.CachedActivityCategory != null && _acServices.CachedActivityCategory.ActivityCategoryName.Equals(NewActivityCategoryName))
            {
                categoryExists = true;
            }
            return categoryExists;
        }
        /// <summary>
        /// Creates a new security activity category.
        /// </summary>
        /// <param name="sParentActivityCategoryID">The parent activity category id.</param>
        private void CreateNewSecurityActivityCategory(string sParentActivityCategoryID, string sAppActCatID)
        {
            _acServices.NewActivityCategory();
            _acServices.CachedActivityCategory.ActivityCategoryName = NewActivityCategoryName;
            _acServices.CachedActivityCategory.DisplayName = NewActivityCategoryDisplayName;
            _acServices.CachedActivityCategory.Description = NewActivityCategoryDescription;
            _acServices.CachedActivityCategory.RelativeOrdering = NewActivityCategoryRelativeOrdering;
            _acServices.CachedActivityCategory.ParentActivityCategoryId = sParentActivityCategoryID;
            _acServices.CachedActivityCategory.Displayed = true;
            _acServices.CachedActivityCategory.Tracked = true;

            // Saved together with the application's activity category id.
            _acServices.SaveActivityCategory(sAppActCatID);
            // The id is read after saving, so it is the stored category's id.
            NewActivityCategoryID = _acServices.CachedActivityCategory.ActivityCategoryId;
            
        }

        /// <summary>
        /// Updates the Category Activity Relation by adding a relationship
        /// with the new Activity.
        /// </summary>
        private void UpdateCategoryActivityRelation()
        {
            // This works on the category cached by step 5 and saves only when the activity is not
            // yet linked.
            if (!_acServices.CategoryActivitiesRelations.AssociationExistsById(NewActivityID))
            {
                _acServices.CategoryActivitiesRelations.AddAssociationById(NewActivityID);
                _acServices.SaveActivityCategory();
            }
        }

        /// <summary>
        /// Updates the Category Role Relation by adding a relationship
        /// with the Application Administrator Role.
        /// </summary>
        private void UpdateCategoryRoleRelation()
        {
            // This works on the category cached by step 5 and saves only when the role is not yet
            // linked.
            if (!_acServices.CategoryRolesRelations.AssociationExistsById(AppAdminRoleID))
            {
                _acServices.CategoryRolesRelations.AddAssociationById(AppAdminRoleID);
                _acServices.SaveActivityCategory();
            }
        }
    }//End class SecurableTask
}

/*
 * Two entity rules agents that change their data table when they are activated. AddAdminAgent adds
 * a nullable boolean Administrator column to a user table. It fills that column for each row by
 * checking whether the user belongs to the security administrator role. AddNoneRoleAgent inserts a
 * role row with an empty id, named with the Strings.None text, at the top of a role table.
 */
using System.Windows.Forms;
using System.Data;
using Sage.AOF;
using Sage.Diagnostics;

namespace Sage.Windows.Forms.ActivitySecurity.STO
{
    public class AddAdminAgent : Sage.Business.AOF.EntityRulesAgent
    {
        private const string ADMIN_COLUMN = "Administrator";

        protected override void OnActivate()
        {
            //Create a column to determine if user is an administrator
            DataColumn administrator = new DataColumn(ADMIN_COLUMN);
            administrator.AllowDBNull = true;
            administrator.DataType = typeof(bool);
            base.dataTable.Columns.Add(administrator);
        
            // load all users who are in admins
            Sage.Business.AOF.IEntityService entityService = Sage.Business.AOF.EntityServiceFactory.Create(Sage.Windows.Forms.ActivitySecurity.STO.Internal.SessionHelper.RetrieveSession());

            // Finds the administrator role's id from its constant name, then loads that role's
            // user associations into a table that RelationsServices searches.
            string administratorRoleId = Sage.Business.Security.RoleClass.GetIdFromName(entityService, Sage.ActivitySecurity.STO.SecurityConstants.SecurityAdministratorRole);
            Sage.Business.Security.RoleUserRelationClass relationClass = new Sage.Business.Security.RoleUserRelationClass();
            relationClass.SetEntityService(entityService);

            DataTable adminstratorUsers = relationClass.GetAssociations(administratorRoleId);

            // These column settings tell RelationsServices which columns hold the user id, the
            // user name and the user description when it matches users against the associations.
            Sage.Business.Security.RelationsServices administratorUserRelations = new Sage.Business.Security.RelationsServices(relationClass, administratorRoleId, adminstratorUsers);
            administratorUserRelations.ChildDescriptionDecoder = new Sage.Business.Security.UserDecoder(entityService);
            administratorUserRelations.ChildIdentifierColumn = Sage.Business.Security.UserClass.UniqueRowIdentifierColumnName;
            administratorUserRelations.ChildDescriptionColumn = Sage.Business.Security.UserClass.RetrieveSageUserParameter;
            administratorUserRelations.RelationsTableChildNameColumnIdentifier = Sage.Business.Security.UserClass.RetrieveSageUserParameter;
            administratorUserRelations.RelationsTableChildDescriptionColumnIdentifier = Sage.Business.Security.UserClass.UserDescriptionColumnName;

            // Every row present at activation gets an explicit true or false, so none of those
            // rows is left with DBNull even though the column allows it.
            foreach (DataRow user in base.dataTable.Rows)
            {
                Sage.Business.Security.UserClass userInstance = new Sage.Business.Security.UserClass();
                userInstance.LoadValues(user);
                // Membership is tested by the user's id, which UserClass.LoadValues reads from the
                // current row.
                if (administratorUserRelations.AssociationExistsById(userInstance.UserId))
                {
                    user[ADMIN_COLUMN] = true;
                }
                else
                {
                    user[ADMIN_COLUMN] = false;
                }
            }
        }

        public static string AdministratorColumnName
        {
            get { return ADMIN_COLUMN; }
        }
    }

    public class AddNoneRoleAgent : Sage.Business.AOF.EntityRulesAgent
    {
        protected override void OnActivate()
        {
            // The default view is sorted by role identifier, so anything bound to the view sees
            // rows in id order, whatever their position in Rows.
            dataTable.DefaultView.Sort = Sage.Business.Security.RoleClass.RoleIdentifierName;

            // The row is filled through RoleClass LoadValues and SaveValues, so the empty id and
            // the None name land in the columns that RoleClass maps them to.
            DataRow blankRole = dataTable.NewRow();
            Sage.Business.Security.RoleClass roleInstance = new Sage.Business.Security.RoleClass();
            roleInstance.LoadValues(blankRole);
            roleInstance.SecurityRoleId = "";
            roleInstance.RoleName = Sage.Windows.Forms.ActivitySecurity.STO.Strings.None;
            roleInstance.SaveValues(blankRole);

            // Index 0 puts the blank role first in the Rows collection. Its position in the sorted
            // view depends on how the empty id sorts.
            dataTable.Rows.InsertAt(blankRole, 0);
        }
    }
}

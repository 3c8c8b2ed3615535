// Stand-in for Sage.ActivitySecurity.Migration.MINOVIO.SecFileConverter of the maker's security
// migration library (compiled into 005 beside its SecXmlReader): moves the legacy security file's
// users, groups (as roles with their users) and tasks (as activities of those roles) into the
// security store. A user with user-level permissions gets a role of their own name for their
// tasks. One progress step per user and per role, plus four; any error raises FailureOccurred.
using System;
using System.IO;
using System.Xml;
using Sage.Business.AOF;
using Sage.Business.Security;

namespace Sage.ActivitySecurity.Migration.MINOVIO
{
    public class SecFileConverter
    {
        private readonly IEntityService m_entityService;
        private readonly SecXmlReader m_reader;

        /// <summary>The legacy security file; by default &lt;ApplicationData&gt;/Sage/Security/LegacySecurity.xml.</summary>
        public static string SecurityFilePath { get; set; } = Path.Combine(Environment.GetFolderPath(
            Environment.SpecialFolder.ApplicationData), "Sage", "Security", "LegacySecurity.xml");

        private static readonly XmlNodeList EmptyList = new XmlDocument().SelectNodes("/none");

        public event EventHandler<MigrationProgressEventArgs> ProgressUpdate;

        public event EventHandler<EventArgs> FailureOccurred;

        /// <summary>Reads the legacy file; without one there is nothing to migrate.</summary>
        public SecFileConverter(IEntityService entityService)
        {
            m_entityService = entityService;
            if (File.Exists(SecurityFilePath))
            {
                m_reader = new SecXmlReader(File.ReadAllText(SecurityFilePath));
            }
        }

        public int NumberOfUsers
        {
            get { return m_reader == null ? 0 : m_reader.GetUserNodes().Count; }
        }

        public int NumberOfRoles
        {
            get { return m_reader == null ? 0 : m_reader.GetRoleNodes().Count; }
        }

        public void MigrateSecurity()
        {
            try
            {
                Progress("Reading " + SecurityFilePath);
                Progress("Migrating users");
                foreach (XmlNode user in m_reader == null ? EmptyList : m_reader.GetUserNodes())
                {
                    Progress(user.Attributes["ID"] == null ? "" : user.Attributes["ID"].Value);
                    if (SecXmlReader.IsValidUserNode(user))
                    {
                        MigrateUser(user);
                    }
                }
                Progress("Migrating roles");
                foreach (XmlNode role in m_reader == null ? EmptyList : m_reader.GetRoleNodes())
                {
                    Progress(role.Attributes["ID"] == null ? "" : role.Attributes["ID"].Value);
                    if (SecXmlReader.IsValidRoleNode(role))
                    {
                        string roleId = SaveRole(SecXmlReader.GetRoleID(role), SecXmlReader.GetRoleDescription(role));
                        foreach (XmlNode member in m_reader.GetRoleUsers(SecXmlReader.GetRoleID(role)))
                        {
                            AddUserToRole(member.Attributes["ID"].Value, roleId);
                        }
                        GrantTasks(m_reader.GetRoleTasks(SecXmlReader.GetRoleID(role)), roleId);
                    }
                }
                Progress("Security migrated");
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("Security migration failed: " + e.Message, "Error");
                if (FailureOccurred != null)
                {
                    FailureOccurred(this, EventArgs.Empty);
                }
            }
        }

        private void MigrateUser(XmlNode node)
        {
            string name = SecXmlReader.GetUserID(node);
            UserServices users = new UserServices { EntityService = m_entityService };
            users.GetUserByName(name);
            if (users.CachedUserClass == null)
            {
                users.NewUser();
                users.CachedUserClass.UserName = name;
            }
            users.CachedUserClass.Password = SecXmlReader.GetUserPassword(node);
            users.CachedUserClass.Description = SecXmlReader.GetUserDescription(node);
            users.SaveUser();
            if (SecXmlReader.GetPermissionLevel(node) == PermissionLevel.User)
            {
                string roleId = SaveRole(name, SecXmlReader.GetUserDescription(node));
                AddUserToRole(name, roleId);
                GrantTasks(m_reader.GetUserTasks(name), roleId);
            }
        }

        private string SaveRole(string name, string description)
        {
            RoleServices roles = new RoleServices { EntityService = m_entityService };
            roles.GetRoleByName(name);
            if (roles.CachedRole == null)
            {
                roles.NewRole();
                roles.CachedRole.RoleName = name;
            }
            roles.CachedRole.Description = description;
            roles.SaveRole();
            return roles.CachedRole.SecurityRoleId;
        }

        private void AddUserToRole(string userName, string roleId)
        {
            UserServices users = new UserServices { EntityService = m_entityService };
            users.GetUserByName(userName);
            if (users.CachedUserClass != null && !users.UserRolesRelations.AssociationExistsById(roleId))
            {
                users.UserRolesRelations.AddAssociationById(roleId);
                users.SaveUser();
            }
        }

        /// <summary>Each task becomes the activity with its new task id (made when missing), allowed to the role.</summary>
        private void GrantTasks(XmlNodeList tasks, string roleId)
        {
            ActivityServices activities = new ActivityServices { EntityService = m_entityService };
            foreach (XmlNode task in tasks)
            {
                string newTaskId = SecXmlReader.GetNewTaskID(task);
                activities.GetActivityByAlternateId(newTaskId);
                if (activities.CachedActivity == null)
                {
                    activities.NewActivity();
                    activities.CachedActivity.ActivityName = newTaskId;
                    activities.CachedActivity.DisplayName = SecXmlReader.GetTaskID(task);
                    activities.CachedActivity.Description = newTaskId;
                    activities.CachedActivity.AlternateActivityId = newTaskId;
                }
                if (!activities.ActivityRolesRelations.AssociationExistsById(roleId))
                {
                    activities.ActivityRolesRelations.AddAssociationById(roleId);
                }
                activities.SaveActivity();
            }
        }

        private void Progress(string item)
        {
            if (ProgressUpdate != null)
            {
                ProgressUpdate(this, new MigrationProgressEventArgs(item));
            }
        }
    }
}

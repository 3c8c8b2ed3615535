// Stand-in for Sage.Business.Security.RelationsServices of the maker's Sage.Business.Security
// library: one entity's relations of one kind (role-user, role-activity, category-activity,
// category-role); changes are kept with the entity and written when the entity is saved.
using System.Data;

namespace Sage.Business.Security
{
    public class RelationsServices : IRelationsServices
    {
        private static readonly string[][] s_tables =
        {
            new[] { "RoleUser", "Roles", "Users" }, new[] { "RoleActivity", "Roles", "Activities" },
            new[] { "CategoryActivity", "ActivityCategories", "Activities" }, new[] { "CategoryRole", "ActivityCategories", "Roles" }
        };
        private readonly DataRow m_owner;
        private readonly string m_kind;
        private readonly string m_ownerColumn;
        private readonly string m_otherColumn;

        internal RelationsServices(DataRow owner, string kind, bool ownerIsParent)
        {
            m_owner = owner;
            m_kind = kind;
            m_ownerColumn = ownerIsParent ? "ParentId" : "ChildId";
            m_otherColumn = ownerIsParent ? "ChildId" : "ParentId";
        }

        /// <summary>The relations of one role of the store, as the host's relation lists build them.</summary>
        public RelationsServices(RoleUserRelationClass relationClass, string roleId, DataTable associations)
            : this(SecurityStore.Find(relationClass.EntityService, "Roles", "SecurityRoleId", roleId)
                ?? SecurityStore.NewRow(relationClass.EntityService, "Roles"), "RoleUser", true)
        {
        }

        public UserDecoder ChildDescriptionDecoder { get; set; }

        public string ChildIdentifierColumn { get; set; }

        public string ChildDescriptionColumn { get; set; }

        public string RelationsTableChildNameColumnIdentifier { get; set; }

        public string RelationsTableChildDescriptionColumnIdentifier { get; set; }

        private DataTable Table
        {
            get { return m_owner.Table.DataSet.Tables[SecurityStore.Relations]; }
        }

        private bool IsOwned(DataRow row, string ownerId)
        {
            return row.RowState != DataRowState.Deleted && (string)row["Kind"] == m_kind && (string)row[m_ownerColumn] == ownerId;
        }

        public bool AssociationExistsById(string id)
        {
            foreach (DataRow row in Table.Rows)
            {
                if (IsOwned(row, (string)m_owner[0]) && (string)row[m_otherColumn] == id)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>Whether the owner is related to the entity of that name (column 1 of its table).</summary>
        public bool AssociationExistsByName(string name)
        {
            foreach (string[] kind in s_tables)
            {
                if (kind[0] == m_kind)
                {
                    DataTable other = m_owner.Table.DataSet.Tables[m_ownerColumn == "ParentId" ? kind[2] : kind[1]];
                    DataRow row = SecurityStore.Find(other, other.Columns[1].ColumnName, name);
                    return row != null && AssociationExistsById((string)row[0]);
                }
            }
            return false;
        }

        public void RemoveAssociationById(string id)
        {
            foreach (DataRow row in Table.Select())
            {
                if (IsOwned(row, (string)m_owner[0]) && (string)row[m_otherColumn] == id)
                {
                    row.Delete();
                }
            }
        }

        /// <summary>The owner's relation rows of this kind; rows removed since loading stay in, deleted.</summary>
        internal DataTable GetRows()
        {
            DataTable rows = Table.Clone();
            foreach (DataRow row in Table.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                {
                    if ((string)row["Kind", DataRowVersion.Original] == m_kind && (string)row[m_ownerColumn, DataRowVersion.Original] == (string)m_owner[0])
                    {
                        DataRow copy = rows.Rows.Add(row["Kind", DataRowVersion.Original], row["ParentId", DataRowVersion.Original], row["ChildId", DataRowVersion.Original]);
                        copy.AcceptChanges();
                        copy.Delete();
                    }
                }
                else if (IsOwned(row, (string)m_owner[0]))
                {
                    rows.ImportRow(row);
                }
            }
            return rows;
        }

        public void AddAssociationById(string id)
        {
            DataRow row = Table.NewRow();
            row["Kind"] = m_kind;
            row[m_ownerColumn] = m_owner[0];
            row[m_otherColumn] = id;
            Table.Rows.Add(row);
        }

        /// <summary>Replaces the owner's relations of this kind in the target table by the ones kept here.</summary>
        internal void CopyRows(DataTable target, string ownerId)
        {
            for (int i = target.Rows.Count - 1; i >= 0; i--)
            {
                if (IsOwned(target.Rows[i], ownerId))
                {
                    target.Rows.RemoveAt(i);
                }
            }
            foreach (DataRow row in Table.Rows)
            {
                if (IsOwned(row, ownerId))
                {
                    target.Rows.Add(row.ItemArray);
                }
            }
        }
    }
}

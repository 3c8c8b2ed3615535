// Stand-in for Sage.Business.Security.RelationsServices of the maker's Sage.Business.Security
// library: one entity's relations of one kind (role-user, role-activity, category-activity,
// category-role); changes are kept with the entity and written when the entity is saved.
using System.Data;

namespace Sage.Business.Security
{
    public class RelationsServices : IRelationsServices
    {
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

        private DataTable Table
        {
            get { return m_owner.Table.DataSet.Tables[SecurityStore.Relations]; }
        }

        private bool IsOwned(DataRow row, string ownerId)
        {
            return (string)row["Kind"] == m_kind && (string)row[m_ownerColumn] == ownerId;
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

// Part of the Sage.Business.Security stand-in: the security database, an XML file (the session's
// "SystemConnection") of roles, users, activities, activity categories and relations. A new store
// holds the roles "Security Administrator" and "Application Administrator". Each lookup reads the
// file; each save merges one entity with its relations into the file as it is now. Column 0 of
// each entity table is its id.
using System;
using System.Data;
using System.IO;
using Sage.Business.AOF;

namespace Sage.Business.Security
{
    internal static class SecurityStore
    {
        internal const string Relations = "Relations";
        private static readonly object s_lock = new object();

        private static DataSet CreateSchema()
        {
            DataSet ds = new DataSet("SecurityStore");
            AddTable(ds, "Roles", "SecurityRoleId", RoleClass.RoleIdentifierName, "Description");
            AddTable(ds, "Users", "UserId", "UserName", "Password", "Description", "LinkedDatabaseUser");
            AddTable(ds, "Activities", "ActivityId", "ActivityName", "DisplayName", "Description",
                "AlternateActivityId").Columns.Add("Disabled", typeof(bool)).DefaultValue = false;
            DataTable categories = AddTable(ds, "ActivityCategories", "ActivityCategoryId",
                ActivityCategoryClass.ActivityCategoryNameColumn, "DisplayName", "Description",
                "ParentActivityCategoryId", "ApplicationActivityCategoryId");
            categories.Columns.Add("RelativeOrdering", typeof(short)).DefaultValue = (short)0;
            categories.Columns.Add("Displayed", typeof(bool)).DefaultValue = true;
            categories.Columns.Add("Tracked", typeof(bool)).DefaultValue = true;
            AddTable(ds, Relations, "Kind", "ParentId", "ChildId");
            return ds;
        }

        private static DataTable AddTable(DataSet ds, string name, params string[] columns)
        {
            DataTable table = ds.Tables.Add(name);
            foreach (string column in columns)
            {
                table.Columns.Add(column, typeof(string)).DefaultValue = string.Empty;
            }
            return table;
        }

        private static string FilePath(IEntityService es)
        {
            return (string)es.Session.GetObject("SystemConnection");
        }

        internal static DataSet Load(IEntityService es)
        {
            lock (s_lock)
            {
                string path = FilePath(es);
                DataSet ds = CreateSchema();
                if (File.Exists(path))
                {
                    ds.ReadXml(path, XmlReadMode.IgnoreSchema);
                    ds.AcceptChanges();
                    return ds;
                }
                foreach (string role in new[] { "Security Administrator", "Application Administrator" })
                {
                    ds.Tables["Roles"].Rows.Add(Guid.NewGuid().ToString(), role, role);
                }
                Write(path, ds);
                ds.AcceptChanges();
                return ds;
            }
        }

        private static void Write(string path, DataSet ds)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            ds.WriteXml(path);
        }

        internal static DataRow Find(DataTable table, string column, string value)
        {
            foreach (DataRow row in table.Rows)
            {
                if (row.RowState != DataRowState.Deleted && string.Equals((string)row[column], value ?? string.Empty))
                {
                    return row;
                }
            }
            return null;
        }

        internal static DataRow Find(IEntityService es, string table, string column, string value)
        {
            return Find(Load(es).Tables[table], column, value);
        }

        /// <summary>A new entity with a new id, in a fresh copy of the store, not yet saved.</summary>
        internal static DataRow NewRow(IEntityService es, string table)
        {
            DataRow row = Load(es).Tables[table].NewRow();
            row[0] = Guid.NewGuid().ToString();
            return row;
        }

        /// <summary>Writes the entity and, for each relation service given, its relations of that kind.</summary>
        internal static void SaveRow(IEntityService es, DataRow row, params RelationsServices[] relations)
        {
            lock (s_lock)
            {
                DataSet ds = Load(es);
                DataTable table = ds.Tables[row.Table.TableName];
                string id = (string)row[0];
                DataRow target = Find(table, table.Columns[0].ColumnName, id);
                if (target == null)
                {
                    target = table.NewRow();
                    table.Rows.Add(target);
                }
                target.ItemArray = row.ItemArray;
                foreach (RelationsServices relation in relations)
                {
                    relation.CopyRows(ds.Tables[Relations], id);
                }
                Write(FilePath(es), ds);
            }
        }

        /// <summary>Removes the entity and every relation it is part of.</summary>
        internal static void DeleteRow(IEntityService es, DataRow row)
        {
            lock (s_lock)
            {
                DataSet ds = Load(es);
                string id = (string)row[0];
                DataTable table = ds.Tables[row.Table.TableName];
                DataRow target = Find(table, table.Columns[0].ColumnName, id);
                if (target != null)
                {
                    table.Rows.Remove(target);
                }
                DataTable relations = ds.Tables[Relations];
                for (int i = relations.Rows.Count - 1; i >= 0; i--)
                {
                    if ((string)relations.Rows[i]["ParentId"] == id || (string)relations.Rows[i]["ChildId"] == id)
                    {
                        relations.Rows.RemoveAt(i);
                    }
                }
                Write(FilePath(es), ds);
            }
        }
    }
}

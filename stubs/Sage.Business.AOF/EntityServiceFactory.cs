// Stand-in for Sage.Business.AOF.EntityServiceFactory of the maker's Sage.Business.AOF library. An
// entity is the table of its name in the company database of the session's
// "CompanyDataFolderConnection"; every operation set reads the whole row.
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Sage.AOF;
using Sage.Data.AOF;

namespace Sage.Business.AOF
{
    public static class EntityServiceFactory
    {
        private class EntityService : IEntityService
        {
            public ISession Session { get; set; }

            public DataSet GetEntity(string entityName, string operationSet, Hashtable parameters, bool readOnly)
            {
                List<string> conditions = new List<string>();
                foreach (object key in parameters.Keys)
                {
                    conditions.Add("\"" + key + "\" = @" + key);
                }
                string sql = "SELECT * FROM \"" + entityName + "\"" + (conditions.Count == 0 ? "" : " WHERE " + string.Join(" AND ", conditions));
                DataTable table = new DataAccessor((IConnectionInfo)Session.GetObject("CompanyDataFolderConnection")).GetDataTable(sql, parameters);
                table.TableName = entityName;
                DataSet entity = new DataSet(entityName);
                entity.Tables.Add(table);
                return entity;
            }
        }

        public static IEntityService Create(ISession session)
        {
            return new EntityService { Session = session };
        }
    }
}

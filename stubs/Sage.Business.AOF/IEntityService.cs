// Stand-in for Sage.Business.AOF.IEntityService of the maker's Sage.Business.AOF library: the
// entity services' way to the session's data.
using System.Collections;
using System.Data;
using Sage.AOF;

namespace Sage.Business.AOF
{
    public interface IEntityService
    {
        ISession Session { get; }

        /// <summary>
        /// The rows of the entity's table in the session's company database whose columns equal
        /// the parameters (column name to value), as a DataSet table named after the entity.
        /// </summary>
        DataSet GetEntity(string entityName, string operationSet, Hashtable parameters, bool readOnly);
    }
}

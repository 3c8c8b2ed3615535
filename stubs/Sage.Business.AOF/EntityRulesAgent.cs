// Stand-in for Sage.Business.AOF.EntityRulesAgent of the maker's Sage.Business.AOF library: an
// agent the metadata attaches to an entity table; activating it runs its rules on the table.
using System.Data;

namespace Sage.Business.AOF
{
    public abstract class EntityRulesAgent
    {
        protected DataTable dataTable;

        public void Activate(DataTable table)
        {
            dataTable = table;
            OnActivate();
        }

        protected abstract void OnActivate();
    }
}

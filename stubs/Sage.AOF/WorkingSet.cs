// Stand-in for Sage.AOF.WorkingSet of the maker's Sage.AOF library: named values; the Global scope
// is shared by every working set of the process.
using System.Collections.Generic;

namespace Sage.AOF
{
    public class WorkingSet
    {
        private static readonly Dictionary<string, object> s_global = new Dictionary<string, object>();

        public bool Contains(string name, WorkingSetScope scope)
        {
            lock (s_global)
            {
                return s_global.ContainsKey(name);
            }
        }

        public object GetValue(string name, WorkingSetScope scope)
        {
            lock (s_global)
            {
                object value;
                return s_global.TryGetValue(name, out value) ? value : null;
            }
        }

        public void AddValue(string name, object value, WorkingSetScope scope)
        {
            lock (s_global)
            {
                s_global[name] = value;
            }
        }
    }
}

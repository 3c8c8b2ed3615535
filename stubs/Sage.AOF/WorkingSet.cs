// Stand-in for Sage.AOF.WorkingSet of the maker's Sage.AOF library: named values; the Global scope
// is shared by every working set of the process, the Task scope is the working set's own.
using System.Collections.Generic;

namespace Sage.AOF
{
    public class WorkingSet
    {
        private static readonly Dictionary<string, object> s_global = new Dictionary<string, object>();
        private readonly Dictionary<string, object> m_task = new Dictionary<string, object>();

        /// <summary>The scope of values added without one.</summary>
        public WorkingSetScope Scope { get; set; }

        public void AddValue(string name, object value)
        {
            if (Scope == WorkingSetScope.Task)
            {
                m_task[name] = value;
            }
            else
            {
                AddValue(name, value, Scope);
            }
        }

        /// <summary>The value of the task (or, when it has none, the global scope).</summary>
        public object GetValue(string name)
        {
            object value;
            return m_task.TryGetValue(name, out value) ? value : GetValue(name, WorkingSetScope.Global);
        }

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

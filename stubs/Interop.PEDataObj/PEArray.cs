// Stand-in for the estimating application's COM server: an array indexed from 1.
using System.Collections.Generic;

namespace Interop.PEDataObj
{
    internal class PEArray : IPEArray
    {
        private readonly List<object> m_values;

        public PEArray(List<object> values)
        {
            m_values = values;
        }

        public int Count
        {
            get { return m_values.Count; }
        }

        public object this[int index]
        {
            get { return m_values[index - 1]; }
        }
    }
}

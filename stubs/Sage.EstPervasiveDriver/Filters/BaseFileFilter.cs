// Stand-in for the file filters of the maker's Sage.EstPervasiveDriverUtils library: a file
// matches when its extension is one of the filter's.
using System;
using System.IO;

namespace Sage.EstPervasiveDriverUtils.DataFileTool.Filters
{
    public class BaseFileFilter
    {
        private readonly string[] m_extensions;

        public BaseFileFilter(params string[] extensions)
        {
            m_extensions = extensions;
        }

        public virtual bool IsMatch(string fullPath)
        {
            return Array.Exists(m_extensions, e => string.Equals(Path.GetExtension(fullPath), e, StringComparison.OrdinalIgnoreCase));
        }
    }
}

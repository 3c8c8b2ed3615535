// Stand-in for FileScanner of the maker's Sage.EstPervasiveDriverUtils library: finds estimating
// data files under a folder into a PervasiveSearchResults. Its default filter takes the 10.x files
// (PervasiveFileFilter); DOSFileFilter the 9.x ones (.dat).
using System.Collections.Generic;
using System.IO;
using Sage.EstPervasiveDriverUtils.DataFileTool.Filters;

namespace Sage.EstPervasiveDriverUtils.DataFileTool
{
    public class FileScanner
    {
        private readonly BaseFileFilter m_filter;
        private readonly PervasiveSearchResults m_results;

        public FileScanner() : this(new PervasiveFileFilter())
        {
        }

        public FileScanner(BaseFileFilter filter) : this(filter, new PervasiveSearchResults())
        {
        }

        public FileScanner(BaseFileFilter filter, PervasiveSearchResults results)
        {
            m_filter = filter;
            m_results = results;
        }

        /// <summary>The full paths found by the last searches.</summary>
        public PervasiveSearchResults Results
        {
            get { return m_results; }
        }

        public int Search(string folder)
        {
            return Search(folder, true);
        }

        /// <summary>As Search; a folder that cannot be read is skipped when skipErrors.</summary>
        public int Search(string folder, bool recursive, bool skipErrors)
        {
            if (!skipErrors || !Directory.Exists(folder))
                return Search(folder, recursive);
            int count = 0;
            try
            {
                count = Search(folder, false);
            }
            catch (System.UnauthorizedAccessException)
            {
                return 0;
            }
            if (recursive)
                foreach (string sub in Directory.GetDirectories(folder))
                    count += Search(sub, true, true);
            return count;
        }

        /// <summary>Adds the matching files under the folder to Results; returns how many were found.</summary>
        public int Search(string folder, bool recursive)
        {
            if (!Directory.Exists(folder))
                return 0;
            int count = 0;
            foreach (string file in Directory.GetFiles(folder, "*", recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
            {
                if (m_filter.IsMatch(file))
                {
                    m_results.Add(file);
                    count++;
                }
            }
            return count;
        }
    }
}

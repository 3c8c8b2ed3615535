// Stand-in for FileScanner of the maker's Sage.EstPervasiveDriverUtils library: finds estimating
// data files under a folder. Its default filter takes the 10.x files (.pdd databases, .pei mappings, .ptd estimates);
// DOSFileFilter the 9.x ones (.dat).
using System.Collections.Generic;
using System.IO;
using Sage.EstPervasiveDriverUtils.DataFileTool.Filters;

namespace Sage.EstPervasiveDriverUtils.DataFileTool
{
    public class FileScanner
    {
        private readonly BaseFileFilter m_filter;
        private readonly List<string> m_results = new List<string>();

        public FileScanner() : this(new BaseFileFilter(".pdd", ".pei", ".ptd"))
        {
        }

        public FileScanner(BaseFileFilter filter)
        {
            m_filter = filter;
        }

        /// <summary>The full paths found by the last searches.</summary>
        public List<string> Results
        {
            get { return m_results; }
        }

        public int Search(string folder)
        {
            return Search(folder, true);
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

// Stand-in for PervasiveFileFilter of the maker's Pervasive driver utilities: the estimating data files
// by extension, each extension one kind of database (Kinds).
using System.Collections.Generic;
using System.IO;

namespace Sage.EstPervasiveDriverUtils.DataFileTool.Filters
{
    public class PervasiveFileFilter : BaseFileFilter
    {
        public static readonly Dictionary<string, string> Kinds = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase)
        {
            { ".pdd", "PeWinDatabase" }, { ".pei", "PeWinDatabase" }, { ".ptd", "PeWinEstimate" }, { ".pdo", "PeWinOptions" },
            { ".bdd", "BoWinDatabase" }, { ".bwf", "BoWinWorkfile" }, { ".bdo", "BoWinOptions" },
            { ".adb", "AddressBook" }, { ".acd", "Accounting" }
        };

        public PervasiveFileFilter() : base(new List<string>(Kinds.Keys).ToArray())
        {
        }

        public static string GetKind(string fullPath)
        {
            string kind;
            return Kinds.TryGetValue(Path.GetExtension(fullPath), out kind) ? kind : null;
        }
    }
}

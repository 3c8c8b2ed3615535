// Stand-in for Sage.Data.AOF.DataAccessor of the maker's Sage.Data.AOF library: runs SQL on the
// company's job-cost database, here the SQLite file JobCost.db in the connection's data folder
// (schema: stubs/Sage.Business.ELNETIA/JobCost.sql). The Pervasive literals False/True become 0/1.
using System.Collections;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Sage.Data.AOF
{
    public class DataAccessor
    {
        /// <summary>The database file in a company data folder.</summary>
        public const string DatabaseFileName = "JobCost.db";

        private readonly string m_path;

        public DataAccessor(IConnectionInfo connection)
        {
            m_path = Path.Combine(connection.DataFolderPath, DatabaseFileName);
        }

        public DataTable GetDataTable(string sql)
        {
            return GetDataTable(sql, null);
        }

        /// <summary>Runs a SELECT whose @names take the values of the parameters.</summary>
        internal DataTable GetDataTable(string sql, IDictionary parameters)
        {
            using (SqliteConnection connection = Open())
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(Prepare(sql), connection))
            {
                if (parameters != null)
                {
                    foreach (DictionaryEntry parameter in parameters)
                    {
                        adapter.SelectCommand.Parameters.AddWithValue("@" + parameter.Key, parameter.Value);
                    }
                }
                DataTable table = new DataTable();
                adapter.Fill(table);
                return table;
            }
        }

        /// <summary>Writes the added, changed and deleted rows of the table to the table the SELECT reads.</summary>
        public void UpdateFromDataTable(string sql, DataTable table)
        {
            using (SqliteConnection connection = Open())
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(Prepare(sql), connection))
            using (new SqliteCommandBuilder(adapter))
            {
                adapter.Update(table);
            }
        }

        private SqliteConnection Open()
        {
            if (!File.Exists(m_path))
            {
                throw new FileNotFoundException("The company database does not exist.", m_path);
            }
            SqliteConnection connection = new SqliteConnection("Data Source=" + m_path);
            connection.Open();
            return connection;
        }

        private static string Prepare(string sql)
        {
            return Regex.Replace(sql, @"([=<>]\s*)\b(False|True)\b", m => m.Groups[1].Value +
                (m.Groups[2].Value.ToUpperInvariant() == "TRUE" ? "1" : "0"), RegexOptions.IgnoreCase);
        }
    }
}

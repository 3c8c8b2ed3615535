/*
 * Reads an estimating database that is either a Microsoft Access .mdb file, opened through the Jet
 * OLE DB provider, or a SQL Server database reached with Windows authentication. One "path" string
 * picks the backend: an existing .mdb file goes to OLE DB, and anything else is split at its last
 * backslash into server and database. GetProjectUids and GetConditionTypes each open through
 * OpenDatabase, read with whichever connection field is non-null, and close in a finally block, so
 * connection state lasts only for one call. GetDatabases and GetOstFullPathString use their own
 * SQL connections to find candidate databases and to build path strings that OpenDatabase can
 * split back apart.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Text;
using System.IO;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data;
using Ost3xLib;

namespace OstIntegrator
{
    class OstDatabaseAccessor
    {
        /// <summary>
        /// Set only by a successful Access open; a non-null value makes the readers use OLE DB
        /// commands.
        /// </summary>
        OleDbConnection m_OleDbConnection;

        /// <summary>
        /// Set by the SQL Server branch of OpenDatabase; the readers use it only when the OLE DB
        /// field is null.
        /// </summary>
        SqlConnection m_SqlDbConnection;

        string m_DbPath;

        /// <summary>
        /// Opens the backend named by path and returns whether it opened; every exception is
        /// swallowed and turned into false.
        /// </summary>
        protected Boolean OpenDatabase(string path)
        {
            Boolean isOleAccessDb = false;
            // The extension test ignores case, so "Ost.MDB" also counts, and the length check
            // needs at least one character before ".mdb".
            if ( path.Length > 4 && path.EndsWith(".mdb", true, System.Globalization.CultureInfo.CurrentCulture) )
            {
                isOleAccessDb = true;
            }
            // A .mdb path whose file does not exist falls through to the SQL Server branch, which
            // treats the whole string as server and database.
            if (isOleAccessDb && File.Exists(path))
            {
                string strConnOLE = "Provider=Microsoft.Jet.OLEDB.4.0; Data Source = " + path;
                try
                {
                    m_OleDbConnection = new System.Data.OleDb.OleDbConnection(strConnOLE);
                    m_OleDbConnection.Open();
                    m_DbPath = path;
                    return true;
                }
                catch (System.Exception)
                {
                    // A failed Access open does not try SQL Server; control reaches the final
                    // return false.
                    m_OleDbConnection = null;
                }
            }
            else
            {
                try
                {
                    string inputServer;
                    string inputDb;
                    int inputPathIdDividerIndex = 0;
                    inputServer = "localhost";
                    inputDb = path;
                    // Scans backward for the last character with code 92, the backslash that
                    // GetOstFullPathString puts between server and database; with none the index
                    // ends at -1.
                    for (inputPathIdDividerIndex = path.Length - 1; inputPathIdDividerIndex >= 0; inputPathIdDividerIndex--)
                    {
                        if (path[inputPathIdDividerIndex] == 92)
						{
							break;
						}
                    }
                    // Example: "HOST\INST\Ost" stops at index 9, giving server "HOST\INST" and
                    // database "Ost". With no backslash, or only one at index 0, the server stays
                    // localhost and the whole path is used as the database name.
                    if (inputPathIdDividerIndex > 0)
                    {
                        inputServer = path.Substring(0, inputPathIdDividerIndex);
                        inputDb = path.Substring(inputServer.Length + 1);
                    }
                    m_SqlDbConnection = new System.Data.SqlClient.SqlConnection("server=" + inputServer + "; database=" + inputDb + "; Trusted_Connection=Yes");
                    m_SqlDbConnection.Open();
                    m_DbPath = path;
                    return true;
                }
                catch (System.Exception)
                {
                }
            }
            return false;
        }

        /// <summary>
        /// Nulling both fields matters because the readers choose the backend by which field is
        /// non-null.
        /// </summary>
        protected void CloseDatabase()
        {
            if (m_OleDbConnection != null)
            {
                ConnectionState state = m_OleDbConnection.State;
                // ConnectionState is a flags enum, so the Open bit is tested instead of comparing
                // for equality.
                if ((state & ConnectionState.Open) > 0)
                {
                    m_OleDbConnection.Close();
                }
                m_OleDbConnection = null;
            }   

            if (m_SqlDbConnection != null)
            {
                ConnectionState state = m_SqlDbConnection.State;
                if ((state & ConnectionState.Open) > 0)
                {
                    m_SqlDbConnection.Close();
                }
                m_SqlDbConnection = null;
            }
        }
        /// <summary>
        /// Returns the UID column of Bids, or an empty list when the database cannot be opened;
        /// GetInt32 needs the column to be an integer.
        /// </summary>
        public List<int> GetProjectUids(string path)
        {
            List<int> retList = new List<int>();
            if (OpenDatabase(path))
            {
                try
                {
                    if (m_OleDbConnection != null)
                    {
                        OleDbCommand oleDbCommand = new OleDbCommand("SELECT UID from Bids", m_OleDbConnection);
                        OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();

                        while(oleDbDataReader.Read()) {
                            retList.Add(oleDbDataReader.GetInt32(0));
                        }
                    }
                    else if (m_SqlDbConnection != null)
                    {
                        SqlCommand sqlCommand = new SqlCommand("SELECT UID from Bids", m_SqlDbConnection);
                        SqlDataReader sqlDbDataReader = sqlCommand.ExecuteReader();
                        while (sqlDbDataReader.Read())
                        {
                            retList.Add(sqlDbDataReader.GetInt32(0));
                        }
                    }
                }
                finally
                {
                    // The finally block closes the connection even when the query throws, and the
                    // exception still reaches the caller.
                    this.CloseDatabase();
                }
            }
            return retList;
        }

        /// <summary>
        /// Lists the databases on server that contain the AccessLevels, Bids and PayClasses tables,
        /// and so look like an OST database.
        /// </summary>
        public List<string> GetDatabases(string server)
        {
            List<string> databases = new List<string>();

            try
            {
                string connectionString = "server=" + server + "; Trusted_Connection=Yes";

                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    DataTable databaseTable = connection.GetSchema("Databases");
                    // The schema table is already held in memory, so closing the enumeration
                    // connection before the loop is fine.
                    connection.Close();

                    foreach (DataRow row in databaseTable.Rows)
                    {
                        string databaseName = row["database_name"].ToString();
                        string connectionStringTest = "server=" + server + "; database=" + databaseName + "; Trusted_Connection=Yes";
                        // A database that cannot be opened or queried is skipped, so one
                        // inaccessible database does not stop the scan.
                        try
                        {
                            SqlConnection connTest = new SqlConnection(connectionStringTest);
                            try
                            {
                                SqlCommand command = connTest.CreateCommand();
                                command.CommandText = "select table_name as Name from INFORMATION_SCHEMA.TABLES where TABLE_TYPE = 'BASE TABLE'";
                                connTest.Open();
                                if ((connTest.State & System.Data.ConnectionState.Open) > 0)
                                {
                                    DataTable table = new DataTable("Tables");
                                    List<string> table_names = new List<string>();
                                    table.Load(command.ExecuteReader(CommandBehavior.CloseConnection));
                                    foreach (DataRow dt_row in table.Rows)
                                    {
                                        table_names.Add(dt_row["Name"] as string);
                                    }

                                    // List.Contains compares names by case-sensitive equality, so
                                    // a table stored as "bids" would not match.
                                    if (table_names.Contains("AccessLevels") && table_names.Contains("Bids") && table_names.Contains("PayClasses"))
                                    {
                                        databases.Add(databaseName);
                                    }
                                }
                            }
                            catch (System.Exception)
                            {
                            }

                            connTest.Close();
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
            // If the server cannot be reached, the outer catch leaves the list empty; a failure
            // partway through returns the names gathered so far.
            return databases;
        }

        /// <summary>
        /// Returns "" if the connection fails. Otherwise the prefix is the connection's server
        /// (its DataSource).
        /// </summary>
        public string GetOstFullPathString(string server, string database)
        {
            string databasePath = "";
            SqlConnection connTest = null;

            try
            {
                connTest = new SqlConnection("server=" + server + "; database=" + database + "; Trusted_Connection=Yes");
                connTest.Open();
                // For server "HOST\INST" and database "Ost" this gives "HOST\INST\Ost", which
                // OpenDatabase splits back at the last backslash.
                databasePath = connTest.DataSource + "\\" + connTest.Database;
                connTest.Close();
            }
            catch (System.Exception)
            {}
            return databasePath;
        }
        /// <summary>
        /// Maps each UID in CdnTypes to its Name, returning an empty dictionary when the open
        /// fails.
        /// </summary>
        public Dictionary<int, string> GetConditionTypes(string path)
        {
            Dictionary<int, string> retTable = new Dictionary<int, string>();
            if (OpenDatabase(path))
            {
                try
                {
                    if (m_OleDbConnection != null)
                    {
                        OleDbCommand oleDbCommand = new OleDbCommand("SELECT UID, Name from CdnTypes", m_OleDbConnection);
                        OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();

                        while (oleDbDataReader.Read())
                        {
                            // Dictionary.Add throws on a duplicate UID, and GetString throws on a
                            // null Name; either way the finally block closes the connection and
                            // the exception propagates.
                            retTable.Add(oleDbDataReader.GetInt32(0), oleDbDataReader.GetString(1));
                        }
                    }
                    else if (m_SqlDbConnection != null)
                    {
                        SqlCommand sqlCommand = new SqlCommand("SELECT UID, Name from CdnTypes", m_SqlDbConnection);
                        SqlDataReader sqlDbDataReader = sqlCommand.ExecuteReader();
                        while (sqlDbDataReader.Read())
                        {
                            retTable.Add(sqlDbDataReader.GetInt32(0), sqlDbDataReader.GetString(1));
                        }
                    }
                }
                finally
                {
                    this.CloseDatabase();
                }
            }
            return retTable;
        }
	}
}

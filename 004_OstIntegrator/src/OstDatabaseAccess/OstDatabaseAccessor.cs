/*
 * Opens and caches connections to OST databases. A database is either an Access .mdb file opened
 * through Jet OLE DB or a SQL Server database given as a server\database path. Connections are
 * kept in a static dictionary keyed by the upper-cased path, so all instances share them, and a
 * later request for the same path returns the stored connection. SQL Server opens use Windows
 * authentication, a supplied login and password, or a dialog that repeats until a connection opens
 * or the user cancels. GetDatabases lists the OST databases on a server, and GetOstFullPathString
 * builds the same upper-cased path form that serves as the cache key.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.IO;
using System.Collections.Generic;
using System.Globalization;

using OstIntegrator.Forms;

namespace OstIntegrator.OstDatabaseAccess
{
    class OstDatabaseAccessor
    {
        /// <summary>
        /// Path of the most recent connection this instance opened; a cache hit leaves it
        /// unchanged.
        /// </summary>
        private string m_DbPath;
        /// <summary>
        /// Static and shared by every instance; ClearDatabaseCache sets it to null.
        /// </summary>
        protected static Dictionary<string, DbConnection> m_databaseConnections = new Dictionary<string, DbConnection>();
        /// <summary>
        /// Server name SQL Server reports for the local machine; GetOstFullPathString replaces it
        /// with the workstation ID.
        /// </summary>
        public const string constLocal = "(local)";

        /// <summary>
        /// Builds a Windows-authentication connection string. A null database leaves Initial
        /// Catalog unset, so the connection goes to the login's default database, which
        /// GetDatabases relies on when listing databases.
        /// </summary>
        private static string BuildTrustedConnectionString(string server, string database)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = server ?? "";
            if (database != null)
                builder.InitialCatalog = database;
            builder.IntegratedSecurity = true;
            return builder.ConnectionString;
        }

        /// <summary>
        /// Builds a SQL Server login connection string; null arguments become empty strings.
        /// </summary>
        private static string BuildLoginConnectionString(string server, string database, string login, string password)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = server ?? "";
            builder.InitialCatalog = database ?? "";
            builder.UserID = login ?? "";
            builder.Password = password ?? "";
            return builder.ConnectionString;
        }

        /// <summary>
        /// Returns an open connection for path, or null after an error message or a cancelled
        /// dialog. The checks run in this order: the cache, an existing .mdb file, Windows
        /// authentication when login and password are both empty, a silent SQL login when both are
        /// given, and the logon dialog for every other case. That includes showUI false with only
        /// one of login and password given. Each successful SQL Server open records the server as
        /// the last SQL data source.
        /// </summary>
        public DbConnection GetDatabaseConnection(string path, bool showUI, string login, string password)
        {
            // Upper-casing makes cache lookups case-insensitive, and this same form is stored as
            // the key below.
            path = path.ToUpper();
            if (m_databaseConnections.ContainsKey(path))
            {
                DbConnection connection = m_databaseConnections[path];
                // The cached connection is returned as it is, without checking whether it is still
                // open; a cached object of any other type gives null.
                if (connection is OleDbConnection)
                    return (connection as OleDbConnection);
                if (connection is SqlConnection)
                    return (connection as SqlConnection);
                return null;
            }

            bool mdbOstDatabase = false;
            // The length test rejects paths with no name in front of the four-character .mdb
            // extension.
            if (path.Length > 4)
            {
                if (path.EndsWith(".mdb", true, CultureInfo.CurrentCulture))
                    mdbOstDatabase = true;
            }
            // A .mdb path that does not exist as a file falls through and is treated as a SQL
            // Server path.
            if (mdbOstDatabase && File.Exists(path))
            {
                string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0; Data Source = " + path;
                try
                {
                    OleDbConnection connection = new OleDbConnection(connectionString);
                    connection.Open();
                    m_databaseConnections.Add(path, connection);
                    m_DbPath = path;
                    return connection;
                }
                catch (Exception exc)
                {
                    Tools.DatabaseAccessErrorMessage(path, exc.Message);
                    return null;
                }
            }

            OstSettings settings = new OstSettings();
            string authType = settings.GetAuthenticationType();
            SqlConnection conn = null;

            /***********
             * This will connect to the database, with a finding password routine
             */
            string server = "";
            // Splits at the last backslash: "PC1\SQLEXPRESS\OST" gives server "PC1\SQLEXPRESS" and
            // database "OST". With no backslash, or only one at index 0, server stays empty and
            // database is the whole path.
            string database = path;
            int last = 0;
            last = path.Length - 1;
            for (; last >= 0; last--)
            {
                if (path[last] == '\\')
                    break;
            }
            if (last > 0)
            {
                server = path.Substring(0, last);
                database = path.Substring(server.Length + 1);
            }

            // Windows authentication is tried without a dialog when no UI is allowed or when it is
            // the saved default, but only if login and password are both empty strings.
            if (!showUI || (authType == OstSettings.authenticationWindows))
            {
                if ((login == "") && (password == ""))
                {
                    try
                    {
                        conn = new SqlConnection(BuildTrustedConnectionString(server, database));
                        conn.Open();
                        m_databaseConnections.Add(path, conn);
                        m_DbPath = path;
                        settings.SetLastSqlDataSource(server);
                        return conn;
                    }
                    catch (Exception exc)
                    {
                        Tools.DatabaseAccessErrorMessage(path, exc.Message);
                        return null;
                    }
                }
            }
            // Unlike the other branches, a success here does not return; the connection is cached
            // and recorded at the end of the method.
            if (!showUI && (login.Length > 0) && (password.Length > 0))
            {
                try
                {
                    conn = new SqlConnection(BuildLoginConnectionString(server, database, login, password));
                    conn.Open();
                }
                catch (Exception exc)
                {
                    Tools.DatabaseAccessErrorMessage(path, exc.Message);
                    return null;
                }
            }
            else
            {
                // The dialog starts from the parsed server and database. Each failed open shows a
                // message, logs the exception and shows the dialog again, so only Cancel or a
                // successful open ends the loop.
                OpenSqlDatabaseForm openSql = new OpenSqlDatabaseForm(server, database, true);
                while (conn == null)
                {
                    DialogResult result = openSql.ShowDialog();
                    if (result == DialogResult.Cancel)
                        return null;
                    try
                    {
                        // The choice made in the dialog can differ from the saved default, and it
                        // decides which connection string is built.
                        authType = openSql.GetAuthenticationType();
                        if (authType == OstSettings.authenticationSql)
                        {
                            login = openSql.GetLogin();
                            password = openSql.GetPassword();
                            conn = new SqlConnection(BuildLoginConnectionString(server, database, login, password));
                        }
                        else
                            conn = new SqlConnection(BuildTrustedConnectionString(server, database));
                        conn.Open();
                    }
                    catch (Exception exc)
                    {
                        MessageBox.Show("The database could not be opened with the values entered", "Logon Error", MessageBoxButtons.OK);
                        Tools.LogInfo("OstDatabaseAccessor.GetDatabaseConnection:  Logon failed:  Exception message=" + exc.Message);
                        conn = null;
                    }
                }
            }
            // Reached only with an open SqlConnection, either from the silent login branch or from
            // the dialog loop.
            m_databaseConnections.Add(path, conn);
            m_DbPath = path;
            settings.SetLastSqlDataSource(server);
            return conn;
        }

        /// <summary>
        /// Closes every cached connection that is open and then empties the dictionary;
        /// ConnectionState is a flags enum, hence the bitwise test. Exceptions while closing are
        /// ignored, and the shared field ends up null in either case.
        /// </summary>
        public void ClearDatabaseCache()
        {
            try
            {
                foreach (KeyValuePair<string, DbConnection> entry in m_databaseConnections)
                {
                    if (entry.Value is OleDbConnection)
                    {
                        OleDbConnection connection = entry.Value as OleDbConnection;
                        ConnectionState state = connection.State;
                        if ((state & ConnectionState.Open) != 0)
                            connection.Close();
                    }
                    else if (entry.Value is SqlConnection)
                    {
                        SqlConnection connection = entry.Value as SqlConnection;
                        ConnectionState state = connection.State;
                        if ((state & ConnectionState.Open) != 0)
                            connection.Close();
                    }
                }
                m_databaseConnections.Clear();
            }
            catch (Exception)
            {
            };
            m_databaseConnections = null;
        }

        /// <summary>
        /// Connects to server with Windows authentication and no catalog and reads the Databases
        /// schema collection. It then opens each database in turn and keeps only those that have
        /// the base tables AccessLevels, Bids and PayClasses. A database that cannot be opened or
        /// queried is skipped, and an outer failure returns the names found up to that point.
        /// </summary>
        public List<string> GetDatabases(string server)
        {
            List<string> databaseList = new List<string>();
            try
            {
                string connectString = BuildTrustedConnectionString(server, null);
                using (SqlConnection rootConnection = new SqlConnection(connectString))
                {
                    rootConnection.Open();
                    DataTable databaseTable = rootConnection.GetSchema("Databases");
                    rootConnection.Close();
                    foreach (DataRow dataRow in databaseTable.Rows)
                    {
                        string databaseName = dataRow["database_name"].ToString();
                        string testConnectString = BuildTrustedConnectionString(server, databaseName);
                        try
                        {
                            SqlConnection ostDatabaseTest = new SqlConnection(testConnectString);
                            try
                            {
                                SqlCommand command = ostDatabaseTest.CreateCommand();
                                command.CommandText = "select table_name as Name from INFORMATION_SCHEMA.TABLES where TABLE_TYPE = 'BASE TABLE'";
                                ostDatabaseTest.Open();
                                if ((ConnectionState.Open & ostDatabaseTest.State) != 0)
                                {
                                    DataTable tableSchema = new DataTable("Tables");
                                    List<string> tableNames = new List<string>();
                                    // CommandBehavior.CloseConnection closes the test connection
                                    // when the reader is closed after loading.
                                    tableSchema.Load(command.ExecuteReader(CommandBehavior.CloseConnection));
                                    foreach (DataRow tableRow in tableSchema.Rows)
                                        tableNames.Add(tableRow["Name"] as string);
                                    // Table names are matched exactly, case-sensitively.
                                    if (tableNames.Contains("AccessLevels") && tableNames.Contains("Bids") && tableNames.Contains("PayClasses"))
                                    {
                                        databaseList.Add(databaseName);
                                    }
                                }
                            }
                            catch (Exception) { };
                            ostDatabaseTest.Close();
                        }
                        catch (Exception exc)
                        {
                            Tools.AssertLog(false, "OstDatabaseAccessor.GetDatabases:  Non-ost database: " + exc.Message);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Tools.AssertLog(true, "OstDatabaseAccessor.GetDatabases:  Unexpected exception: " + exc.Message);
            };
            return databaseList;
        }

        /// <summary>
        /// Opens a Windows-authenticated connection and reads back the server's own DataSource and
        /// Database names, joined by a backslash and upper-cased. A leading (local) is replaced
        /// with the workstation ID, so "(local)\OST" on workstation PC1 becomes "PC1\OST". A
        /// failure to connect returns an empty string.
        /// </summary>
        public string GetOstFullPathString(string server, string database)
        {
            string fullPathString = "";
            SqlConnection conn = null;
            try
            {
                conn = new SqlConnection(BuildTrustedConnectionString(server, database));
                conn.Open();
                fullPathString = conn.DataSource + "\\" + conn.Database;
                try
                {
                    // Substring throws when the string is shorter than the prefix, and the empty
                    // catch then leaves the path unchanged.
                    if (fullPathString.Substring(0, constLocal.Length) == constLocal)
                        fullPathString = conn.WorkstationId + fullPathString.Substring(constLocal.Length);
                }
                catch { };

                conn.Close();
            }
            catch (Exception)
            {
            }
            fullPathString = fullPathString.ToUpper();
            return fullPathString;
        }
    }
}

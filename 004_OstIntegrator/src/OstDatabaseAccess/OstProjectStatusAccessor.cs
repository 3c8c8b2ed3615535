/*
 * Reads the list of job status names from an OST database at the given path. The connection comes
 * from OstDatabaseAccessor, and the concrete connection type decides whether the OleDb or
 * SqlClient command and reader run the shared query. The first column of each row is appended in
 * reader order, and any exception is swallowed, so callers get whatever was collected.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.Common;

namespace OstIntegrator.OstDatabaseAccess
{
    /// <summary>
    /// Implements methods to communicate with an OST database backup to extract project status information.
    /// </summary>
    class OstProjectStatusAccessor
    {
        #region SQL Query Strings
        /// <summary>
        /// The same query text serves both providers; column 0 of each row is the Name value.
        /// </summary>
        static private string m_JobStatuses_Name_SelectClause = "SELECT Name from JobStatuses";
        #endregion

        #region Public Functions

        public List<string> GetStatusNames(string path)
        {
            List<string> statusNames = new List<string>();

            OstDatabaseAccessor databaseAccessor = new OstDatabaseAccessor();
            // A null connection skips the query entirely and yields an empty list.
            DbConnection connection = databaseAccessor.GetDatabaseConnection(path, true, "", "");
            if (connection != null)
            {
                try
                {
                    // A connection of any other provider type matches neither branch and also
                    // returns an empty list.
                    if (connection is OleDbConnection)
                    {
                        OleDbConnection oleDbConnection = connection as OleDbConnection;
                        OleDbCommand jobCommand = new OleDbCommand(m_JobStatuses_Name_SelectClause, oleDbConnection);
                        OleDbDataReader jobReader = jobCommand.ExecuteReader();
                        while (jobReader.Read() == true)
                        {
                            // If a row throws while being read, the names collected before it are
                            // kept and returned.
                            statusNames.Add(jobReader.GetString(0));
                        }
                        jobReader.Close();
                    }
                    else if (connection is SqlConnection)
                    {
                        SqlConnection sqlConnection = connection as SqlConnection;
                        SqlCommand jobCommand = new SqlCommand(m_JobStatuses_Name_SelectClause, sqlConnection);
                        SqlDataReader jobReader = jobCommand.ExecuteReader();
                        while (jobReader.Read() == true)
                        {
                            statusNames.Add(jobReader.GetString(0));
                        }
                        jobReader.Close();
                    }
                }
                catch (Exception)
                {
                }
            }

            // Never null: it is empty on a failed connection, an unknown provider or an error
            // before the first row.
            return statusNames;
        }


        #endregion
    }
}

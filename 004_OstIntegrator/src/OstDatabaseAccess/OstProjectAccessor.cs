/*
 * Reads bid records from the Bids table, alone or joined with JobStatuses or BidProjects, over
 * either an OLE DB or a SQL Server connection obtained from OstDatabaseAccessor for the given
 * path. Each public method obtains its own connection, picks its branch by the connection's
 * runtime type, runs a fixed query and copies the rows into a list or a dictionary keyed by
 * Bids.UID. Joins use separate query strings per provider with the same meaning. Four methods
 * swallow every exception and return what was read before it; GetProjectDataList logs and
 * rethrows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.Common;

namespace OstIntegrator.OstDatabaseAccess
{


    /// <summary>
    /// Holds no instance data; only static query strings are shared, so an instance can be reused
    /// or created for each call.
    /// </summary>
    class OstProjectAccessor
    {
        /// <summary>
        /// One Bids row as returned by GetProjectDataList: the UID, the JobName column as
        /// projectName, and the GUID column.
        /// </summary>
        public class OstProjectData
        {
            public int projectUID;
            public string projectName;
            public string projectGUID;
        }

        /// <summary>
        /// Shared by GetProjectUids and GetProjectUidDictionary; it has no filter, so every Bids
        /// row is returned.
        /// </summary>
        private static string m_Bids_UID_SelectClause = "SELECT UID from Bids";  

        // Bids.JobStatusUID -> JobStatuses.UID ==> JobStatuses.Name

        private static string m_Bids_Status_AccessSelectClause =
            "SELECT Bids.UID, JobStatuses.Name " +
            "FROM Bids INNER JOIN JobStatuses ON Bids.JobStatusUID = JobStatuses.UID " ;

        /// <summary>
        /// Same join as the Access clause; in SQL Server a bare JOIN is an inner join, so bids
        /// without a matching JobStatuses row are left out with either provider.
        /// </summary>
        private static string m_Bids_Status_SqlSelectClause = 
            "SELECT Bids.UID, JobStatuses.Name " +
            "FROM Bids JOIN JobStatuses ON Bids.JobStatusUID = JobStatuses.UID ";

        // Bids.BidProjectUID -> BidProjects.UID ==> BidProjects.Name

        private static string m_Bids_BidProject_AccessSelectClause = 
            "SELECT Bids.UID, BidProjects.Name " +
            "FROM Bids INNER JOIN BidProjects ON Bids.BidProjectUID = BidProjects.UID " ;

        /// <summary>
        /// Also an inner join: bids whose BidProjectUID matches no BidProjects row do not appear in
        /// the result of GetBidProjects.
        /// </summary>
        private static string m_Bids_BidProject_SqlSelectClause =
            "SELECT Bids.UID, BidProjects.Name " +
            "FROM Bids JOIN BidProjects ON Bids.BidProjectUID = BidProjects.UID ";

        /// <summary>
        /// Excluding NULL JobName and GUID lets GetProjectDataList call GetString on those columns
        /// without an IsDBNull check.
        /// </summary>
        private static string m_Bids_ProjectData =
            "SELECT UID, JobName, GUID from Bids WHERE (JobName IS NOT NULL) AND (GUID IS NOT NULL) ";



        
        
        /// <summary>
        /// Returns the UID of every Bids row in database order. An empty list can mean no
        /// connection, an unsupported connection type, no rows, or an exception swallowed before
        /// the first row; the result does not tell these apart.
        /// </summary>
        public List<int> GetProjectUids(string path)
        {
            List<int> uidList = new List<int>()  ;

            OstDatabaseAccessor ostDatabaseAccessor = new OstDatabaseAccessor();

            // Every method in this class calls GetDatabaseConnection with true and two empty
            // strings, and runs commands on the result without opening it itself.
            DbConnection dbConnection = ostDatabaseAccessor.GetDatabaseConnection(path, true, "", "");
            
            if (dbConnection != null)
            {
                try
                {
                    // A connection of any other DbConnection type runs no query and yields an
                    // empty list.
                    if (dbConnection is OleDbConnection)
                    {
                        OleDbConnection oleDbConnection = dbConnection as OleDbConnection;
                        OleDbCommand oleDbCommand = new OleDbCommand(m_Bids_UID_SelectClause, oleDbConnection );
                        OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
                        
                        while (oleDbDataReader.Read())
                        {
                            uidList.Add(oleDbDataReader.GetInt32(0));
                        }

                        oleDbDataReader.Close();

                    }
                    else if (dbConnection is SqlConnection)
                    {
                        SqlConnection sqlConnection = dbConnection as SqlConnection;

                        SqlCommand sqlCommand = new SqlCommand(m_Bids_UID_SelectClause, sqlConnection);

                        SqlDataReader sqlReader = sqlCommand.ExecuteReader();
                        while (sqlReader.Read())
                        {
                            uidList.Add(sqlReader.GetInt32(0));
                        }

                        sqlReader.Close();
                    }
                }
                catch (Exception)
                {
                }

            }

            return uidList;
        }



        /// <summary>
        /// Maps each bid UID to the name of its job status through the inner join. A repeated UID,
        /// which Dictionary.Add rejects, or a NULL status name, which GetString cannot read, ends
        /// the loop; the exception is discarded and the partial dictionary is returned.
        /// </summary>
        public Dictionary<int, string> GetProjectStatuses(string path)
        {
            Dictionary<int, string> projectList = new Dictionary<int, string>();

            OstDatabaseAccessor ostDatabaseAccessor = new OstDatabaseAccessor();

            DbConnection dbConnection = ostDatabaseAccessor.GetDatabaseConnection(path, true, "", "");
            
            if (dbConnection != null)
            {
                try
                {
                    if (dbConnection is OleDbConnection)
                    {
                        OleDbConnection oleDbConnection = dbConnection as OleDbConnection;
                        OleDbCommand oleDbCommand = new OleDbCommand(m_Bids_Status_AccessSelectClause, oleDbConnection );
                        OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
                        
                        while (oleDbDataReader.Read())
                        {
                            projectList.Add(oleDbDataReader.GetInt32(0), oleDbDataReader.GetString(1));
                        }

                        oleDbDataReader.Close();

                    }
                    else if (dbConnection is SqlConnection)
                    {
                        SqlConnection sqlConnection = dbConnection as SqlConnection;

                        SqlCommand sqlCommand = new SqlCommand(m_Bids_Status_SqlSelectClause, sqlConnection);

                        SqlDataReader sqlReader = sqlCommand.ExecuteReader();
                        while (sqlReader.Read())
                        {
                            projectList.Add(sqlReader.GetInt32(0), sqlReader.GetString(1));
                        }

                        sqlReader.Close();
                    }
                }
                catch (Exception)
                {
                }

            }

            return projectList;
        }


        /// <summary>
        /// Maps each bid UID to the name of the BidProjects row it references, with the same error
        /// handling as GetProjectStatuses, so the result may be partial.
        /// </summary>
        public Dictionary<int, string> GetBidProjects(string path)
        {
            Dictionary<int, string> projectList = new Dictionary<int, string>();

            OstDatabaseAccessor ostDatabaseAccessor = new OstDatabaseAccessor();

            DbConnection dbConnection = ostDatabaseAccessor.GetDatabaseConnection(path, true, "", "");
            
            if (dbConnection != null)
            {
                try
                {
                    if (dbConnection is OleDbConnection)
                    {
                        OleDbConnection oleDbConnection = dbConnection as OleDbConnection;
                        OleDbCommand oleDbCommand = new OleDbCommand(m_Bids_BidProject_AccessSelectClause, oleDbConnection );
                        OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
                        
                        while (oleDbDataReader.Read())
                        {
                            projectList.Add(oleDbDataReader.GetInt32(0), oleDbDataReader.GetString(1));
                        }

                        oleDbDataReader.Close();

                    }
                    else if (dbConnection is SqlConnection)
                    {
                        SqlConnection sqlConnection = dbConnection as SqlConnection;

                        SqlCommand sqlCommand = new SqlCommand(m_Bids_BidProject_SqlSelectClause, sqlConnection);

                        SqlDataReader sqlReader = sqlCommand.ExecuteReader();
                        while (sqlReader.Read())
                        {
                            int uid = sqlReader.GetInt32(0);
                            string name = sqlReader.GetString(1);
                            projectList.Add(uid, name);
                        }

                        sqlReader.Close();
                    }
                }
                catch (Exception)
                {
                }

            }

            return projectList;
        }


        /// <summary>
        /// Builds a dictionary whose keys are the UIDs of all Bids rows and whose values are all 0,
        /// so only the keys carry information and lookups by UID use the dictionary's hashing.
        /// </summary>
        public Dictionary<int, int> GetProjectUidDictionary(string path)
        {
            // Get the project/job list
            Dictionary<int, int> projectUidDictionary = new Dictionary<int, int>();;
            OstDatabaseAccessor ostDatabaseAccessor = new OstDatabaseAccessor();
            DbConnection dbConnection = ostDatabaseAccessor.GetDatabaseConnection(path, true, "", "");
            
            if (dbConnection != null)
            {
                try
                {
                    // The same unfiltered UID query as GetProjectUids; a repeated UID would make
                    // Add throw, and the swallowed exception would leave the dictionary partial.
                    string sql = m_Bids_UID_SelectClause;
                    if ( dbConnection is OleDbConnection)
                    {
                        OleDbConnection oleDbConnection = dbConnection as OleDbConnection;
                        OleDbCommand oleDbCommand = new OleDbCommand(sql, oleDbConnection );
                        OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
                        while (oleDbDataReader.Read())
                        {
                            projectUidDictionary.Add(oleDbDataReader.GetInt32(0), 0);
                        }

                        oleDbDataReader.Close();

                    }
                    else if ( dbConnection is SqlConnection ) 
                    {
                        SqlConnection sqlConnection = dbConnection as SqlConnection;
                        SqlCommand sqlCommand = new SqlCommand(sql, sqlConnection );
                        SqlDataReader sqlReader = sqlCommand.ExecuteReader();
                        while ( sqlReader.Read() )
                        {
                            projectUidDictionary.Add(sqlReader.GetInt32(0), 0);
                        }

                        sqlReader.Close();
                    }
                }
                catch (Exception)
                {
                }
            }
            return projectUidDictionary;
        }

        /// <summary>
        /// Returns UID, job name and GUID for each bid that has both a job name and a GUID. Unlike
        /// the other methods in this class, an exception is logged through Tools.AssertLog and
        /// rethrown, so a read failure reaches the caller instead of yielding a partial list; with
        /// no connection the list is still empty.
        /// </summary>
        public List<OstProjectData> GetProjectDataList(string path)
        {
            List<OstProjectData> projectList = new List<OstProjectData>() ;
            OstDatabaseAccessor ostDatabaseAccessor = new OstDatabaseAccessor();
            DbConnection dbConnection = ostDatabaseAccessor.GetDatabaseConnection(path, true, "", "");
            if (dbConnection != null)
            {
                try
                {
                    string sql = m_Bids_ProjectData;
                    if (dbConnection is OleDbConnection)
                    {
                        OleDbConnection oleDbConnection = dbConnection as OleDbConnection;
                        OleDbCommand oleDbCommand = new OleDbCommand(sql, oleDbConnection);
                        OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();

                        while (oleDbDataReader.Read())
                        {
                            OstProjectData ostProjectData = new OstProjectData();
                            ostProjectData.projectUID = oleDbDataReader.GetInt32(0);
                            ostProjectData.projectName = oleDbDataReader.GetString(1);
                            ostProjectData.projectGUID = oleDbDataReader.GetString(2);
                            projectList.Add(ostProjectData);
                        }

                        oleDbDataReader.Close();

                    }
                    else if (dbConnection is SqlConnection)
                    {
                        SqlConnection sqlConnection = dbConnection as SqlConnection;
                        SqlCommand sqlCommand = new SqlCommand(sql, sqlConnection);
                        SqlDataReader sqlReader = sqlCommand.ExecuteReader();
                        while (sqlReader.Read())
                        {
                            OstProjectData ostProjectData = new OstProjectData();
                            ostProjectData.projectUID = sqlReader.GetInt32(0);
                            ostProjectData.projectName = sqlReader.GetString(1);
                            ostProjectData.projectGUID = sqlReader.GetString(2);
                            projectList.Add(ostProjectData);
                        }
                        sqlReader.Close();
                    }
                }
                catch (Exception ex)
                {
                    // The message is logged before rethrowing so the failure is recorded even if
                    // the caller catches the exception.
                    Tools.AssertLog(false, "OstDatabaseAccessor.GetProjectUidDictionary: Exception while accessing Bids table" + Environment.NewLine + "Exception message=" + ex.Message);
                    throw ex;
                }
            }
            return projectList;
        }
    }
}

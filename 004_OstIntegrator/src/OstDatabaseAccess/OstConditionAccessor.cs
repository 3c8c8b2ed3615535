/*
 * Reads condition records from the BidConditions and CdnTypes tables of the database at the given
 * path, over either an OLE DB or a SQL Server connection. Each method gets a connection from
 * OstDatabaseAccessor and picks its branch by the connection's runtime type. The template queries
 * share one column list, and GetConditionValues copies each row into a ConditionTemplate by column
 * position, scaling the four dimensions when the measure base is 1. GetConditionTemplates takes
 * the measure base from the caller, while GetConditionTemplate looks it up through
 * OstSettingsAccessor. Three public methods swallow exceptions and return what they collected
 * before the failure; GetConditionDataList logs and rethrows instead.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.Common;

namespace OstIntegrator.OstDatabaseAccess
{
    /// <summary>
    /// One BidConditions template row as filled by GetConditionValues; strings start empty and
    /// numbers at zero, so a NULL column leaves that default, or whatever a reused instance already
    /// held, in place.
    /// </summary>
    public class ConditionTemplate
    {
        public int uid;
        public int cdnTypeUID;
        public string guid = "";
        public string name = "";
        public short type;
        /// <summary>
        /// The four dimensions are stored already scaled: with measure base 1 a database value of
        /// 2.0 is kept as 50.8, otherwise it is kept unchanged.
        /// </summary>
        public double width;
        public double height;
        public double thickness;
        public double depth;
        /// <summary>
        /// Indexes 0..2 receive columns UOM1..UOM3; GetConditionValues writes each index directly,
        /// so the length must stay 3.
        /// </summary>
        public int[] uom = new int[3];
        /// <summary>
        /// Indexes 0..2 receive Quantity1..Quantity3 in the same way.
        /// </summary>
        public int[] quantity = new int[3];
    }

    /// <summary>
    /// Row from BidConditions for one project, filled by GetConditionDataList, where NULL columns
    /// become 0 or an empty string.
    /// </summary>
    public class OstConditionData
    {
        public int conditionUID;
        public int conditionRefNo;
        public string conditionName;
        public string conditionGUID;
        public int conditionTypeUid;

    }
    /// <summary>
    /// Holds no instance data; the only fields are static query strings, and every public method
    /// obtains its own accessor and connection per call.
    /// </summary>
    public class OstConditionAccessor
    {
        /// <summary>
        /// Column order here fixes the ordinals GetConditionValues reads, from 0 for UID to 14 for
        /// Quantity3, so adding or reordering columns means changing those ordinals too. The
        /// trailing space lets a FROM clause be appended directly.
        /// </summary>
        static string m_Condition_SelectClause =
        "SELECT UID, CdnTypeUID, GUID, Name, Type, Width, Height, Thickness, Depth, UOM1, UOM2, UOM3, Quantity1, Quantity2, Quantity3 ";

 		/// <summary>
 		/// The OLE DB variant tests the flag with the Yes literal, the SQL Server variant with 1;
 		/// both end in a space so GetConditionTemplate can append an AND condition.
 		/// </summary>
 		private static string m_Condition_Templates_FromWhereClauses_OleDb = 
			"FROM  BidConditions WHERE IsTemplate = Yes ";

		private static string m_Condition_Templates_FromWhereClauses_SQL = 
			"FROM  BidConditions WHERE IsTemplate = 1 ";		



        /// <summary>
        /// Maps CdnTypes.UID to CdnTypes.Name. Returns an empty dictionary when no connection is
        /// returned or the connection is neither OLE DB nor SQL Server. Any exception, such as a
        /// duplicate UID rejected by Dictionary.Add or a NULL name read with GetString, ends the
        /// read silently and leaves the entries added before it.
        /// </summary>
        public Dictionary<int, string> GetConditionTypes(string path)
        {
            Dictionary<int, string> conditionTypes = new Dictionary<int, string>();

            OstDatabaseAccessor ostAccessor = new OstDatabaseAccessor();

            // Every method here calls GetDatabaseConnection with the path, true and two empty
            // strings, and runs commands on the result without opening it itself.
            DbConnection dbConnection = ostAccessor.GetDatabaseConnection(path, true, "", "");
            if (dbConnection != null)
            {
                try
                {
                    // A connection of any other DbConnection type runs no query and returns the
                    // empty dictionary.
                    if (dbConnection is OleDbConnection)
                    {
                        OleDbConnection oleDbConnection = dbConnection as OleDbConnection;
                        OleDbCommand command = new OleDbCommand(m_ConditionTypes_Query, oleDbConnection);
                        OleDbDataReader reader = command.ExecuteReader();
                        while (reader.Read())
                        {
                            conditionTypes.Add(reader.GetInt32(0), reader.GetString(1));
                        }
                        reader.Close();
                    }
                    else if (dbConnection is SqlConnection)
                    {
                        SqlConnection sqlConnection = dbConnection as SqlConnection;
                        SqlCommand command = new SqlCommand(m_ConditionTypes_Query, sqlConnection);
                        SqlDataReader reader = command.ExecuteReader();
                        while (reader.Read())
                        {
                            conditionTypes.Add(reader.GetInt32(0), reader.GetString(1));
                        }
                        reader.Close();
                    }
                }
                catch (Exception)
                {
                }
            }
            return conditionTypes;
        }


        /// <summary>
        /// Returns every template row keyed by UID, with dimensions scaled by the caller-supplied
        /// measureBase. Errors are swallowed, so a failure partway through, including a duplicate
        /// UID, yields a partial dictionary.
        /// </summary>
        public Dictionary<int, ConditionTemplate> GetConditionTemplates(string path, int measureBase)
        {
            Dictionary<int, ConditionTemplate> conditionUidList = new Dictionary<int, ConditionTemplate>();


            OstDatabaseAccessor ostAccessor = new OstDatabaseAccessor();

            DbConnection dbConnection = ostAccessor.GetDatabaseConnection(path, true, "", "");
            if (dbConnection != null)
            {
                try
                {
                    if (dbConnection is OleDbConnection)
                    {
                        OleDbConnection oleDbConnection = dbConnection as OleDbConnection;

                        OleDbCommand command = new OleDbCommand(m_Condition_SelectClause + m_Condition_Templates_FromWhereClauses_OleDb, oleDbConnection);
                        OleDbDataReader reader = command.ExecuteReader();
                        while (reader.Read())
                        {
                            // A fresh instance for each row, so no values carry over from the
                            // previous row when a column is NULL.
                            ConditionTemplate conditionTemplate = new ConditionTemplate();
                            GetConditionValues(reader, measureBase, ref conditionTemplate);
                            conditionUidList.Add(conditionTemplate.uid, conditionTemplate);
                        }
                        reader.Close();
                    }
                    else if (dbConnection is SqlConnection)
                    {
                        SqlConnection sqlConnection = dbConnection as SqlConnection;
                        SqlCommand command = new SqlCommand(m_Condition_SelectClause + m_Condition_Templates_FromWhereClauses_SQL, sqlConnection);
                        SqlDataReader reader = command.ExecuteReader();
                        while (reader.Read())
                        {
                            ConditionTemplate conditionTemplate = new ConditionTemplate();
                            GetConditionValues(reader, measureBase, ref conditionTemplate);
                            conditionUidList.Add(conditionTemplate.uid, conditionTemplate);
                        }
                        reader.Close();
                    }
                }
                catch (Exception)
                {
                }
            }
            return conditionUidList;
        }


        /// <summary>
        /// Refreshes a template the caller identifies by its uid field: the UID is appended to the
        /// template query, e.g. uid 42 gives "... AND UID = 42". Returns true only if a row was
        /// copied; on false the object is left as passed in. Fields whose columns are NULL keep the
        /// values the caller's object already had.
        /// </summary>
        public bool GetConditionTemplate(string path, ref ConditionTemplate conditionTemplate)
        {
            OstSettingsAccessor ostSettingsAccessor = new OstSettingsAccessor();
            // Looked up per call from the same path, where GetConditionTemplates receives it as a
            // parameter instead.
            int measureBase = ostSettingsAccessor.GetMeasureBase(path);

            bool gotOne = false;
            OstDatabaseAccessor ostAccessor = new OstDatabaseAccessor();

            DbConnection dbConnection = ostAccessor.GetDatabaseConnection(path, true, "", "");
            if (dbConnection != null)
            {
                try
                {
                    if (dbConnection is OleDbConnection)
                    {
                        OleDbConnection oleDbConnection = dbConnection as OleDbConnection;

                        OleDbCommand command = new OleDbCommand(m_Condition_SelectClause + m_Condition_Templates_FromWhereClauses_OleDb + "AND UID = " + conditionTemplate.uid.ToString(), oleDbConnection);
                        OleDbDataReader reader = command.ExecuteReader();
                        // On the OLE DB side only the first matching row is copied.
                        if (reader.Read())
                        {
                            GetConditionValues(reader, measureBase, ref conditionTemplate);
                            gotOne = true;
                        }
                        reader.Close();
                    }
                    else if (dbConnection is SqlConnection)
                    {
                        SqlConnection sqlConnection = dbConnection as SqlConnection;
                        SqlCommand command = new SqlCommand(m_Condition_SelectClause + m_Condition_Templates_FromWhereClauses_SQL + "AND UID = " + conditionTemplate.uid.ToString(), sqlConnection);
                        SqlDataReader reader = command.ExecuteReader();
                        // On the SQL Server side each matching row is copied in turn, so if
                        // several rows matched, the last one's values would remain.
                        while (reader.Read())
                        {
                            GetConditionValues(reader, measureBase, ref conditionTemplate);
                            gotOne = true;
                        }
                        reader.Close();
                    }
                }
                catch (Exception)
                {
                }
            }

            return gotOne;
        }

        /// <summary>
        /// Copies one row, read by position in the order of m_Condition_SelectClause, into the
        /// given template. UID is read unconditionally; every other column is copied only when not
        /// NULL. A measureBase of 1 gives a factor of 25.4 for the four dimensions; any other value
        /// keeps 1.0. The typed getters expect exact column types (Int16 for Type, Int32 for UOM
        /// and quantity), so a mismatch throws into the caller's handler.
        /// </summary>
        protected void GetConditionValues(DbDataReader reader, int measureBase, ref ConditionTemplate conditionTemplate)
        {
            double conversionFactor = 1.0;

            if (measureBase == 1)
            {
                conversionFactor = 25.4;
            }


            conditionTemplate.uid = reader.GetInt32(0);
            if (!reader.IsDBNull(1)) conditionTemplate.cdnTypeUID = reader.GetInt32(1);
            if (!reader.IsDBNull(2)) conditionTemplate.guid = reader.GetString(2);
            if (!reader.IsDBNull(3)) conditionTemplate.name = reader.GetString(3);
            if (!reader.IsDBNull(4)) conditionTemplate.type = reader.GetInt16(4);
            if (!reader.IsDBNull(5)) conditionTemplate.width = reader.GetDouble(5) * conversionFactor;
            if (!reader.IsDBNull(6)) conditionTemplate.height = reader.GetDouble(6) * conversionFactor;
            if (!reader.IsDBNull(7)) conditionTemplate.thickness = reader.GetDouble(7) * conversionFactor;
            if (!reader.IsDBNull(8)) conditionTemplate.depth = reader.GetDouble(8) * conversionFactor;
            if (!reader.IsDBNull(9)) conditionTemplate.uom[0] = reader.GetInt32(9);
            if (!reader.IsDBNull(10)) conditionTemplate.uom[1] = reader.GetInt32(10);
            if (!reader.IsDBNull(11)) conditionTemplate.uom[2] = reader.GetInt32(11);
            if (!reader.IsDBNull(12)) conditionTemplate.quantity[0] = reader.GetInt32(12);
            if (!reader.IsDBNull(13)) conditionTemplate.quantity[1] = reader.GetInt32(13);
            if (!reader.IsDBNull(14)) conditionTemplate.quantity[2] = reader.GetInt32(14);
        }

        /// <summary>
        /// Ends just after the equals sign so GetConditionDataList can append the numeric project
        /// UID, e.g. 7 gives "... WHERE BidUID= 7".
        /// </summary>
        static string m_ConditionsInProject =
            "SELECT UID, CdnTypeUID, RefNo, Name, GUID from BidConditions WHERE BidUID= ";

        /// <summary>
        /// Used by GetConditionTypes; declared after it, which is fine because the static field is
        /// only read inside a method.
        /// </summary>
        static string m_ConditionTypes_Query = "SELECT UID, Name from CdnTypes";

        /// <summary>
        /// Lists the conditions whose BidUID equals projectUid, in the order the database returns
        /// them. A NULL type UID or reference number becomes 0, and a NULL name or GUID becomes an
        /// empty string. Unlike the other methods here, any exception is logged through
        /// Tools.AssertLog and rethrown; with no connection an empty list is returned.
        /// </summary>
        public List<OstConditionData> GetConditionDataList(string path, int projectUid)
        {
            List<OstConditionData> conditionData = new List<OstConditionData>();

            OstDatabaseAccessor ostAccessor = new OstDatabaseAccessor();

            DbConnection dbConnection = ostAccessor.GetDatabaseConnection(path, true, "", "");
            if (dbConnection != null)
            {
                try
                {
                    if (dbConnection is OleDbConnection)
                    {
                        OleDbConnection oleDbConnection = dbConnection as OleDbConnection;
                        string sql = m_ConditionsInProject + projectUid.ToString();
                        OleDbCommand oleDbCommand = new OleDbCommand(sql, oleDbConnection);
                        OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();

                        while (oleDbDataReader.Read())
                        {
                            OstConditionData data = new OstConditionData();
                            data.conditionUID = oleDbDataReader.GetInt32(0);
                            data.conditionTypeUid = oleDbDataReader.IsDBNull(1) ? 0 : oleDbDataReader.GetInt32(1);
                            data.conditionRefNo = oleDbDataReader.IsDBNull(2) ? 0 : oleDbDataReader.GetInt32(2);
                            data.conditionName = oleDbDataReader.IsDBNull(3) ? "" : oleDbDataReader.GetString(3);
                            data.conditionGUID = oleDbDataReader.IsDBNull(4) ? "" : oleDbDataReader.GetString(4);

                            // Only the OLE DB branch makes this call, whose condition is false
                            // when the name or GUID column is NULL; the row is added either way.
                            Tools.AssertLog((!oleDbDataReader.IsDBNull(3) && !oleDbDataReader.IsDBNull(4)), "OstDatabaseAccessor.GetConditionDataList:  Unexpected values");
                            conditionData.Add(data);
                        }

                        oleDbDataReader.Close();

                    }
                    else if (dbConnection is SqlConnection)
                    {
                        SqlConnection sqlConnection = dbConnection as SqlConnection;

                        string sql = m_ConditionsInProject + projectUid.ToString();

                        SqlCommand sqlCommand = new SqlCommand(sql, sqlConnection);

                        SqlDataReader sqlReader = sqlCommand.ExecuteReader();

                        while (sqlReader.Read())
                        {
                            OstConditionData data = new OstConditionData();
                            data.conditionUID = sqlReader.GetInt32(0);
                            data.conditionTypeUid = sqlReader.IsDBNull(1) ? 0 : sqlReader.GetInt32(1);
                            data.conditionRefNo = sqlReader.IsDBNull(2) ? 0 : sqlReader.GetInt32(2);
                            data.conditionName = sqlReader.IsDBNull(3) ? "" : sqlReader.GetString(3);
                            data.conditionGUID = sqlReader.IsDBNull(4) ? "" : sqlReader.GetString(4);

                            conditionData.Add(data);
                        }

                        sqlReader.Close();
                    }
                }
                catch (Exception ex)
                {
                    // The exception message is logged first so the failure is recorded even if the
                    // caller catches the rethrown exception.
                    Tools.AssertLog(false, "OstDatabaseAccessor.GetProjectUidDictionary: Exception while accessing BidConditions table" + Environment.NewLine + "Exception message=" + ex.Message);
                    throw ex;
                }
            }
            return conditionData;
        }

    }
}

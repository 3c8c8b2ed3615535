// Stand-in for the takeoff application's automation object (the COM coclass Ost3x.OSTOpen, 001's
// OSTOpenClass): selects a takeoff database, project and condition and reads the condition from
// BidConditions. Under Mono, Interaction.CreateObject finds it by its ProgId in the program's folder.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using Ost3xLib;

namespace TakeoffApplication
{
    /// <summary>
    /// The takeoff application's automation object. The SQL Server login comes from the environment
    /// variables OST_SQL_LOGIN and OST_SQL_PASSWORD; without OST_SQL_LOGIN, Windows authentication
    /// is used.
    /// </summary>
    [ComVisible(true)]
    [ProgId("Ost3x.OSTOpen")]
    public class OstOpenAutomation : OSTOpen
    {
        #region Fields

        /// <summary>
        /// Unit names by the codes held in BidConditions.UOM1..3 (10 is not used).
        /// </summary>
        private static readonly string[] m_uomNames = { "EA", "IN", "LF", "LY", "IN2", "SF", "SY", "SQ", "CF", "CY", "", "mm", "mm2", "m", "m2", "mm3", "m3" };

        // What the application's own window has highlighted; one window for all automation objects.
        private static string m_highlightedDatabase;
        private static int m_highlightedProjectUid;
        private static int m_highlightedConditionUid;

        private DbConnection m_connection;
        private string m_databaseName = "";
        private int m_projectUid;
        private int m_conditionUid;
        private List<int> m_conditionUids = new List<int>();
        private int m_conditionIndex;

        #endregion

        public event _IOSTOpenEvents_SwitchEventHandler Switch;
        public event _IOSTOpenEvents_CloseDatabaseEventHandler CloseDatabase;
        public event _IOSTOpenEvents_CloseApplicationEventHandler CloseApplication;

        /// <summary>
        /// Sets what the application's window shows highlighted, as its user would. A null or empty
        /// database, or a UID of 0 or less, means none.
        /// </summary>
        public static void Highlight(string database, int projectUid, int conditionUid)
        {
            m_highlightedDatabase = string.IsNullOrEmpty(database) ? null : database;
            m_highlightedProjectUid = projectUid;
            m_highlightedConditionUid = conditionUid;
        }

        #region Highlighted and selected objects

        public string HighlightedDatabase
        {
            get
            {
                if (m_highlightedDatabase == null)
                    throw new COMException("No highlighted database.");
                return m_highlightedDatabase;
            }
        }

        public int HighlightedProjectUID
        {
            get
            {
                if (m_highlightedProjectUid <= 0)
                    throw new COMException("No highlighted project.");
                return m_highlightedProjectUid;
            }
        }

        public int HighlightedConditionUID
        {
            get
            {
                if (m_highlightedConditionUid <= 0)
                    throw new COMException("No highlighted condition.");
                return m_highlightedConditionUid;
            }
        }

        public string DatabaseName { get { return m_databaseName; } }

        public int ProjectUID { get { return m_projectUid; } }

        public int ConditionUID { get { return m_conditionUid; } }

        /// <summary>
        /// Opens the database in the application's window, which then shows it highlighted.
        /// </summary>
        public void OpenDatabase(string bstrDatabase)
        {
            SelectDatabase(bstrDatabase);
            Highlight(bstrDatabase, 0, 0);
        }

        /// <summary>
        /// An existing ".mdb" opens through Jet; anything else is SERVER[\INSTANCE]\DATABASE.
        /// </summary>
        public void SelectDatabase(string bstrDatabase)
        {
            if (m_connection == null || !string.Equals(bstrDatabase, m_databaseName, StringComparison.OrdinalIgnoreCase))
            {
                DbConnection connection;
                if (bstrDatabase.EndsWith(".mdb", StringComparison.OrdinalIgnoreCase) && File.Exists(bstrDatabase))
                {
                    // Mono's OleDb is not implemented, and a half-made OleDbConnection ends the process from its finalizer.
                    if (Type.GetType("Mono.Runtime") != null)
                        throw new COMException("OleDb is not implemented.");
                    connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source = " + bstrDatabase);
                }
                else
                {
                    int last = bstrDatabase.LastIndexOf('\\');
                    SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
                    builder.DataSource = last > 0 ? bstrDatabase.Substring(0, last) : "";
                    builder.InitialCatalog = bstrDatabase.Substring(last + 1);
                    string login = Environment.GetEnvironmentVariable("OST_SQL_LOGIN");
                    if (string.IsNullOrEmpty(login))
                    {
                        builder.IntegratedSecurity = true;
                    }
                    else
                    {
                        builder.UserID = login;
                        builder.Password = Environment.GetEnvironmentVariable("OST_SQL_PASSWORD") ?? "";
                    }
                    connection = new SqlConnection(builder.ConnectionString);
                }
                connection.Open();
                if (m_connection != null)
                    m_connection.Close();
                m_connection = connection;
            }
            m_databaseName = bstrDatabase;
            m_projectUid = 0;
            m_conditionUid = 0;
        }

        public void SelectProjectByUID(int lUID)
        {
            using (DbCommand command = Command("SELECT COUNT(*) FROM Bids WHERE UID = @p0", lUID))
            {
                if (Convert.ToInt32(command.ExecuteScalar()) == 0)
                    throw new COMException("Project " + lUID + " not found.");
            }
            m_projectUid = lUID;
            m_conditionUid = 0;
        }

        public void SelectConditionByUID(int lUID)
        {
            SelectCondition("UID", lUID);
        }

        public void SelectConditionByRefNo(string bstrRefNo)
        {
            SelectCondition("RefNo", int.Parse(bstrRefNo, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Walks the selected project's conditions by UID; pUID is 0 past the last one.
        /// </summary>
        public void SelectFirstCondition(out int pUID)
        {
            m_conditionUids.Clear();
            using (DbCommand command = Command("SELECT UID FROM BidConditions WHERE BidUID = @p0 ORDER BY UID", m_projectUid))
            using (DbDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                    m_conditionUids.Add(Convert.ToInt32(reader.GetValue(0)));
            }
            m_conditionIndex = -1;
            SelectNextCondition(out pUID);
        }

        public void SelectNextCondition(out int pUID)
        {
            pUID = 0;
            if (++m_conditionIndex < m_conditionUids.Count)
            {
                m_conditionUid = m_conditionUids[m_conditionIndex];
                pUID = m_conditionUid;
            }
        }

        #endregion

        #region Selected condition

        /// <summary>
        /// The database holds inches; lMeasure 0 gives millimeters, 1 inches.
        /// </summary>
        public double get_ConditionWidth(int lMeasure) { return Number("Width") * Factor(lMeasure); }
        public double get_ConditionHeight(int lMeasure) { return Number("Height") * Factor(lMeasure); }
        public double get_ConditionDepth(int lMeasure) { return Number("Depth") * Factor(lMeasure); }
        public double get_ConditionThickness(int lMeasure) { return Number("Thickness") * Factor(lMeasure); }

        public void set_ConditionWidth(int lMeasure, double pVal) { SetDimension("Width", lMeasure, pVal); }
        public void set_ConditionDepth(int lMeasure, double pVal) { SetDimension("Depth", lMeasure, pVal); }
        public void set_ConditionThickness(int lMeasure, double pVal) { SetDimension("Thickness", lMeasure, pVal); }

        /// <summary>
        /// Takeoff amount of quantity slot 1..3, from BidConditions.QuantityTotal1..3 (Quantity1..3
        /// hold the slots' quantity types).
        /// </summary>
        public double get_ConditionQuantity(int lIndex)
        {
            return Number("QuantityTotal" + lIndex);
        }

        public string get_ConditionUOM(int lIndex)
        {
            object code;
            if (!ReadCondition().TryGetValue("UOM" + lIndex, out code))
                return "";
            int uom = Convert.ToInt32(code, CultureInfo.InvariantCulture);
            return (uom >= 0 && uom < m_uomNames.Length) ? m_uomNames[uom] : "";
        }

        /// <summary>
        /// &lt;XML_ROOT&gt;&lt;BidCondition/&gt;&lt;/XML_ROOT&gt; with the condition's non-null columns as attributes.
        /// </summary>
        public string ConditionXML
        {
            get
            {
                XmlDocument document = new XmlDocument();
                XmlElement condition = document.CreateElement("BidCondition");
                foreach (KeyValuePair<string, object> column in ReadCondition())
                    condition.SetAttribute(column.Key, Convert.ToString(column.Value, CultureInfo.InvariantCulture));
                document.AppendChild(document.CreateElement("XML_ROOT")).AppendChild(condition);
                return document.OuterXml;
            }
        }

        #endregion

        #region Calls whose data the takeoff database tables here do not hold

        public void SelectProjectByBidNo(string bstrBidNo) { throw new NotSupportedException(); }
        public double get_ConditionBidAreaQuantity(int lAreaUID, int lIndex) { throw new NotSupportedException(); }
        public void SortConditionList(int lOrder, int lDirection) { throw new NotSupportedException(); }
        public void SelectConditionByExternalID(int lExternalID) { throw new NotSupportedException(); }
        public void GetConditionFirstBidArea(out int pUID) { throw new NotSupportedException(); }
        public void GetConditionNextBidArea(out int pUID) { throw new NotSupportedException(); }
        public void SelectFirstChangedCondition(out int pUID) { throw new NotSupportedException(); }
        public void SelectNextChangedCondition(out int pUID) { throw new NotSupportedException(); }

        #endregion

        #region Helpers

        /// <summary>
        /// A command on the selected database with the values as parameters @p0, @p1, ... (Jet
        /// takes them by position).
        /// </summary>
        private DbCommand Command(string sql, params object[] values)
        {
            if (m_connection == null)
                throw new COMException("No selected database.");
            DbCommand command = m_connection.CreateCommand();
            command.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
            {
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@p" + i;
                parameter.Value = values[i];
                command.Parameters.Add(parameter);
            }
            return command;
        }

        /// <summary>
        /// Selects the selected project's condition whose column (a fixed name) holds the value.
        /// </summary>
        private void SelectCondition(string column, int value)
        {
            using (DbCommand command = Command("SELECT UID FROM BidConditions WHERE BidUID = @p0 AND " + column + " = @p1", m_projectUid, value))
            {
                object uid = command.ExecuteScalar();
                if (uid == null)
                    throw new COMException("Condition not found.");
                m_conditionUid = Convert.ToInt32(uid);
            }
        }

        /// <summary>
        /// The selected condition's non-null columns by name.
        /// </summary>
        private Dictionary<string, object> ReadCondition()
        {
            Dictionary<string, object> row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            using (DbCommand command = Command("SELECT * FROM BidConditions WHERE UID = @p0", m_conditionUid))
            using (DbDataReader reader = command.ExecuteReader())
            {
                if (!reader.Read())
                    throw new COMException("No selected condition.");
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    if (!reader.IsDBNull(i))
                        row[reader.GetName(i)] = reader.GetValue(i);
                }
            }
            return row;
        }

        /// <summary>
        /// A numeric column of the selected condition; null or absent gives 0.
        /// </summary>
        private double Number(string column)
        {
            object value;
            return ReadCondition().TryGetValue(column, out value) ? Convert.ToDouble(value, CultureInfo.InvariantCulture) : 0;
        }

        private static double Factor(int measure)
        {
            return measure == 0 ? 25.4 : 1.0;
        }

        private void SetDimension(string column, int measure, double value)
        {
            using (DbCommand command = Command("UPDATE BidConditions SET " + column + " = @p0 WHERE UID = @p1", value / Factor(measure), m_conditionUid))
            {
                if (command.ExecuteNonQuery() == 0)
                    throw new COMException("No selected condition.");
            }
        }

        #endregion
    }
}

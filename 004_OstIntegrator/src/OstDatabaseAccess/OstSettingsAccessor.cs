using System;
using System.Data.Common;

namespace OstIntegrator.OstDatabaseAccess
{
    /// <summary>
    /// Reads database-wide settings of an OST database. The measure base is kept in the one-row
    /// table Settings, column MeasureBase (1 = metric, any other value = imperial).
    /// </summary>
    class OstSettingsAccessor
    {
        #region SQL Query Strings
        /// <summary>
        /// Valid in both Access and SQL Server syntax; it runs on either connection.
        /// </summary>
        static private string m_Settings_MeasureBase_SelectClause = "SELECT MeasureBase FROM Settings";
        #endregion

        #region Public Functions

        /// <summary>
        /// Returns the database's measure base, or -1 when there is no connection, no row or the
        /// query fails, so that DatabaseInfo reads it again later.
        /// </summary>
        public int GetMeasureBase(string databasePath)
        {
            int measureBase = -1;
            OstDatabaseAccessor databaseAccessor = new OstDatabaseAccessor();
            DbConnection connection = databaseAccessor.GetDatabaseConnection(databasePath, true, "", "");
            if (connection != null)
            {
                try
                {
                    DbCommand command = connection.CreateCommand();
                    command.CommandText = m_Settings_MeasureBase_SelectClause;
                    object value = command.ExecuteScalar();
                    if (value != null && value != DBNull.Value)
                        measureBase = Convert.ToInt32(value);
                }
                catch (Exception)
                {
                }
            }
            return measureBase;
        }

        #endregion
    }
}

// Stand-in for the Pervasive driver's data file access (PervasiveDataFile, BaseRecord, PervasiveDataTable,
// TsioRecordType, TsioOpenMode). The Pervasive engine is absent: a data file here is a DataSet saved as XML
// with its schema, one table per record layout; header layouts are named H1, H2, ..., record layouts R1, R2, ...
using System;
using System.Collections.Generic;
using System.Data;
using Sage.EstPervasiveDriver.PInvoke;
using Sage.EstPervasiveDriverUtils;

namespace Sage.EstPervasiveDriver.PInvoke
{
    public enum TsioRecordType { RECORD_ONLY, RECORD_AND_HEADER }

    public enum TsioOpenMode { NORMAL, READONLY }
}

namespace Sage.EstPervasiveDriver.Record
{
    public class BaseRecord
    {
        public BaseRecord(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public class PervasiveDataFile
    {
        private readonly string m_fullPath;
        private readonly List<BaseRecord> m_headers = new List<BaseRecord>();
        private readonly List<BaseRecord> m_records = new List<BaseRecord>();

        public PervasiveDataFile(PervasiveDataFileInfo info, TsioOpenMode mode)
        {
            m_fullPath = info.FullPath;
            DataSet ds = new DataSet();
            ds.ReadXml(m_fullPath, XmlReadMode.ReadSchema);
            for (int i = 1; ds.Tables.Contains("H" + i); i++)
                m_headers.Add(new BaseRecord("H" + i));
            for (int i = 1; ds.Tables.Contains("R" + i); i++)
                m_records.Add(new BaseRecord("R" + i));
        }

        public List<BaseRecord> Headers { get { return m_headers; } }
        public List<BaseRecord> Records { get { return m_records; } }

        public PervasiveDataTable BuildDataTable(BaseRecord record)
        {
            return new PervasiveDataTable(m_fullPath, record.Name);
        }
    }
}

namespace Sage.EstPervasiveDriver
{
    /// <summary>One record layout of a data file as a DataTable: Fill reads it, Update writes it back.</summary>
    public class PervasiveDataTable : IDisposable
    {
        private readonly string m_fullPath;
        private readonly string m_name;
        private DataSet m_dataSet;

        public PervasiveDataTable(string fullPath, string name)
        {
            m_fullPath = fullPath;
            m_name = name;
        }

        public DataTable Table { get { return m_dataSet == null ? null : m_dataSet.Tables[m_name]; } }

        public bool Fill()
        {
            m_dataSet = new DataSet();
            m_dataSet.ReadXml(m_fullPath, XmlReadMode.ReadSchema);
            return Table != null;
        }

        public bool Update()
        {
            if (m_dataSet == null)
                return false;
            m_dataSet.WriteXml(m_fullPath, XmlWriteMode.WriteSchema);
            return true;
        }

        public void Dispose()
        {
            m_dataSet = null;
        }
    }

    /// <summary>How the driver answers the engine's password prompt, for the whole process.</summary>
    public static class PervasiveDataFileSettings
    {
        public enum PasswordMode { Application, Internal }

        public static PasswordMode GlobalPasswordMode { get; private set; }

        public static void SetGlobalPasswordMode(PasswordMode mode)
        {
            GlobalPasswordMode = mode;
        }
    }
}

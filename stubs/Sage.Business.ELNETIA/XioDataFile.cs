// Stand-ins for Sage.Data.ELNETIA (DataFolder, XioDataFile, CursorMode, TSMarshalDataException,
// PervasiveExceptionHandler) of the maker's Sage.Data.ELNETIA library. A data file here is a text
// file whose first line is "SecurityID=<activity name>"; a file without it cannot be read.
using System;
using System.IO;
using System.Text;
using Sage.Windows.Forms.Controls;

namespace Sage.Data.ELNETIA
{
    public enum CursorMode
    {
        Locked,
        Exclusive
    }

    public class TSMarshalDataException : Exception
    {
        public TSMarshalDataException(string message) : base(message)
        {
        }
    }

    public class DataFolder
    {
        public DataFolder(string path, CursorMode mode, string userName, string password, bool open)
        {
            Path = path;
        }

        public string Path { get; private set; }
    }

    public class XioDataFile
    {
        private const string Header = "SecurityID=";
        private FileStream m_stream;
        private string m_rest;

        public XioDataFile(DataFolder folder)
        {
        }

        public string SecurityID { get; private set; }

        public void Open(string file, CursorMode mode)
        {
            m_stream = new FileStream(file, FileMode.Open, mode == CursorMode.Exclusive ? FileAccess.ReadWrite : FileAccess.Read,
                mode == CursorMode.Exclusive ? FileShare.Read : FileShare.ReadWrite);
            string text = new StreamReader(m_stream, Encoding.UTF8).ReadToEnd();
            if (!text.StartsWith(Header))
            {
                Close();
                throw new TSMarshalDataException("not a data file");
            }
            int end = text.IndexOf('\n');
            SecurityID = (end < 0 ? text.Substring(Header.Length) : text.Substring(Header.Length, end - Header.Length)).TrimEnd('\r');
            m_rest = end < 0 ? string.Empty : text.Substring(end + 1);
        }

        public void ChangeSecurityID(string securityId)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(Header + securityId + "\n" + m_rest);
            m_stream.SetLength(0);
            m_stream.Write(bytes, 0, bytes.Length);
            SecurityID = securityId;
        }

        public void Close()
        {
            if (m_stream != null)
            {
                m_stream.Dispose();
                m_stream = null;
            }
        }
    }

    public class PervasiveExceptionHandler
    {
        /// <summary>Reports data file errors; others are left to the caller.</summary>
        public bool HandleException(Exception exception, string caption, ReportError reportError)
        {
            if (!(exception is TSMarshalDataException))
            {
                return false;
            }
            reportError(caption, exception.Message);
            return true;
        }
    }
}

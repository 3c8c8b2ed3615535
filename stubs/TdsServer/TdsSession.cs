// Stand-in for Microsoft SQL Server: one client connection speaking TDS 7.4 (pre-login, SQL login, SQL batches and
// sp_executesql), running each statement on the SQLite file of the database named at login.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using Mono.Data.Sqlite;

namespace TdsServer
{
    /// <summary>
    /// Serves one TCP client until it disconnects.
    /// </summary>
    public class TdsSession
    {
        #region Fields

        private static readonly byte[] m_collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        private static readonly DateTime m_baseDate = new DateTime(1900, 1, 1);

        private readonly TcpClient m_client;
        private readonly NetworkStream m_stream;
        private readonly string m_folder;
        private readonly string m_login;
        private readonly string m_password;
        private int m_packetSize = 4096;
        private string m_databaseName = "";
        private SqliteConnection m_database;

        #endregion

        public TdsSession(TcpClient client, string folder, string login, string password)
        {
            m_client = client;
            m_stream = client.GetStream();
            m_folder = folder;
            m_login = login;
            m_password = password;
        }

        public void Run()
        {
            try
            {
                byte type;
                byte[] message;
                while ((message = ReadMessage(out type)) != null)
                {
                    // Other message types, such as the transaction manager requests (type 0x0E)
                    // that SqlClient sends for BeginTransaction, get no reply here, while SQL
                    // Server answers them.
                    if (type == 0x12)
                        PreLogin();
                    else if (type == 0x10)
                        Login(message);
                    else if (type == 0x01)
                        Batch(message);
                    else if (type == 0x03)
                        Rpc(message);
                    else if (type == 0x06)
                        Send(Done(0xFD, 0x20, 0, 0));
                }
            }
            catch (IOException)
            {
            }
            finally
            {
                if (m_database != null)
                    m_database.Dispose();
                m_client.Close();
            }
        }

        #region Messages

        /// <summary>
        /// Joins packets up to the end of the message; null when the client has gone.
        /// </summary>
        private byte[] ReadMessage(out byte type)
        {
            MemoryStream message = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            while (true)
            {
                if (!ReadFully(header, 8))
                    return null;
                type = header[0];
                byte[] body = new byte[((header[2] << 8) | header[3]) - 8];
                if (!ReadFully(body, body.Length))
                    return null;
                message.Write(body, 0, body.Length);
                if ((header[1] & 0x01) != 0)
                    return message.ToArray();
            }
        }

        private bool ReadFully(byte[] buffer, int count)
        {
            for (int read = 0, n; read < count; read += n)
            {
                n = m_stream.Read(buffer, read, count - read);
                if (n == 0)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Sends a reply (type 4) split at the negotiated packet size.
        /// </summary>
        private void Send(byte[] data)
        {
            int chunk = m_packetSize - 8;
            byte packetId = 1;
            for (int offset = 0; offset < data.Length || offset == 0; offset += chunk)
            {
                int length = Math.Min(chunk, data.Length - offset);
                bool last = offset + length >= data.Length;
                byte[] packet = new byte[length + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)((length + 8) >> 8);
                packet[3] = (byte)(length + 8);
                packet[6] = packetId++;
                Buffer.BlockCopy(data, offset, packet, 8, length);
                m_stream.Write(packet, 0, packet.Length);
                if (last)
                    break;
            }
        }

        private void PreLogin()
        {
            // VERSION 15.0.2000, ENCRYPTION not supported, INSTOPT, THREADID (empty), MARS off.
            byte[] reply = {
                0x00, 0, 26, 0, 6, 0x01, 0, 32, 0, 1, 0x02, 0, 33, 0, 1, 0x03, 0, 34, 0, 0, 0x04, 0, 34, 0, 1, 0xFF,
                15, 0, 0x07, 0xD0, 0, 0, 0x02, 0x00, 0x00 };
            Send(reply);
        }

        private void Login(byte[] message)
        {
            m_packetSize = BitConverter.ToInt32(message, 8);
            string user = LoginString(message, 40);
            byte[] password = Encoding.Unicode.GetBytes(LoginString(message, 44));
            for (int i = 0; i < password.Length; i++)
            {
                int b = password[i] ^ 0xA5;
                password[i] = (byte)(((b << 4) & 0xF0) | (b >> 4));
            }
            string database = LoginString(message, 68);
            Console.WriteLine("Login " + user + " to " + database);

            // Without -login, m_login is null and every name and password is accepted, unlike SQL
            // Server, which checks them.
            if (m_login != null && (user != m_login || Encoding.Unicode.GetString(password) != m_password))
            {
                Send(Error(18456, 14, "Login failed for user '" + user + "'."));
                return;
            }
            string file = Directory.GetFiles(m_folder, "*.sqlite").FirstOrDefault(
                f => string.Equals(Path.GetFileNameWithoutExtension(f), database, StringComparison.OrdinalIgnoreCase));
            if (file == null)
            {
                Send(Error(4060, 11, "Cannot open database \"" + database + "\" requested by the login. The login failed."));
                return;
            }
            m_databaseName = Path.GetFileNameWithoutExtension(file);
            m_database = new SqliteConnection("Data Source=" + file);
            m_database.Open();

            TdsWriter w = new TdsWriter();
            EnvChange(w, 1, Encoding.Unicode.GetBytes(m_databaseName), true);
            EnvChange(w, 7, m_collation, false);
            EnvChange(w, 2, Encoding.Unicode.GetBytes("us_english"), true);
            EnvChange(w, 4, Encoding.Unicode.GetBytes(m_packetSize.ToString()), true);
            byte[] program = Encoding.Unicode.GetBytes("TdsServer");
            w.Write((byte)0xAD);
            w.Write((ushort)(10 + program.Length));
            w.Write((byte)1);
            // The LOGINACK always claims TDS 7.4 and server 15.0.2000, whatever the client asked
            // for, while SQL Server answers with a TDS version the client supports.
            w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04, (byte)(program.Length / 2) });
            w.Write(program);
            w.Write(new byte[] { 15, 0, 0x07, 0xD0 });
            w.Write(Done(0xFD, 0, 0, 0));
            Send(w.ToArray());
        }

        private static string LoginString(byte[] message, int position)
        {
            int offset = BitConverter.ToUInt16(message, position);
            int length = BitConverter.ToUInt16(message, position + 2);
            return Encoding.Unicode.GetString(message, offset, length * 2);
        }

        /// <summary>
        /// An ENVCHANGE with an empty old value; text values are counted in characters.
        /// </summary>
        private static void EnvChange(TdsWriter w, byte type, byte[] value, bool text)
        {
            w.Write((byte)0xE3);
            w.Write((ushort)(3 + value.Length));
            w.Write(type);
            w.Write((byte)(text ? value.Length / 2 : value.Length));
            w.Write(value);
            w.Write((byte)0);
        }

        private void Batch(byte[] message)
        {
            int headers = BitConverter.ToInt32(message, 0);
            Send(Execute(Encoding.Unicode.GetString(message, headers, message.Length - headers), new List<SqliteParameter>(), false));
        }

        /// <summary>
        /// Only sp_executesql: the statement, its parameter declarations, then the parameter values.
        /// </summary>
        private void Rpc(byte[] message)
        {
            int position = BitConverter.ToInt32(message, 0);
            int nameLength = BitConverter.ToUInt16(message, position);
            string procedure = nameLength == 0xFFFF ? "#" + BitConverter.ToUInt16(message, position + 2) : Encoding.Unicode.GetString(message, position + 2, nameLength * 2);
            position += (nameLength == 0xFFFF ? 4 : 2 + nameLength * 2) + 2;
            // ProcID 10 is sp_executesql in TDS; any other procedure, a user one or sp_prepare
            // alike, gets error 2812 here where SQL Server would run it.
            if (procedure != "#10" && !procedure.EndsWith("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                Send(Error(2812, 16, "Could not find stored procedure '" + procedure + "'."));
                return;
            }
            TdsReader reader = new TdsReader(message, position);
            string sql = "";
            List<SqliteParameter> parameters = new List<SqliteParameter>();
            for (int i = 0; reader.Position < message.Length && message[reader.Position] != 0xFF; i++)
            {
                string name = reader.ReadBVarChar();
                reader.Position++; // status flags
                object value = reader.ReadTypedValue();
                // Value 0 is the statement text and value 1, the declaration list, is dropped; the
                // rest bind to SQLite by name only, so the declared types are not applied as SQL
                // Server applies them.
                if (i == 0)
                    sql = (string)value;
                else if (i > 1)
                    parameters.Add(new SqliteParameter(name, value ?? DBNull.Value));
            }
            Send(Execute(sql, parameters, true));
        }

        #endregion

        #region Statements

        /// <summary>
        /// Runs one statement and encodes its result set or row count; a failure becomes an ERROR token.
        /// </summary>
        private byte[] Execute(string sql, List<SqliteParameter> parameters, bool rpc)
        {
            Console.WriteLine(m_databaseName + "> " + sql.Trim() + string.Concat(parameters.Select(p => " " + p.ParameterName + "=" + p.Value)));
            TdsWriter w = new TdsWriter();
            try
            {
                using (SqliteCommand command = new SqliteCommand(sql, m_database))
                {
                    command.Parameters.AddRange(parameters.ToArray());
                    // The reader is never moved on with NextResult, so at most one result set is
                    // sent, while SQL Server sends one for each SELECT in a batch.
                    using (SqliteDataReader reader = command.ExecuteReader())
                    {
                        bool rows = reader.FieldCount > 0;
                        long count = rows ? WriteResults(w, reader) : reader.RecordsAffected;
                        // The client counts records affected only for commands other than SELECT (0xC1).
                        w.Write(Done(rpc ? (byte)0xFF : (byte)0xFD, 0x11, rows ? (ushort)0xC1 : (ushort)0xC5, Math.Max(count, 0)));
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("  error: " + ex.Message);
                // Every failure becomes error 50000, severity 16, carrying the SQLite message,
                // instead of the number SQL Server would report.
                return Error(50000, 16, ex.Message);
            }
            if (rpc)
            {
                // The RETURNSTATUS is always 0 and no output parameter values follow, unlike SQL
                // Server, which returns them for parameters marked as output.
                w.Write((byte)0x79);
                w.Write(0);
                w.Write(Done(0xFE, 0, 0xE0, 0));
            }
            else
            {
                w.Write(Done(0xFD, 0, 0, 0));
            }
            return w.ToArray();
        }

        /// <summary>
        /// COLMETADATA and ROWs; each column's type comes from its declared SQL Server type name.
        /// </summary>
        private static long WriteResults(TdsWriter w, SqliteDataReader reader)
        {
            int fields = reader.FieldCount;
            string[] types = new string[fields];
            w.Write((byte)0x81);
            w.Write((ushort)fields);
            for (int i = 0; i < fields; i++)
            {
                types[i] = TdsType(reader.GetDataTypeName(i));
                w.Write(0);
                w.Write((ushort)0x0001);
                switch (types[i])
                {
                    case "int8": w.Write(new byte[] { 0x26, 8 }); break;
                    case "int4": w.Write(new byte[] { 0x26, 4 }); break;
                    case "int2": w.Write(new byte[] { 0x26, 2 }); break;
                    case "int1": w.Write(new byte[] { 0x26, 1 }); break;
                    case "bit": w.Write(new byte[] { 0x68, 1 }); break;
                    case "float": w.Write(new byte[] { 0x6D, 8 }); break;
                    case "datetime": w.Write(new byte[] { 0x6F, 8 }); break;
                    case "guid": w.Write(new byte[] { 0x24, 16 }); break;
                    // Any other column, varchar, char, text or binary included, is described as
                    // NVARCHAR with 8000 bytes and sent as text, where SQL Server keeps each
                    // column's own type.
                    default: w.Write((byte)0xE7); w.Write((ushort)8000); w.Write(m_collation); break;
                }
                w.WriteBVarChar(reader.GetName(i));
            }
            long rows = 0;
            for (; reader.Read(); rows++)
            {
                w.Write((byte)0xD1);
                for (int i = 0; i < fields; i++)
                {
                    object value = reader.GetValue(i);
                    bool isNull = value == null || value is DBNull;
                    switch (types[i])
                    {
                        case "int8": w.WriteN(isNull ? null : BitConverter.GetBytes(Convert.ToInt64(value))); break;
                        case "int4": w.WriteN(isNull ? null : BitConverter.GetBytes(Convert.ToInt32(value))); break;
                        case "int2": w.WriteN(isNull ? null : BitConverter.GetBytes(Convert.ToInt16(value))); break;
                        case "int1": w.WriteN(isNull ? null : new[] { Convert.ToByte(value) }); break;
                        case "bit": w.WriteN(isNull ? null : new[] { Convert.ToBoolean(value) ? (byte)1 : (byte)0 }); break;
                        case "float": w.WriteN(isNull ? null : BitConverter.GetBytes(Convert.ToDouble(value))); break;
                        case "guid": w.WriteN(isNull ? null : (value is Guid ? (Guid)value : new Guid(value.ToString())).ToByteArray()); break;
                        case "datetime":
                            if (isNull)
                            {
                                w.WriteN(null);
                                break;
                            }
                            DateTime date = Convert.ToDateTime(value);
                            w.WriteN(BitConverter.GetBytes((date.Date - m_baseDate).Days)
                                .Concat(BitConverter.GetBytes((uint)(date.TimeOfDay.TotalMilliseconds * 0.3))).ToArray());
                            break;
                        default:
                            if (isNull)
                            {
                                w.Write((ushort)0xFFFF);
                                break;
                            }
                            byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
                            w.Write((ushort)text.Length);
                            w.Write(text);
                            break;
                    }
                }
            }
            return rows;
        }

        /// <summary>
        /// Maps a declared type (or, for an expression, the .NET type name SQLite reports) to the TDS type sent.
        /// </summary>
        private static string TdsType(string declared)
        {
            string type = (declared ?? "").ToLowerInvariant();
            if (type.Contains("bigint")) return "int8";
            if (type.Contains("smallint") || type == "int16") return "int2";
            if (type.Contains("tinyint") || type == "byte") return "int1";
            if (type == "bit" || type == "boolean") return "bit";
            if (type.Contains("int")) return "int4";
            // decimal and numeric columns go out as 8-byte FLTN floats, not as the DECIMALN that
            // SQL Server sends, and every date-like column as an 8-byte DATETIME.
            if (type.Contains("float") || type.Contains("real") || type.Contains("double") || type.Contains("decimal") || type.Contains("numeric")) return "float";
            if (type.Contains("date")) return "datetime";
            if (type.Contains("uniqueidentifier") || type == "guid") return "guid";
            return "nvarchar";
        }

        /// <summary>
        /// DONE (0xFD), DONEPROC (0xFE) or DONEINPROC (0xFF).
        /// </summary>
        private static byte[] Done(byte token, ushort status, ushort command, long count)
        {
            TdsWriter w = new TdsWriter();
            w.Write(token);
            w.Write(status);
            w.Write(command);
            w.Write(count);
            return w.ToArray();
        }

        private byte[] Error(int number, byte severity, string message)
        {
            byte[] text = Encoding.Unicode.GetBytes(message);
            byte[] server = Encoding.Unicode.GetBytes("TdsServer");
            TdsWriter w = new TdsWriter();
            w.Write((byte)0xAA);
            w.Write((ushort)(4 + 1 + 1 + 2 + text.Length + 1 + server.Length + 1 + 4));
            w.Write(number);
            w.Write((byte)1);
            w.Write(severity);
            w.Write((ushort)(text.Length / 2));
            w.Write(text);
            w.Write((byte)(server.Length / 2));
            w.Write(server);
            w.Write((byte)0);
            w.Write(1);
            w.Write(Done(0xFD, 0x02, 0, 0));
            return w.ToArray();
        }

        #endregion
    }
}

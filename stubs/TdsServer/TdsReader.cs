// Stand-in for Microsoft SQL Server: reads RPC parameters (TYPE_INFO and value) as the client sends them.
using System;
using System.IO;
using System.Text;

namespace TdsServer
{
    public class TdsReader
    {
        private readonly byte[] m_data;

        public int Position;

        public TdsReader(byte[] data, int position)
        {
            m_data = data;
            Position = position;
        }

        public string ReadBVarChar()
        {
            int length = m_data[Position++] * 2;
            Position += length;
            return Encoding.Unicode.GetString(m_data, Position - length, length);
        }

        /// <summary>
        /// The parameter's value as a .NET value, null for NULL.
        /// </summary>
        public object ReadTypedValue()
        {
            byte type = m_data[Position++];
            switch (type)
            {
                case 0x26: // INTN
                case 0x68: // BITN
                case 0x6D: // FLTN
                case 0x6F: // DATETIMN
                case 0x24: // GUID
                    Position++;
                    byte[] value = Take(m_data[Position++]);
                    if (value.Length == 0)
                        return null;
                    if (type == 0x68)
                        return value[0] != 0;
                    if (type == 0x24)
                        return new Guid(value).ToString();
                    if (type == 0x6D)
                        return value.Length == 4 ? BitConverter.ToSingle(value, 0) : BitConverter.ToDouble(value, 0);
                    if (type == 0x6F)
                        return value.Length == 4
                            ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(value, 0)).AddMinutes(BitConverter.ToUInt16(value, 2))
                            : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(value, 0)).AddMilliseconds(BitConverter.ToUInt32(value, 4) / 0.3);
                    return value.Length == 1 ? value[0] : value.Length == 2 ? BitConverter.ToInt16(value, 0)
                        : value.Length == 4 ? BitConverter.ToInt32(value, 0) : (object)BitConverter.ToInt64(value, 0);
                case 0x6A: // DECIMALN
                case 0x6C: // NUMERICN
                    Position += 2;
                    int scale = m_data[Position++];
                    byte[] number = Take(m_data[Position++]);
                    if (number.Length == 0)
                        return null;
                    decimal result = 0;
                    for (int i = number.Length - 1; i > 0; i--)
                        result = result * 256 + number[i];
                    return (number[0] == 0 ? -result : result) / (decimal)Math.Pow(10, scale);
                case 0xE7: // NVARCHAR
                case 0xEF: // NCHAR
                case 0xA7: // VARCHAR
                case 0xAF: // CHAR
                case 0xA5: // VARBINARY
                case 0xAD: // BINARY
                    int maxLength = BitConverter.ToUInt16(m_data, Position);
                    Position += (type == 0xA5 || type == 0xAD) ? 2 : 7;
                    byte[] bytes = maxLength == 0xFFFF ? ReadPlp() : ReadUShortLength();
                    if (bytes == null || type == 0xA5 || type == 0xAD)
                        return bytes;
                    // VARCHAR and CHAR bytes are decoded with Encoding.Default, and the five
                    // collation bytes skipped above are ignored, whereas SQL Server uses the
                    // collation's code page.
                    return (type == 0xE7 || type == 0xEF) ? Encoding.Unicode.GetString(bytes) : Encoding.Default.GetString(bytes);
                default:
                    // Parameters of other types, such as MONEYN, DATEN, TIMEN, DATETIME2N,
                    // DATETIMEOFFSETN or XML, end here with NotSupportedException, though SQL
                    // Server accepts them.
                    throw new NotSupportedException("Parameter type 0x" + type.ToString("X2"));
            }
        }

        private byte[] Take(int count)
        {
            byte[] bytes = new byte[count];
            Buffer.BlockCopy(m_data, Position, bytes, 0, count);
            Position += count;
            return bytes;
        }

        private byte[] ReadUShortLength()
        {
            int length = BitConverter.ToUInt16(m_data, Position);
            Position += 2;
            return length == 0xFFFF ? null : Take(length);
        }

        /// <summary>
        /// Partially length-prefixed data: total length (8 bytes), then chunks ended by a zero length.
        /// </summary>
        private byte[] ReadPlp()
        {
            ulong total = BitConverter.ToUInt64(m_data, Position);
            Position += 8;
            if (total == ulong.MaxValue)
                return null;
            MemoryStream data = new MemoryStream();
            for (int length; (length = BitConverter.ToInt32(m_data, Position)) > 0; )
            {
                Position += 4;
                data.Write(Take(length), 0, length);
            }
            Position += 4;
            return data.ToArray();
        }
    }
}

// Stand-in for Microsoft SQL Server: writes TDS tokens (little-endian values, length-prefixed data).
using System.IO;
using System.Text;

namespace TdsServer
{
    public class TdsWriter : BinaryWriter
    {
        public TdsWriter() : base(new MemoryStream())
        {
        }

        /// <summary>
        /// A nullable fixed-size value: its length byte (0 for null), then the bytes.
        /// </summary>
        public void WriteN(byte[] value)
        {
            Write((byte)(value == null ? 0 : value.Length));
            if (value != null)
                Write(value);
        }

        /// <summary>
        /// B_VARCHAR: a character count byte, then UTF-16.
        /// </summary>
        public void WriteBVarChar(string text)
        {
            Write((byte)text.Length);
            Write(Encoding.Unicode.GetBytes(text));
        }

        public byte[] ToArray()
        {
            Flush();
            return ((MemoryStream)BaseStream).ToArray();
        }
    }
}

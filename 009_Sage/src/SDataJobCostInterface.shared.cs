/*
 * Holds a most-recently-used list of strings plus the last entry chosen, and converts it to and
 * from XML with XmlSerializer, either through a file or through a string. Serialize and
 * Deserialize form matching pairs, so text written by one overload can be read back by the
 * matching overload.
 */
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Sage
{
    public class MRU
    {
        public string Last = string.Empty;
        public List<string> List = new List<string>( );

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create an MRU during
        /// deserialization.
        /// </summary>
        public MRU( )
        {
        }

        /// <summary>
        /// Serialize this class to a file
        /// </summary>
        /// <param name="file">File to write this to</param>
        public void Serialize( FileInfo file )
        {

            // GetType() gives the runtime type, so a derived instance is written with its own
            // type, while both Deserialize overloads always read as MRU.
            XmlSerializer serializer = new XmlSerializer( GetType( ) );

            // This StreamWriter constructor replaces any content already in the file at that path.
            using ( StreamWriter writer = new StreamWriter( file.FullName ) )
            {
                serializer.Serialize( writer, this );
            }
        }

        /// <summary>
        /// Serialize this class to a string
        /// </summary>
        /// <returns>XML string</returns>
        public string Serialize( )
        {
            XmlSerializer serializer = new XmlSerializer( GetType( ) );

            using ( StringWriter writer = new StringWriter( ) )
            {
                serializer.Serialize( writer, this );
                return writer.ToString( );
            }
        }

        /// <summary>
        /// Deserialize an XML file into this class
        /// </summary>
        public static MRU Deserialize( FileInfo file )
        {
            XmlSerializer serializer = new XmlSerializer( typeof( MRU ) );

            using ( StreamReader reader = new StreamReader( file.FullName ) )
            {
                return ( MRU ) serializer.Deserialize( reader );
            }
        }

        /// <summary>
        /// Reads the XML produced by Serialize(); text that is not valid MRU XML makes
        /// XmlSerializer throw InvalidOperationException.
        /// </summary>
        public static MRU Deserialize( string s )
        {
            XmlSerializer serializer = new XmlSerializer( typeof( MRU ) );

            using ( StringReader reader = new StringReader( s ) )
            {
                return ( MRU ) serializer.Deserialize( reader );
            }
        }
    }
}

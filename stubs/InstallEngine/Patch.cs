// Stand-in for the installer engine's patch manifest (CoreObjects.Patch): the manifest's products
// and their files, read from and written to PatchManifest.xml with the XmlSerializer, as the
// engine's other data classes (PatchFile, RegistryAction, ...) are.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Sage.Install.SparrowSDK.CoreObjects
{
    /// <summary>
    /// A patch manifest. Parts of the manifest that this stand-in has no members for are kept as
    /// they were read and written back unchanged.
    /// </summary>
    [Serializable]
    [XmlRoot("Patch")]
    public class Patch
    {
        private List<Product> m_products = new List<Product>();

        [XmlArray("Products")]
        [XmlArrayItem("Product")]
        public List<Product> Products
        {
            get { return m_products; }
            set { m_products = value; }
        }

        [XmlAnyAttribute]
        public XmlAttribute[] OtherAttributes;

        [XmlAnyElement]
        public XmlElement[] OtherElements;

        /// <summary>
        /// Reads a manifest; throws when the file is missing or is no manifest.
        /// </summary>
        public static Patch LoadXML(string fileName)
        {
            using (FileStream stream = File.OpenRead(fileName))
            {
                return (Patch)new XmlSerializer(typeof(Patch)).Deserialize(stream);
            }
        }

        /// <summary>
        /// Writes the whole manifest, replacing the file once it has serialized; a manifest that
        /// cannot be serialized leaves the file as it was.
        /// </summary>
        public void WriteXML(string fileName)
        {
            MemoryStream buffer = new MemoryStream();
            new XmlSerializer(typeof(Patch)).Serialize(buffer, this);
            File.WriteAllBytes(fileName, buffer.ToArray());
        }
    }
}

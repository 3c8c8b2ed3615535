// Stand-in for the installer engine's CoreObjects.Product: one product of a patch manifest with
// the files the patch deploys for it.
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace Sage.Install.SparrowSDK.CoreObjects
{
    [Serializable]
    public class Product
    {
        private List<PatchFile> m_files = new List<PatchFile>();

        [XmlArray("Files")]
        [XmlArrayItem("PatchFile")]
        public List<PatchFile> Files
        {
            get { return m_files; }
            set { m_files = value; }
        }

        [XmlAnyAttribute]
        public XmlAttribute[] OtherAttributes;

        [XmlAnyElement]
        public XmlElement[] OtherElements;
    }
}

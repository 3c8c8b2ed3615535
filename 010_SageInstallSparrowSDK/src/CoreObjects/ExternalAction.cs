/*
 * Holds the settings for one external command in an installation: its name, action type, stage,
 * file, flags, whether to wait, and the configurations it applies to, each read and written as an
 * XML attribute. It has no behaviour of its own; other code reads these values. The constructor
 * starts every string as empty and Wait as true, so an attribute missing from the XML keeps that
 * default after the XmlSerializer has built the object.
 */
using System;
using System.Xml.Serialization ;

namespace Sage.Install.SparrowSDK.CoreObjects
{
    /// <summary>
    /// Generic CoreObject for providing calls to external commands 
    /// within the context of an installation
    /// </summary>
    public class ExternalAction
    {
        private String  sName;
        private String sActionType;
        private String sActionStage;
        private String sFile;
        private String sFlags;
        private String sAppliesToConfigurations;
        private Boolean bWait;
        public ExternalAction()
        {
            sName = "";
            sActionType = "";
            sActionStage = "";
            sFile = "";
            sFlags = "";
            sAppliesToConfigurations = "";
            // Wait is the only member that does not start empty or false; an entry must say
            // Wait="false" explicitly to turn it off.
            bWait = true;
        }
         [XmlAttribute(DataType = "string")]
        public String Name
        {
            get { return sName; }
            set { sName = value; }
        }
        [XmlAttribute(DataType = "string")]
        public String ActionType
        {
            get { return sActionType; }
            set { sActionType = value; }
        }
        [XmlAttribute(DataType = "string")]
        public String ActionStage
        {
            get { return sActionStage; }
            set { sActionStage = value; }
        }
          [XmlAttribute(DataType = "string")]
        public String File
        {
            get { return sFile; }
            set { sFile = value; }
        }
        [XmlAttribute(DataType = "string")]
        public String Flags
        {
            get { return sFlags; }
            set { sFlags = value; }
        }
       [XmlAttribute(DataType = "boolean")]
        public Boolean Wait
        {
            get { return bWait; }
            set { bWait = value; }
        }
        [XmlAttribute(DataType = "string")]
        public String AppliesToConfigurations
        {
            get
            {
                // Returns empty instead of null, so callers can compare or split the value without
                // a null check.
                if (sAppliesToConfigurations == null)
                {
                    sAppliesToConfigurations = "";
                }
                return sAppliesToConfigurations;
            }
            set
            {
                // The setter also stores null as empty, so the field stays non-null whichever way
                // it is set.
                if (value == null)
                {
                    sAppliesToConfigurations = "";
                }
                else
                {
                    sAppliesToConfigurations = value;
                }
            }
        }
    }
}

/*
 * Describes one file in a patch: where it comes from, where it goes, whether to back it up,
 * version bounds, and flags for registration and deployment. Source() and Target() compose full
 * names from the folder and file fields. The Exists checks pass those names through StrMan.ExpVar
 * before looking on disk. Version fields are kept as System.Version but exposed as strings for XML
 * attributes, with empty text standing for null. Most settings are XML attributes; Deployed is
 * excluded from serialization, and it, Issue, Contact and Notes hold values while the patch is
 * being deployed.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

using Sage.Install.SparrowSDK.Libraries;

namespace Sage.Install.SparrowSDK.CoreObjects
{
    [Serializable]
    public class PatchFile
    {
        /// <summary>
        /// Source file name; Source() joins it to sSourceFolder with a dot for embedded sources and
        /// as a path otherwise.
        /// </summary>
        private String sSourceFile;
        private String sSourceFolder;
        private String sTargetFile;
        private String sTargetFolder;
        private String sAppliesToConfigurations;
        /// <summary>
        /// Selects how Source() composes the source name: EMBEDDED gives a dotted name, any other
        /// value gives a file system path.
        /// </summary>
        private PF_SOURCE_TYPE eSourceType;
       /// <summary>General Issue Description of this file</summary>
        private String _sIssue;
        /// <summary>Who should be contacted if the file deployment fails</summary>
        private String _sContact;
        /// <summary>Miscellaneous Notes on this deployment</summary>
        private String _sNotes;
        /// <summary>
        /// Lower and upper version bounds; null means no bound, and the string properties show null
        /// as "".
        /// </summary>
        private Version vMinVersion;
        private Version vMaxVersion;
        private bool bMustExist;
        /// <summary>The version of the file in the zipped path.    </summary>
        private Version vSourceVersion;
        /// <summary>The version of the original file (if exits)</summary>
        private Version vTargetVersion;
        /// <summary>
        /// Backup flag and folder, stored as given; nothing in this class checks that the folder
        /// exists.
        /// </summary>
        private bool bBackup;
        private String sBackupFolder;
        private bool bDeployOnlyIfFound;
        /// <summary>
        /// Set by deployment code at run time; it is marked XmlIgnore, so it never reaches the
        /// manifest.
        /// </summary>
        private bool bDeployed;
        private bool bIsCountrySpecific;
        private bool bGACInstall;
        private bool bComRegister;

        private bool bRegisterAssembly;

        private bool bIgnoreDateTimeCheck;
        /// <summary>
        /// Used by the XmlSerializer. Only the source type is set here, so other string fields stay
        /// null until attributes fill them, whereas Initialize sets AppliesToConfigurations to "".
        /// </summary>
        public PatchFile()
        {
            // An entry read without a SourceType is a file system source.
            eSourceType = PF_SOURCE_TYPE.LOCAL;
        }
      
     
        /// <summary>
        /// Convenience form with MustExist false and no minimum or maximum version.
        /// </summary>
        public PatchFile(    String SourceFile, 
                            String SourceFolder, 
                            String TargetFile, 
                            String TargetFolder, 
                            bool Backup, 
                            String BackupPath, 
                            bool DeployOnlyIfFound,
                            PF_SOURCE_TYPE SourceType
        )
        {
            Initialize(   SourceFile, 
                             SourceFolder, 
                            TargetFile, 
                            TargetFolder, 
                            Backup, 
                            BackupPath, 
                            DeployOnlyIfFound ,
                            SourceType,
                             false,
                            null,
                            null);
         }
            
        public PatchFile( String SourceFile, 
                          String SourceFolder, 
                          String TargetFile, 
                          String TargetFolder, 
                          bool Backup, 
                          String BackupPath, 
                          bool DeployOnlyIfFound,
                            PF_SOURCE_TYPE SourceType ,
                            bool MustExist,
                            Version MinVersion,
                            Version MaxVersion)
        {
            Initialize(SourceFile,
                       SourceFolder,
                       TargetFile,
                       TargetFolder,
                       Backup,
                       BackupPath,
                       DeployOnlyIfFound,
                       SourceType,
                       MustExist,
                       MinVersion,
                       MaxVersion);
        }
           
        /// <summary>
        /// Shared by both full constructors. It resets the deployment status, country flag, date
        /// check and source and target versions, so a new object never carries stale state.
        /// </summary>
        private void Initialize(
                            String SourceFile,
                            String SourceFolder,
                            String TargetFile,
                            String TargetFolder,
                            bool Backup,
                            String BackupPath,
                            bool DeployOnlyIfFound,
                            PF_SOURCE_TYPE SourceType,
                            bool MustExist,
                            Version MinVersion,
                            Version MaxVersion)
        {
        
            bDeployed = false ;
            bIsCountrySpecific = false;
            sSourceFile = SourceFile;
            sSourceFolder = SourceFolder;
            sTargetFile = TargetFile;
            sTargetFolder = TargetFolder;
            bBackup = Backup;
            sBackupFolder = BackupPath;
            bMustExist = MustExist;
            eSourceType =  SourceType;
            bDeployOnlyIfFound = DeployOnlyIfFound;
            // Rebuilds an equal Version from its text. For example, a bound of 1.2.3 is stored as
            // 1.2.3, and a null argument leaves no bound.
            if (MinVersion != null)
            {
                vMinVersion = new  Version(MinVersion.ToString());
            }
            else
            {
                vMinVersion = null;
            }
            if (MaxVersion != null)
            {
                vMaxVersion = new Version(MaxVersion.ToString());
            }
            else
            {
                vMaxVersion = null;
            }
            vSourceVersion = null;
            vTargetVersion = null;
            bIgnoreDateTimeCheck = false;
            sAppliesToConfigurations = "";
         }

        /// <summary>
        /// EMBEDDED joins folder and file with a dot, so "App.Res" and "a.dll" give
        /// "App.Res.a.dll". Any other type uses Path.Combine, so "C:\Src" and "a.dll" give
        /// "C:\Src\a.dll". Path.Combine throws if either part is null, which is the case on a
        /// default-constructed object with no folder set.
        /// </summary>
        public String Source()
        {
            if (eSourceType == PF_SOURCE_TYPE.EMBEDDED)
            {
                return sSourceFolder + "." + sSourceFile;
            }
            return Path.Combine(sSourceFolder, sSourceFile);
        }
        /// <summary>
        /// Looks on disk for the composed source name after passing it through StrMan.ExpVar; no
        /// resource lookup is made, even when the source is EMBEDDED.
        /// </summary>
        public Boolean SourceExists()
        {
            return File.Exists(StrMan.ExpVar(Source()));
        }
        /// <summary>
        /// Always a file system path built with Path.Combine, whatever the source type.
        /// </summary>
        public String Target()
        {
            return Path.Combine(sTargetFolder, sTargetFile);
        }
        public Boolean TargetExists()
        {
            return File.Exists(StrMan.ExpVar(Target()));
        }
        [XmlAttribute(DataType = "string")]
        public String SourceFile
        {
            get { return sSourceFile; }
            set { sSourceFile = value; }
        }
        [XmlAttribute(DataType = "string")]
        public String SourceFolder
        {
            get { return sSourceFolder; }
            set { sSourceFolder = value; }
        }    
        [XmlAttribute(DataType = "string")]
        public string TargetFile
        {
            get { return sTargetFile; }
            set { sTargetFile = value; }
        }
        [XmlAttribute(DataType = "string")]
        public string TargetFolder
        {
            get { return sTargetFolder; }
            set { sTargetFolder = value; }
        }
        [XmlAttribute(DataType = "boolean")]
        public bool Backup
        {
            get { return bBackup; }
            set { bBackup = value; }
        }
        [XmlAttribute(DataType = "string")]
        public string BackupFolder
        {
            get { return sBackupFolder; }
            set { sBackupFolder = value; }
        }
        [XmlAttribute(DataType = "boolean")]
        public bool DeployOnlyIfFound
        {
            get { return bDeployOnlyIfFound; }
            set { bDeployOnlyIfFound = value; }
        }
        [XmlAttribute(DataType = "boolean")]
        public bool MustExist
        {
            get { return bMustExist; }
            set { bMustExist = value; }
        }
        /// <summary>
        /// Null or "" clears the bound. Any other text goes to the Version constructor, which
        /// throws on text that is not a dotted version of two to four parts: "1" throws, and
        /// "2.0.5" is stored and read back as "2.0.5".
        /// </summary>
        [XmlAttribute(DataType = "string")]
        public String MinVersion
        {
            get
            {
                if (vMinVersion != null) 
                {
                    return vMinVersion.ToString();
                }
                return "";
            }
            set
            {
                if (value != null && value != "")
                {
                    vMinVersion = new Version(value);
                }
                else
                {
                    vMinVersion = null;
                }
            }
        }
        [XmlAttribute(DataType = "string")]
        public String MaxVersion
        {
            get
            {
                if (vMaxVersion != null)
                {
                    return vMaxVersion.ToString();
                }
                return "";
            }
            set
            {
                if (value != null && value != "")
                {
                    vMaxVersion = new Version(value);
                }
                else
                {
                    vMaxVersion = null;
                }
            }
        }
        /// <summary>
        /// Plain flags stored and returned as set; this class does not act on them.
        /// </summary>
        [XmlAttribute(DataType = "boolean")]
        public bool IsCountrySpecific
        {
            get
            {
                return bIsCountrySpecific;
            }
            set
            {
                bIsCountrySpecific = value;
            }
        }
        [XmlAttribute(DataType = "boolean")]
        public bool ComRegister
        {
            get
            {
                return bComRegister;
            }
            set
            {
                bComRegister = value;
            }
        }
        [XmlAttribute(DataType = "boolean")]
        public bool GACInstall
        {
            get
            {
                return bGACInstall;
            }
            set
            {
                bGACInstall = value;
            }
        }
        [XmlAttribute(DataType = "boolean")]
        public bool RegisterAssembly
        {
            get
            {
                return bRegisterAssembly;
            }
            set
            {
                bRegisterAssembly = value;
            }
        }
        /// <summary>
        /// Same empty-or-Version conversion as the bounds. Initialize clears it, so it stays ""
        /// until a value is assigned or read from XML.
        /// </summary>
        [XmlAttribute(DataType = "string")]
        public String SourceVersion
        {
            get
            {
                if (vSourceVersion != null)
                {
                    return vSourceVersion.ToString();
                }
                return "";
            }
            set
            {
                if (value != null && value != "")
                {
                    vSourceVersion = new Version(value);
                }
                else
                {
                    vSourceVersion = null;
                }
            }
        }
        /// <summary>
        /// Same conversion as SourceVersion, for the existing target file.
        /// </summary>
        [XmlAttribute(DataType = "string")]
        public String TargetVersion
        {
            get
            {
                if (vTargetVersion != null)
                {
                    return vTargetVersion.ToString();
                }
                return "";
            }
            set
            {
                if (value != null && value != "")
                {
                    vTargetVersion = new Version(value);
                }
                else
                {
                    vTargetVersion = null;
                }
            }
        }
        [XmlAttribute(DataType = "boolean")]
        public bool IgnoreDateTimeCheck
        {
            get
            {
                return bIgnoreDateTimeCheck;
            }
            set
            {
                bIgnoreDateTimeCheck = value;
            }
        }

        #region "General Non-Persisting Properties"

        /// <summary>
        /// Run-time status only. XmlIgnore keeps it out of the manifest when written.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public bool Deployed
        {
            get { return bDeployed; }
            set { bDeployed = value; }
        }
        /// <summary>Error to report if deployment fails for this file </summary>
        public String Issue
        {
            get { return _sIssue; }
            set { _sIssue = value; }
        }
        /// <summary>Who should be contacted if the file deployment fails</summary>
        public String Contact
        {
            get { return _sContact; }
            set { _sContact = value; }
        }
        /// <summary>General notes for file deployment</summary>
        public String Notes
        {
            get { return _sNotes; }
            set { _sNotes = value; }
        }
        /// <summary>
        /// Has no XmlAttribute, so the XmlSerializer treats it as a child element. When the element
        /// is absent, the LOCAL value from the default constructor remains.
        /// </summary>
        public PF_SOURCE_TYPE SourceType
        {
            get
            {
                return eSourceType;
            }
            set
            {
                eSourceType = value;
            }

        }
        [XmlAttribute(DataType = "string")]
        public String AppliesToConfigurations
        {
            get
            {
                // Returns empty instead of null, so a default-constructed object with no attribute
                // still gives a usable string.
                if (sAppliesToConfigurations == null)
                {
                    sAppliesToConfigurations = "";
                }
                return sAppliesToConfigurations;
            }
            set
            {
                // Null is stored as empty, which keeps the getter's non-null result consistent
                // with direct sets.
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
        #endregion
    }

}

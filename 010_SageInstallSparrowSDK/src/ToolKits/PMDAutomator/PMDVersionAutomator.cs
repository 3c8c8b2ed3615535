/*
 * Rewrites the MaxVersion of entries in a patch manifest from the versions of files found on disk.
 * The constructors and Initialize store the action, the method and four paths; the path properties
 * keep a value only if that folder or file exists. For SET_MAX_BY_SOURCE_UPDATE, Execute scans
 * SourceUpdateFolder and its subfolders into FileAndVersion entries and loads the manifest from
 * SourcePMD. It then sets MaxVersion on each PatchFile whose SourceFile name matches a scanned
 * file, and writes the manifest back over the same path. The versioning method decides whether
 * MaxVersion becomes the file's version or the version one step below it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;

using Sage.Install.SparrowSDK.Libraries;
using Sage.Install.SparrowSDK.CoreObjects;

namespace Sage.Install.SparrowSDK.ToolKits.PMDAutomator
{
    public class PMDVersionAutomator
    {
        #region "Generic Properties"

        private Boolean _bApply;
        private Patch _SourcePatch;
        private Patch _SecondaryPatch;

        /// <summary>
        /// Paths start empty. Because the setters ignore paths that do not exist, "" is also what
        /// remains when a nonexistent path is supplied first.
        /// </summary>
        private String _sSourcePMD = "";
        private String _sSourceUpdateFolder = "";

        private String _sSecondaryPMD = "";
        private String _sSecondaryUpdateFolder = "";

        /// <summary>
        /// Match the defaults the parameterless constructor passes to Initialize.
        /// </summary>
        private VERSIONING_ACTION _eVersioningAction = VERSIONING_ACTION.SET_MAX_BY_SOURCE_UPDATE;
        private VERSIONING_METHOD _eVersioningMethod = VERSIONING_METHOD.SET_MAX_EQUALS_MINUS_ONE; 

        #endregion
        #region "Constructors"
        /// <summary>
        /// Uses the relative folder "localdir", resolved against the current directory. If it does
        /// not exist, SourceUpdateFolder stays "" and Execute returns false without touching any
        /// manifest.
        /// </summary>
        public PMDVersionAutomator()
        {
            Initialize(VERSIONING_ACTION.SET_MAX_BY_SOURCE_UPDATE,
                       VERSIONING_METHOD.SET_MAX_EQUALS_MINUS_ONE,
                        @"localdir\PatchManifest.xml",
                        "",
                        "localdir",
                        "");
        }
        public PMDVersionAutomator(VERSIONING_ACTION VersioningAction,
                                     VERSIONING_METHOD VersioningMethod,
                                    String SourcePMD, 
                                    String SecondaryPMD,
                                    String SourceUpdateFolder,
                                    String SecondaryUpdateFolder)
        {
            Initialize(VersioningAction, VersioningMethod,SourcePMD, SecondaryPMD,SourceUpdateFolder, SecondaryUpdateFolder);  
         }
        #endregion

        /// <summary>
        /// Public so an instance can be reconfigured. Path fields are not cleared first, so on a
        /// second call a path that does not exist leaves the earlier accepted value in place.
        /// </summary>
        public void Initialize( VERSIONING_ACTION VersioningAction, 
                                    VERSIONING_METHOD VersioningMethod,
                                    String SourcePMD, 
                                    String SecondaryPMD,
                                    String SourceUpdateFolder,
                                    String SecondaryUpdateFolder)
        {
            _bApply = false;
            this.SourceUpdateFolder = SourceUpdateFolder;
            this.SecondaryUpdateFolder = SecondaryUpdateFolder;
            if (SourcePMD == "")
            {
                 // Built from the folder argument as passed, not from the accepted property.
                 // "C:\Upd" with an empty SourcePMD gives "C:\Upd\PatchManifest.xml", which the
                 // setter keeps only if that file exists. A null SourcePMD skips this branch and
                 // is stored as "".
                 this.SourcePMD = Path.Combine(SourceUpdateFolder, "PatchManifest.xml");
            }
            else
            {
                this.SourcePMD = SourcePMD;
            }
            if (SecondaryPMD == "")
            {
                this.SecondaryPMD = Path.Combine(SecondaryUpdateFolder, "PatchManifest.xml");
            }
            else
            {
                this.SecondaryPMD = SecondaryPMD;
            }
            _SourcePatch = null;
            _SecondaryPatch = null;
            _eVersioningAction = VersioningAction;
            _eVersioningMethod = VersioningMethod; 
        }

        /// <summary>
        /// bRet starts true, so the result is simply that of the chosen method. An action with no
        /// case here, such as SET_MAX_BY_DEFAULT, returns true and changes nothing.
        /// </summary>
        public Boolean Execute()
        {
            Boolean bRet = true;
            switch (_eVersioningAction)
            {
                case VERSIONING_ACTION.SET_MAX_BY_SOURCE_UPDATE:
                    bRet = bRet && SetMaxVersionsBySourceUpdateFolder();
                    break;
                case VERSIONING_ACTION.SET_MAX_BY_SECONDARY_UPDATE:
                    bRet = bRet && SetMaxVersionsBySecondaryUdpateFolder();
                    break;
                case VERSIONING_ACTION.SET_MAX_BY_SECONDARY_PMD:
                    bRet = bRet && SetMaxVersionsBySecondaryPMD();
                    break;
            }
            return bRet;
        }
        /// <summary>
        /// Returns false only when SourceUpdateFolder is empty; otherwise it returns true after
        /// writing the manifest. SourcePMD must load as a Patch, because the loaded result is used
        /// directly.
        /// </summary>
        private Boolean SetMaxVersionsBySourceUpdateFolder()
        {
            Boolean bRet = false;
            if (SourceUpdateFolder != "")
            {
                ArrayList Files = GetFileVersionsFromFolder(SourceUpdateFolder);
                // The manifest is reloaded from SourcePMD, the file written below.
                Patch PatchManifest = RetrievePatchFromPMD(SourcePMD);
                Version CurVersion;
                foreach (Product product in PatchManifest .Products )
                {

                    foreach (PatchFile pf in product.Files )
                    {
                        foreach (FileAndVersion fav in Files)
                        {
                            // Matches on file name alone, ignoring case and the subfolder it came
                            // from. When several scanned files share a name, each one rewrites
                            // MaxVersion in turn, and files directly in the top folder come last
                            // in the list.
                            if (Path.GetFileName(fav.FileName).ToLower() == pf .SourceFile .ToLower())
                            {
                                CurVersion = null;
                                // Skips files without a version, names starting with "interop",
                                // and entries whose MaxVersion and MinVersion strings are equal.
                                // Equal strings include both being "", so an entry with no bounds
                                // at all is left unchanged.
                                if (fav.FileVersion != null &&
                                    ! pf.SourceFile.ToLower().StartsWith("interop") &&
                                    pf.MaxVersion != pf .MinVersion  )
                                {
                                    // Any exception, for example from the MaxVersion setter
                                    // parsing the version text, is swallowed. That entry keeps
                                    // whatever value it had at that point, and the scan continues.
                                    try
                                    {
                                        CurVersion = fav.FileVersion;
                                        switch (_eVersioningMethod)
                                        {
                                            case VERSIONING_METHOD.SET_MAX_EQUALS :
                                                pf.MaxVersion = fav.FileVersionString;
                                                break;
                                            case VERSIONING_METHOD.SET_MAX_EQUALS_MINUS_ONE:
                                            default :
                                                pf.MaxVersion = fav.FileVersionString;
                                                if (CurVersion != null)
                                                {
                                                    if (CurVersion.Revision > 0)
                                                    {
                                                        CurVersion = new Version(CurVersion .Major,
                                                                                CurVersion .Minor,
                                                                                CurVersion .Build,
                                                                                CurVersion .Revision - 1 );
                                                    }
                                                    else if (CurVersion.Build > 0 &&
                                                             CurVersion.Revision ==0 )
                                                    {
                                                        CurVersion = new Version(CurVersion.Major ,
                                                            CurVersion.Minor ,
                                                            CurVersion.Build - 1,
                                                            9999);
                                                    }
                                                    else if (CurVersion.Minor > 0 &&
                                                             CurVersion.Build == 0 &&
                                                             CurVersion.Revision == 0)
                                                    {
                                                        CurVersion = new Version(CurVersion.Major ,
                                                            CurVersion.Minor - 1,
                                                            9999,
                                                            0);
                                                    }
                                                    // Overwrites the exact version set above. A version
                                                    // with fewer than four parts has a Revision of -1,
                                                    // matches no branch, and is written back unchanged.
                                                    pf.MaxVersion = CurVersion.ToString();
                                                }
                                                else
                                                {
                                                    pf.MaxVersion = "";
                                                }
                                                break;
                                        }

                                    }
                                    catch 
                                    {
                                    }
                                }
                            }

                        }


                    }
                }
                // Overwrites the manifest it was read from, even when no entry changed.
                PatchManifest.WriteXML(SourcePMD);
                bRet = true;
            }
            return bRet;
        }
        private Boolean SetMaxVersionsBySecondaryUdpateFolder()
        {
            Boolean bRet = false;

            return bRet;
        }
        private Boolean SetMaxVersionsBySecondaryPMD()
        {
            Boolean bRet = false;

            return bRet;
        }
        /// <summary>
        /// Each file is inserted at the front, and then each subfolder's results are inserted at
        /// the front as well. A folder holding a.dll, b.dll and sub\c.dll therefore yields [c, b,
        /// a].
        /// </summary>
        private ArrayList GetFileVersionsFromFolder(String FolderToCheck)
        {
            ArrayList oRet = new ArrayList();

            foreach (String sCurFileName in Directory.GetFiles(FolderToCheck  ))
            {
                FileAndVersion fav = new FileAndVersion(sCurFileName);
                oRet.Insert (0, fav);

            }
            if (Directory.Exists(FolderToCheck))
            {
                foreach (String sCurFolderName in Directory.GetDirectories (FolderToCheck))
                {
                    ArrayList al = GetFileVersionsFromFolder(sCurFolderName);
                    foreach (FileAndVersion fav in al)
                    {
                        oRet.Insert(0, fav);
                    }
                }
            }
            return oRet;
        }

        private ArrayList GetFileVersionsFromPMD(Patch patch)
        {
            ArrayList oRet = new ArrayList();

      
            return oRet;
        }


        /// <summary>
        /// Returns null when the file does not exist or when Patch.LoadXML throws.
        /// </summary>
        private Patch RetrievePatchFromPMD(String FullyQualifiedPMDFilename)
        {
            Patch patch = null;
            try 
	        {
                if (File.Exists(FullyQualifiedPMDFilename))
                {
                    patch = Patch.LoadXML(FullyQualifiedPMDFilename);
                }
	        }
	        catch 
	        {
                patch = null;
	        }
            return patch;
        }

        #region "Public Properties"
        public String SourceUpdateFolder
        {
            get
            {
                return _sSourceUpdateFolder;
            }
            // Null becomes "". A folder that does not exist is ignored, so the previous value
            // stays: setting "D:\Missing" after "C:\Upd" leaves "C:\Upd".
            set
            {
                if (value == null)
                {
                    _sSourceUpdateFolder = "";
                }
                else
                {
                    if (Directory.Exists(value))
                    {
                        _sSourceUpdateFolder = value;
                    }
                }
            }
        }
        public String SourcePMD
        {
            get 
            {
                return _sSourcePMD;
            }
            // Same rule as the folders but checked with File.Exists: a missing manifest path is
            // dropped and the old value kept.
            set 
            {
                if (value == null)
                {
                    _sSourcePMD = "";
                }
                else
                {
                    if (File.Exists (value))
                    {
                        _sSourcePMD = value;
                    }
                }
            }
        }
        public String SecondaryPMD
        {
            get 
            {
                return _sSecondaryPMD;
            }
            set 
            {
                if (value == null)
                {
                    _sSecondaryPMD = "";
                }
                else
                {
                    if (File.Exists(value))
                    {
                        _sSecondaryPMD = value;
                    }
                }

            }
        }
        public String SecondaryUpdateFolder
        {
            get
            {
                return _sSecondaryUpdateFolder;
            }
            set
            {
                if (value == null)
                {
                    _sSecondaryUpdateFolder = "";
                }
                else
                {
                    if (Directory.Exists(value))
                    {
                        _sSecondaryUpdateFolder = value;
                    }
                }
            }
        }
        public Boolean Apply 
        { 
            get
            {
                return _bApply;
            }
            set
            {
                _bApply = value;
            }
        }
        /// <summary>
        /// Enum view of the action; VersioningAction below is the same value as text.
        /// </summary>
        public VERSIONING_ACTION VERSIONINGACTION
        {
            get
            {
                return _eVersioningAction;
            }
            set
            {
                _eVersioningAction = value;
            }
        }
        public VERSIONING_METHOD VERSIONINGMETHOD
        {
            get
            {
                return _eVersioningMethod;
            }
            set
            {
                _eVersioningMethod = value;
            }
        }

        public String VersioningAction
        {
            // Any value outside the three named actions reads as "SET_MAX_BY_DEFAULT".
            get
            {
                String sRet = "";
                switch (_eVersioningAction)
                {
                    case VERSIONING_ACTION.SET_MAX_BY_SOURCE_UPDATE:
                        sRet = "SET_MAX_BY_SOURCE_UPDATE";
                        break;
                    case VERSIONING_ACTION.SET_MAX_BY_SECONDARY_UPDATE:
                        sRet = "SET_MAX_BY_SECONDARY_UPDATE";
                        break;
                    case VERSIONING_ACTION.SET_MAX_BY_SECONDARY_PMD:
                        sRet = "SET_MAX_BY_SECONDARY_PMD";
                        break;
                    case VERSIONING_ACTION.SET_MAX_BY_DEFAULT:
                    default :
                        sRet = "SET_MAX_BY_DEFAULT";
                        break;
                }
                return sRet;
            }
            set 
            {
                // Case-sensitive, and unknown text is ignored, so the current action stays in
                // place.
                switch (value)
                {
                    case "SET_MAX_BY_DEFAULT":
                        _eVersioningAction = VERSIONING_ACTION.SET_MAX_BY_DEFAULT;
                        break;
                    case "SET_MAX_BY_SOURCE_UPDATE":
                        _eVersioningAction = VERSIONING_ACTION.SET_MAX_BY_SOURCE_UPDATE;
                        break;
                    case "SET_MAX_BY_SECONDARY_UPDATE":
                        _eVersioningAction = VERSIONING_ACTION.SET_MAX_BY_SECONDARY_UPDATE;
                        break;
                    case "SET_MAX_BY_SECONDARY_PMD":
                        _eVersioningAction = VERSIONING_ACTION.SET_MAX_BY_SECONDARY_PMD;
                        break;
                }
            }
        }
        public String VersioningMethod
        {
            // Any value other than SET_MAX_EQUALS reads as "SET_MAX_EQUALS_MINUS_ONE", matching
            // the default branch in SetMaxVersionsBySourceUpdateFolder.
            get
            {
                String sRet = "";
                switch (_eVersioningMethod)
                {
                    case VERSIONING_METHOD.SET_MAX_EQUALS  :
                        sRet = "SET_MAX_EQUALS";
                        break;
                    case VERSIONING_METHOD.SET_MAX_EQUALS_MINUS_ONE:
                    default :
                        sRet = "SET_MAX_EQUALS_MINUS_ONE" ;
                        break;
                }
                return sRet;
            }
            set
            {
                // Case-sensitive; unrecognised text leaves the method unchanged.
                switch (value)
                {
                    case "SET_MAX_EQUALS_MINUS_ONE":
                        _eVersioningMethod = VERSIONING_METHOD.SET_MAX_EQUALS_MINUS_ONE;
                        break;
                    case "SET_MAX_EQUALS":
                        _eVersioningMethod = VERSIONING_METHOD.SET_MAX_EQUALS;
                        break;
                }
            }
        }
        #endregion
    }
}

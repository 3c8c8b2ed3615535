namespace Sage.EstUserAccountControl.ProgramsLauncher {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Strings {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Strings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Sage.EstUserAccountControl.ProgramsLauncher.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AddressBookEXE {
            get {
                return ResourceManager.GetString("AddressBookEXE", resourceCulture);
            }
        }
        
        internal static string AddressBookName {
            get {
                return ResourceManager.GetString("AddressBookName", resourceCulture);
            }
        }
        
        internal static string BuyoutName {
            get {
                return ResourceManager.GetString("BuyoutName", resourceCulture);
            }
        }
        
        internal static string DatabaseEditorName {
            get {
                return ResourceManager.GetString("DatabaseEditorName", resourceCulture);
            }
        }
        
        internal static string DigitizerName {
            get {
                return ResourceManager.GetString("DigitizerName", resourceCulture);
            }
        }
        
        internal static string EstimatingBasicName {
            get {
                return ResourceManager.GetString("EstimatingBasicName", resourceCulture);
            }
        }
        
        internal static string EstimatingExtName {
            get {
                return ResourceManager.GetString("EstimatingExtName", resourceCulture);
            }
        }
        
        internal static string EstimatingStdName {
            get {
                return ResourceManager.GetString("EstimatingStdName", resourceCulture);
            }
        }
        
        internal static string EstimatingToolsName {
            get {
                return ResourceManager.GetString("EstimatingToolsName", resourceCulture);
            }
        }
        
        internal static string EstimatingViewerName {
            get {
                return ResourceManager.GetString("EstimatingViewerName", resourceCulture);
            }
        }
        
        internal static string FailedToLaunch {
            get {
                return ResourceManager.GetString("FailedToLaunch", resourceCulture);
            }
        }
        
        internal static string FileNotFoundBrowse {
            get {
                return ResourceManager.GetString("FileNotFoundBrowse", resourceCulture);
            }
        }
        
        internal static string FileNotFoundException {
            get {
                return ResourceManager.GetString("FileNotFoundException", resourceCulture);
            }
        }
        
        internal static string FileToolsEXE {
            get {
                return ResourceManager.GetString("FileToolsEXE", resourceCulture);
            }
        }
        
        internal static string FileToolsName {
            get {
                return ResourceManager.GetString("FileToolsName", resourceCulture);
            }
        }
        
        internal static string MetriconName {
            get {
                return ResourceManager.GetString("MetriconName", resourceCulture);
            }
        }
        
        internal static string OstIntegratorEXE {
            get {
                return ResourceManager.GetString("OstIntegratorEXE", resourceCulture);
            }
        }
        
        internal static string OstIntegratorName {
            get {
                return ResourceManager.GetString("OstIntegratorName", resourceCulture);
            }
        }
        
        internal static string PEPEXE {
            get {
                return ResourceManager.GetString("PEPEXE", resourceCulture);
            }
        }
        
        internal static string PEPName {
            get {
                return ResourceManager.GetString("PEPName", resourceCulture);
            }
        }
        
        internal static string ProgramNotFoundDlgTitle {
            get {
                return ResourceManager.GetString("ProgramNotFoundDlgTitle", resourceCulture);
            }
        }
        
        internal static string ReportManagerName {
            get {
                return ResourceManager.GetString("ReportManagerName", resourceCulture);
            }
        }
        
        internal static string SSVEXE {
            get {
                return ResourceManager.GetString("SSVEXE", resourceCulture);
            }
        }
        
        internal static string SSVName {
            get {
                return ResourceManager.GetString("SSVName", resourceCulture);
            }
        }
    }
}

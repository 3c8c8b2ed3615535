namespace Sage.Applications.SDataIntegration {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Strings() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Sage.Applications.SDataIntegration.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string CancelledCredentialsDialog {
            get {
                return ResourceManager.GetString("CancelledCredentialsDialog", resourceCulture);
            }
        }
        
        internal static string CompanyDoesNotExist {
            get {
                return ResourceManager.GetString("CompanyDoesNotExist", resourceCulture);
            }
        }
        
        internal static string CompanyNotSpecified {
            get {
                return ResourceManager.GetString("CompanyNotSpecified", resourceCulture);
            }
        }
        
        internal static string CouldNotGetCompanyList {
            get {
                return ResourceManager.GetString("CouldNotGetCompanyList", resourceCulture);
            }
        }
        
        internal static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        internal static string NoError {
            get {
                return ResourceManager.GetString("NoError", resourceCulture);
            }
        }
        
        internal static string Note {
            get {
                return ResourceManager.GetString("Note", resourceCulture);
            }
        }
        
        internal static string NoUserName {
            get {
                return ResourceManager.GetString("NoUserName", resourceCulture);
            }
        }
        
        internal static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        internal static string RequiresValidUsername {
            get {
                return ResourceManager.GetString("RequiresValidUsername", resourceCulture);
            }
        }
        
        internal static string RequiresValidUsernameOrPassword {
            get {
                return ResourceManager.GetString("RequiresValidUsernameOrPassword", resourceCulture);
            }
        }
        
        internal static string ServerNotSpecified {
            get {
                return ResourceManager.GetString("ServerNotSpecified", resourceCulture);
            }
        }
        
        internal static string Success {
            get {
                return ResourceManager.GetString("Success", resourceCulture);
            }
        }
        
        internal static string UserCancelledDialog {
            get {
                return ResourceManager.GetString("UserCancelledDialog", resourceCulture);
            }
        }
    }
}

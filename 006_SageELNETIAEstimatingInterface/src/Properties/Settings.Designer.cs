namespace Sage.ELNETIA.EstimatingInterface.Properties
{
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point LastLocation_FixExtra {
            get {
                return ((global::System.Drawing.Point)(this["LastLocation_FixExtra"]));
            }
            set {
                this["LastLocation_FixExtra"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point LastLocation_FixCostCodeCategory {
            get {
                return ((global::System.Drawing.Point)(this["LastLocation_FixCostCodeCategory"]));
            }
            set {
                this["LastLocation_FixCostCodeCategory"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point LastLocation_CostCodeCategoryListDlg {
            get {
                return ((global::System.Drawing.Point)(this["LastLocation_CostCodeCategoryListDlg"]));
            }
            set {
                this["LastLocation_CostCodeCategoryListDlg"] = value;
            }
        }
    }
}

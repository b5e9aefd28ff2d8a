namespace PocketAccountingComplement.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CPref_Currency {
            get {
                return ((string)(this["CPref_Currency"]));
            }
            set {
                this["CPref_Currency"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CPref_Pass {
            get {
                return ((string)(this["CPref_Pass"]));
            }
            set {
                this["CPref_Pass"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CPref_DBPath {
            get {
                return ((string)(this["CPref_DBPath"]));
            }
            set {
                this["CPref_DBPath"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CPref_InvHeader {
            get {
                return ((string)(this["CPref_InvHeader"]));
            }
            set {
                this["CPref_InvHeader"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CPref_InvFooter {
            get {
                return ((string)(this["CPref_InvFooter"]));
            }
            set {
                this["CPref_InvFooter"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CPref_ShowHlp {
            get {
                return ((bool)(this["CPref_ShowHlp"]));
            }
            set {
                this["CPref_ShowHlp"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("c:\\")]
        public string CPref_IniPath {
            get {
                return ((string)(this["CPref_IniPath"]));
            }
            set {
                this["CPref_IniPath"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("c:\\")]
        public string CExcel_Path {
            get {
                return ((string)(this["CExcel_Path"]));
            }
            set {
                this["CExcel_Path"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("c:\\")]
        public string CPDF_Path {
            get {
                return ((string)(this["CPDF_Path"]));
            }
            set {
                this["CPDF_Path"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CRUNVCSetup {
            get {
                return ((bool)(this["CRUNVCSetup"]));
            }
            set {
                this["CRUNVCSetup"] = value;
            }
        }
    }
}

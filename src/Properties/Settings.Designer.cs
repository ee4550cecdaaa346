namespace torreNex.Business.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=.;Initial Catalog=MojoDev;Persist Security Info=True;User ID=sa;Passwo" +
            "rd=<password>")]
        public string MojoDevConnectionString {
            get {
                return ((string)(this["MojoDevConnectionString"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=203.0.113.10;Initial Catalog=demohami;Persist Security Info=True;Use" +
            "r ID=appuser;Password=<password>")]
        public string demohamiConnectionString {
            get {
                return ((string)(this["demohamiConnectionString"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=sqlserver.example;Initial Catalog=demoDalneNex;Persist Security Info=True;U" +
            "ser ID=sa;Password=<password>")]
        public string demoDalneNexConnectionString {
            get {
                return ((string)(this["demoDalneNexConnectionString"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=devpc.example\\SQLEXPRESS;Initial Catalog=DalneNex;Integrated Securit" +
            "y=True")]
        public string DalneNexConnectionString {
            get {
                return ((string)(this["DalneNexConnectionString"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=devpc.example;Initial Catalog=dbgwebsite;Persist Security Info=True;User" +
            " ID=sa;Password=<password>")]
        public string dbgwebsiteConnectionString {
            get {
                return ((string)(this["dbgwebsiteConnectionString"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=devpc.example;Initial Catalog=dbgwebsite1;Persist Security Info=True;User" +
            " ID=sa;Password=<password>")]
        public string dbgwebsite1ConnectionString {
            get {
                return ((string)(this["dbgwebsite1ConnectionString"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=devpc.example\\sqlexpress;Initial Catalog=webvaltaro;Persist Security I" +
            "nfo=True;User ID=sa;Password=<password>")]
        public string webvaltaroConnectionString {
            get {
                return ((string)(this["webvaltaroConnectionString"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=203.0.113.20;Initial Catalog=dblandarel;Persist Security Info=True;" +
            "User ID=appuser;Password=<password>")]
        public string dblandarelConnectionString {
            get {
                return ((string)(this["dblandarelConnectionString"]));
            }
        }
    }
}

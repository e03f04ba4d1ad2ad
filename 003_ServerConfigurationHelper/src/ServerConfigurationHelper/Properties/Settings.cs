/*
 * Supplies the default server, ports and instance description that GetServers uses when it builds
 * a configuration without reading servers.xml. Each value is application-scoped and read-only. It
 * comes from the application's configuration file and falls back to the value in its
 * DefaultSettingValue attribute.
 */
namespace ServerConfigurationHelper.Properties {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the single shared instance so that reads from several threads go
        /// through a lock.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost:8000")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string DefaultServer {
            get {
                // The indexer returns object, so each property casts to its declared type; the
                // settings system converts the string default to that type, e.g. "8000" to the int
                // 8000.
                return ((string)(this["DefaultServer"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8000")]
        public int DefaultPort {
            get {
                return ((int)(this["DefaultPort"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("local")]
        public string DefaultInstanceDescription {
            get {
                return ((string)(this["DefaultInstanceDescription"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("18000")]
        public int DefaultRestPort {
            get {
                return ((int)(this["DefaultRestPort"]));
            }
        }
    }
}

/*
 * Gives typed, read-only access to three application-scoped settings: two web service addresses
 * and a database connection string. Each getter reads its entry through the settings indexer and
 * casts it to string. The value comes from the application configuration when present, and
 * otherwise from the DefaultSettingValue attribute on the property.
 */
namespace NF_e_lib.Properties {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        /// <summary>
        /// A single shared instance, wrapped by Synchronized so that its members can be used from
        /// several threads.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        /// <summary>
        /// Application scope means the property has no setter, and the value cannot be saved back
        /// at run time.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://nfe-portal.example/portalnfe/GetUrlSefaz.asmx")]
        public string NF_e_lib_WSUrlSefaz_GetUrlSefaz {
            get {
                return ((string)(this["NF_e_lib_WSUrlSefaz_GetUrlSefaz"]));
            }
        }
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://www1.nfe.fazenda.gov.br/NFeDistribuicaoDFe/NFeDistribuicaoDFe.asmx")]
        public string NF_e_lib_br_gov_fazenda_nfe_distribuicaoDFe_NFeDistribuicaoDFe {
            get {
                return ((string)(this["NF_e_lib_br_gov_fazenda_nfe_distribuicaoDFe_NFeDistribuicaoDFe"]));
            }
        }
        /// <summary>
        /// Marked as a connection string; the default uses integrated security against the local
        /// server.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=.;Initial Catalog=NFe;Integrated Security=True")]
        public string NFeConnectionString {
            get {
                return ((string)(this["NFeConnectionString"]));
            }
        }
    }
}

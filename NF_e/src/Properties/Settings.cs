/*
 * Typed access to the program's web service addresses: five read-only, application-scoped
 * settings, one per SOAP service, read through the shared Default instance. Each getter reads its
 * value by name from the configuration file and falls back to the DefaultSettingValue attribute
 * when the file has none. ServCT_e, for instance, copies NF_e_ServidorCTe_ServCT_e into its Url
 * when constructed. Having no setters, these addresses change only by editing the configuration
 * file.
 */
namespace NF_e.Properties {
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Created once and wrapped by Synchronized, so all threads share one instance whose access
        /// is serialized.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// WebServiceUrl marks this as a service address; because it is application-scoped, it
        /// cannot be saved per user.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost:8080/portalnfe/nf-e.asmx")]
        public string NF_e_PortalNFe_NF_e {
            get {
                // The first read through the indexer loads the values from the configuration file.
                return ((string)(this["NF_e_PortalNFe_NF_e"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost:8080/servnf-e2.0/servnf-e.asmx")]
        public string NF_e_ServidorNFe_ServNF_e {
            get {
                return ((string)(this["NF_e_ServidorNFe_ServNF_e"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost:8080/servnf2122.asmx")]
        public string NF_e_ServidorNF2122_ServNF2122 {
            get {
                return ((string)(this["NF_e_ServidorNF2122_ServNF2122"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost:8080/servnfs-e_dsf.asmx")]
        public string NF_e_ServidorNFSe_ServNFS_e_DSF {
            get {
                return ((string)(this["NF_e_ServidorNFSe_ServNFS_e_DSF"]));
            }
        }
        
        /// <summary>
        /// Source of the Url of every ServCT_e client created through its parameterless
        /// constructor.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost:8080/servct-e.asmx")]
        public string NF_e_ServidorCTe_ServCT_e {
            get {
                return ((string)(this["NF_e_ServidorCTe_ServCT_e"]));
            }
        }
    }
}

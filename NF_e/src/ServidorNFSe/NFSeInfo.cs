#pragma warning disable 1591

namespace NF_e.ServidorNFSe {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class NFSeInfo {
        
        private string inscricaoMunicipalEmitenteField;
        
        private string razaoSocialEmitenteField;
        
        private int rpsRemessaIdField;
        
        private int numeroRPSField;
        
        private string serieRPSField;
        
        private System.DateTime dataEmissaoRpsField;
        
        public string InscricaoMunicipalEmitente {
            get {
                return this.inscricaoMunicipalEmitenteField;
            }
            set {
                this.inscricaoMunicipalEmitenteField = value;
            }
        }
        
        public string RazaoSocialEmitente {
            get {
                return this.razaoSocialEmitenteField;
            }
            set {
                this.razaoSocialEmitenteField = value;
            }
        }
        
        public int RpsRemessaId {
            get {
                return this.rpsRemessaIdField;
            }
            set {
                this.rpsRemessaIdField = value;
            }
        }
        
        public int NumeroRPS {
            get {
                return this.numeroRPSField;
            }
            set {
                this.numeroRPSField = value;
            }
        }
        
        public string SerieRPS {
            get {
                return this.serieRPSField;
            }
            set {
                this.serieRPSField = value;
            }
        }
        
        public System.DateTime DataEmissaoRps {
            get {
                return this.dataEmissaoRpsField;
            }
            set {
                this.dataEmissaoRpsField = value;
            }
        }
    }
}

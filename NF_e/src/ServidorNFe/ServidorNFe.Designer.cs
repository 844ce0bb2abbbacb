namespace NF_e.ServidorNFe {
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2556.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class NFeCache {
        
        private string emitenteField;
        
        private int serieField;
        
        private int numeroField;
        
        /// <remarks/>
        public string Emitente {
            get {
                return this.emitenteField;
            }
            set {
                this.emitenteField = value;
            }
        }
        
        /// <remarks/>
        public int Serie {
            get {
                return this.serieField;
            }
            set {
                this.serieField = value;
            }
        }
        
        /// <remarks/>
        public int Numero {
            get {
                return this.numeroField;
            }
            set {
                this.numeroField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2556.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class CartaCorrecaoCache {
        
        private string cNPJEmitenteField;
        
        private int idField;
        
        private string erroField;
        
        private int statusField;
        
        /// <remarks/>
        public string CNPJEmitente {
            get {
                return this.cNPJEmitenteField;
            }
            set {
                this.cNPJEmitenteField = value;
            }
        }
        
        /// <remarks/>
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public string Erro {
            get {
                return this.erroField;
            }
            set {
                this.erroField = value;
            }
        }
        
        /// <remarks/>
        public int Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2556.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class Peca {
        
        private int veiculoIDField;
        
        private int veiculoProdutoIDField;
        
        private string etiquetaDiginotaField;
        
        private string etiquetaDetranField;
        
        private string nomeField;
        
        private string placaField;
        
        private string marcaField;
        
        private string modeloField;
        
        private string anoField;
        
        private string anoModelField;
        
        private string tipoPecaField;
        
        private string statusField;
        
        private string localizacaoField;
        
        private decimal valorField;
        
        /// <remarks/>
        public int VeiculoID {
            get {
                return this.veiculoIDField;
            }
            set {
                this.veiculoIDField = value;
            }
        }
        
        /// <remarks/>
        public int VeiculoProdutoID {
            get {
                return this.veiculoProdutoIDField;
            }
            set {
                this.veiculoProdutoIDField = value;
            }
        }
        
        /// <remarks/>
        public string EtiquetaDiginota {
            get {
                return this.etiquetaDiginotaField;
            }
            set {
                this.etiquetaDiginotaField = value;
            }
        }
        
        /// <remarks/>
        public string EtiquetaDetran {
            get {
                return this.etiquetaDetranField;
            }
            set {
                this.etiquetaDetranField = value;
            }
        }
        
        /// <remarks/>
        public string Nome {
            get {
                return this.nomeField;
            }
            set {
                this.nomeField = value;
            }
        }
        
        /// <remarks/>
        public string Placa {
            get {
                return this.placaField;
            }
            set {
                this.placaField = value;
            }
        }
        
        /// <remarks/>
        public string Marca {
            get {
                return this.marcaField;
            }
            set {
                this.marcaField = value;
            }
        }
        
        /// <remarks/>
        public string Modelo {
            get {
                return this.modeloField;
            }
            set {
                this.modeloField = value;
            }
        }
        
        /// <remarks/>
        public string Ano {
            get {
                return this.anoField;
            }
            set {
                this.anoField = value;
            }
        }
        
        /// <remarks/>
        public string AnoModel {
            get {
                return this.anoModelField;
            }
            set {
                this.anoModelField = value;
            }
        }
        
        /// <remarks/>
        public string TipoPeca {
            get {
                return this.tipoPecaField;
            }
            set {
                this.tipoPecaField = value;
            }
        }
        
        /// <remarks/>
        public string Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        public string Localizacao {
            get {
                return this.localizacaoField;
            }
            set {
                this.localizacaoField = value;
            }
        }
        
        /// <remarks/>
        public decimal Valor {
            get {
                return this.valorField;
            }
            set {
                this.valorField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2556.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class NFeInfo {
        
        private string versaoField;
        
        private int id_NotaField;
        
        private string cNPJ_EmitenteField;
        
        private int serieField;
        
        private int numeroField;
        
        private eAmbiente ambienteField;
        
        private string chaveField;
        
        private string numero_LoteField;
        
        private string numero_ProtocoloField;
        
        private int status_ProtocoloField;
        
        private string motivo_ProtocoloField;
        
        private System.DateTime data_AprovacaoField;
        
        private bool aprovadaField;
        
        private bool canceladaField;
        
        /// <remarks/>
        public string Versao {
            get {
                return this.versaoField;
            }
            set {
                this.versaoField = value;
            }
        }
        
        /// <remarks/>
        public int Id_Nota {
            get {
                return this.id_NotaField;
            }
            set {
                this.id_NotaField = value;
            }
        }
        
        /// <remarks/>
        public string CNPJ_Emitente {
            get {
                return this.cNPJ_EmitenteField;
            }
            set {
                this.cNPJ_EmitenteField = value;
            }
        }
        
        /// <remarks/>
        public int Serie {
            get {
                return this.serieField;
            }
            set {
                this.serieField = value;
            }
        }
        
        /// <remarks/>
        public int Numero {
            get {
                return this.numeroField;
            }
            set {
                this.numeroField = value;
            }
        }
        
        /// <remarks/>
        public eAmbiente Ambiente {
            get {
                return this.ambienteField;
            }
            set {
                this.ambienteField = value;
            }
        }
        
        /// <remarks/>
        public string Chave {
            get {
                return this.chaveField;
            }
            set {
                this.chaveField = value;
            }
        }
        
        /// <remarks/>
        public string Numero_Lote {
            get {
                return this.numero_LoteField;
            }
            set {
                this.numero_LoteField = value;
            }
        }
        
        /// <remarks/>
        public string Numero_Protocolo {
            get {
                return this.numero_ProtocoloField;
            }
            set {
                this.numero_ProtocoloField = value;
            }
        }
        
        /// <remarks/>
        public int Status_Protocolo {
            get {
                return this.status_ProtocoloField;
            }
            set {
                this.status_ProtocoloField = value;
            }
        }
        
        /// <remarks/>
        public string Motivo_Protocolo {
            get {
                return this.motivo_ProtocoloField;
            }
            set {
                this.motivo_ProtocoloField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime Data_Aprovacao {
            get {
                return this.data_AprovacaoField;
            }
            set {
                this.data_AprovacaoField = value;
            }
        }
        
        /// <remarks/>
        public bool Aprovada {
            get {
                return this.aprovadaField;
            }
            set {
                this.aprovadaField = value;
            }
        }
        
        /// <remarks/>
        public bool Cancelada {
            get {
                return this.canceladaField;
            }
            set {
                this.canceladaField = value;
            }
        }
    }
}

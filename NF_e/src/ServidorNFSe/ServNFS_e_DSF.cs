// Client of the company's ServNFS_e_DSF web service (web-reference style, only the web methods the program calls).
namespace NF_e.ServidorNFSe {
    using System.Web.Services.Protocols;
    using System.Web.Services.Description;
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ServNFS_e_DSFSoap", Namespace="http://tempuri.org/")]
    public partial class ServNFS_e_DSF : SoapHttpClientProtocol {
        private const string N = "http://tempuri.org/";
        public ServNFS_e_DSF() {
            this.Url = global::NF_e.Properties.Settings.Default.NF_e_ServidorNFSe_ServNFS_e_DSF;
        }

        [SoapDocumentMethod("http://tempuri.org/getLotesPendentes", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public NFSE.tab_nfse_EnviarDeclaracaoDataTable getLotesPendentes() {
            object[] results = this.Invoke("getLotesPendentes", new object[] {});
            return ((NFSE.tab_nfse_EnviarDeclaracaoDataTable)(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/getNotasPendentes", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public NFSeInfo[] getNotasPendentes(string inscricaoMunicipal) {
            object[] results = this.Invoke("getNotasPendentes", new object[] {inscricaoMunicipal});
            return ((NFSeInfo[])(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/getRPSRemessa", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public NFSE.tab_nfse_RPSRemessaDataTable getRPSRemessa(NFSeInfo[] rps) {
            object[] results = this.Invoke("getRPSRemessa", new object[] {rps});
            return ((NFSE.tab_nfse_RPSRemessaDataTable)(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/getNotaErro", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string getNotaErro(int rpsRemessaId) {
            object[] results = this.Invoke("getNotaErro", new object[] {rpsRemessaId});
            return ((string)(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/getRPSItem", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public NFSE.tab_nfse_RPSItemDataTable getRPSItem(int rpsRemessaId) {
            object[] results = this.Invoke("getRPSItem", new object[] {rpsRemessaId});
            return ((NFSE.tab_nfse_RPSItemDataTable)(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/getRPSDeducao", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public NFSE.tab_nfse_RPSDeducaoDataTable getRPSDeducao(int rpsRemessaId) {
            object[] results = this.Invoke("getRPSDeducao", new object[] {rpsRemessaId});
            return ((NFSE.tab_nfse_RPSDeducaoDataTable)(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/getCodigoMunicipio", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public int getCodigoMunicipio(string cidade, string uf) {
            object[] results = this.Invoke("getCodigoMunicipio", new object[] {cidade, uf});
            return ((int)(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/updateNumeroNF", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void updateNumeroNF(int nfId, string numeroNF) {
            this.Invoke("updateNumeroNF", new object[] {nfId, numeroNF});
        }
        [SoapDocumentMethod("http://tempuri.org/setEnvio", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public int setEnvio(string xml, string assincrono, bool sucesso, int numeroLote, int qtdNotasProcessadas, decimal totalServicos, decimal totalDeducoes, int qtdErros, int qtdAlertas, string razaoSocial, string cpfCnpj, int codCidade, byte ambiente, System.DateTime dataEnvio, NFSeInfo[] xmlAssinados) {
            object[] results = this.Invoke("setEnvio", new object[] {xml, assincrono, sucesso, numeroLote, qtdNotasProcessadas, totalServicos, totalDeducoes, qtdErros, qtdAlertas, razaoSocial, cpfCnpj, codCidade, ambiente, dataEnvio, xmlAssinados});
            return ((int)(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/setRetorno", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void setRetorno(NFSeInfo rps, [XmlElement(IsNullable=true)] System.Nullable<int> indice, int numeroNFe, string codigoVerificacao, [XmlElement(IsNullable=true)] System.Nullable<int> envioId) {
            this.Invoke("setRetorno", new object[] {rps, indice, numeroNFe, codigoVerificacao, envioId});
        }
        [SoapDocumentMethod("http://tempuri.org/setAlerta", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void setAlerta(NFSeInfo rps, int indice, int codigo, string mensagem) {
            this.Invoke("setAlerta", new object[] {rps, indice, codigo, mensagem});
        }
        [SoapDocumentMethod("http://tempuri.org/setErro", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void setErro(NFSeInfo rps, int envioId, int indice, int codigo, string mensagem) {
            this.Invoke("setErro", new object[] {rps, envioId, indice, codigo, mensagem});
        }
        [SoapDocumentMethod("http://tempuri.org/setRetornoLote", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void setRetornoLote(int envioId, bool sucesso, [XmlElement(IsNullable=true)] System.Nullable<System.DateTime> dataEnvio, System.DateTime dataRetorno, [XmlElement(IsNullable=true)] System.Nullable<System.DateTime> dataProcessamento) {
            this.Invoke("setRetornoLote", new object[] {envioId, sucesso, dataEnvio, dataRetorno, dataProcessamento});
        }
        [SoapDocumentMethod("http://tempuri.org/getUltimaRpsEnviado", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public NFSeInfo getUltimaRpsEnviado(string inscricaoMunicipal) {
            object[] results = this.Invoke("getUltimaRpsEnviado", new object[] {inscricaoMunicipal});
            return ((NFSeInfo)(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/getEstacionamento", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool getEstacionamento(string cnpj) {
            object[] results = this.Invoke("getEstacionamento", new object[] {cnpj});
            return ((bool)(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/setCancelamento", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void setCancelamento(string numeroNFSe) {
            this.Invoke("setCancelamento", new object[] {numeroNFSe});
        }
    }
}

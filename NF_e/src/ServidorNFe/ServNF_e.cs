// Client of the company's ServNF_e web service (web-reference style, only the web methods the program calls).
namespace NF_e.ServidorNFe {
    using System.Web.Services.Protocols;
    using System.Web.Services.Description;
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ServNF_eSoap", Namespace="http://tempuri.org/")]
    public partial class ServNF_e : SoapHttpClientProtocol {
        private const string N = "http://tempuri.org/";
        public ServNF_e() {
            this.Url = global::NF_e.Properties.Settings.Default.NF_e_ServidorNFe_ServNF_e;
        }

        [SoapDocumentMethod("http://tempuri.org/getVersaoWebService", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string getVersaoWebService() {
            object[] results = this.Invoke("getVersaoWebService", new object[] {});
            return ((string)(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/getVersaoERP", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string getVersaoERP() {
            object[] results = this.Invoke("getVersaoERP", new object[] {});
            return ((string)(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/getPrimeiroLegadoGerado", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool getPrimeiroLegadoGerado() {
            object[] results = this.Invoke("getPrimeiroLegadoGerado", new object[] {});
            return ((bool)(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/setVersoes", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void setVersoes(string versaoWebService, string versaoEmissor) {
            this.Invoke("setVersoes", new object[] {versaoWebService, versaoEmissor});
        }
        [SoapDocumentMethod("http://tempuri.org/setTabNFe", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void setTabNFe() {
            this.Invoke("setTabNFe", new object[] {});
        }
        [SoapDocumentMethod("http://tempuri.org/setInutilizacao", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void setInutilizacao(string cnpj, int numeroInicial, int numeroFinal, int serie, System.DateTime data, string xml) {
            this.Invoke("setInutilizacao", new object[] {cnpj, numeroInicial, numeroFinal, serie, data, xml});
        }
        [SoapDocumentMethod("http://tempuri.org/getNotasPendentes", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public NFeCache[] getNotasPendentes() {
            object[] results = this.Invoke("getNotasPendentes", new object[] {});
            return ((NFeCache[])(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/getNotas", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode[] getNotas(NFeCache[] notas, eAmbiente ambiente, string versao) {
            object[] results = this.Invoke("getNotas", new object[] {notas, ambiente, versao});
            return ((System.Xml.XmlNode[])(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/getNota", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode getNota(NFeCache nota, string versao, bool cancelamento) {
            object[] results = this.Invoke("getNota", new object[] {nota, versao, cancelamento});
            return ((System.Xml.XmlNode)(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/getNotaInfo", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public NFeInfo getNotaInfo(NFeCache nota) {
            object[] results = this.Invoke("getNotaInfo", new object[] {nota});
            return ((NFeInfo)(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/setProtocoloEnvio", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void setProtocoloEnvio(NFeCache nota, string idLote, string numeroProtocolo, int statusProtocolo, string motivoProtocolo, System.DateTime dataAutorizacao, System.DateTime dataRecibo, eFormatoImpressao formatoImpressao, int formaEmissao, bool autorizada, string infProt, string versao) {
            this.Invoke("setProtocoloEnvio", new object[] {nota, idLote, numeroProtocolo, statusProtocolo, motivoProtocolo, dataAutorizacao, dataRecibo, formatoImpressao, formaEmissao, autorizada, infProt, versao});
        }
        [SoapDocumentMethod("http://tempuri.org/setDesmarcaEnvio", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void setDesmarcaEnvio(NFeCache nota, string motivo) {
            this.Invoke("setDesmarcaEnvio", new object[] {nota, motivo});
        }
        [SoapDocumentMethod("http://tempuri.org/setMarcaEnvio", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void setMarcaEnvio(NFeCache[] notas) {
            this.Invoke("setMarcaEnvio", new object[] {notas});
        }
        [SoapDocumentMethod("http://tempuri.org/getCartasPendentes", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public CartaCorrecaoCache[] getCartasPendentes() {
            object[] results = this.Invoke("getCartasPendentes", new object[] {});
            return ((CartaCorrecaoCache[])(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/getCartas", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode[] getCartas(CartaCorrecaoCache[] cartas, eAmbiente ambiente, string versao) {
            object[] results = this.Invoke("getCartas", new object[] {cartas, ambiente, versao});
            return ((System.Xml.XmlNode[])(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/setDesmarcaEnvioCC", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void setDesmarcaEnvioCC(CartaCorrecaoCache carta, string motivo) {
            this.Invoke("setDesmarcaEnvioCC", new object[] {carta, motivo});
        }
        [SoapDocumentMethod("http://tempuri.org/setMarcaEnvioCC", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void setMarcaEnvioCC(CartaCorrecaoCache[] cartas) {
            this.Invoke("setMarcaEnvioCC", new object[] {cartas});
        }
        [SoapDocumentMethod("http://tempuri.org/setProtocoloEnvioCC", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void setProtocoloEnvioCC(CartaCorrecaoCache carta, string idLote, string numeroProtocolo, int statusProtocolo, string motivoProtocolo, System.DateTime dataAutorizacao, System.DateTime dataRecibo, bool autorizada, string infProt, string versao) {
            this.Invoke("setProtocoloEnvioCC", new object[] {carta, idLote, numeroProtocolo, statusProtocolo, motivoProtocolo, dataAutorizacao, dataRecibo, autorizada, infProt, versao});
        }
        [SoapDocumentMethod("http://tempuri.org/setCancelamento", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void setCancelamento(string chave, int status, string motivo, string protocolo, System.DateTime dataHora, bool cancelada, string retorno) {
            this.Invoke("setCancelamento", new object[] {chave, status, motivo, protocolo, dataHora, cancelada, retorno});
        }
        [SoapDocumentMethod("http://tempuri.org/getEtiquetasDesmanche", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string[] getEtiquetasDesmanche(int id) {
            object[] results = this.Invoke("getEtiquetasDesmanche", new object[] {id});
            return ((string[])(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/getEmpresa", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public MSNotaFiscal.EmpresaDataTable getEmpresa() {
            object[] results = this.Invoke("getEmpresa", new object[] {});
            return ((MSNotaFiscal.EmpresaDataTable)(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/getVeiculosProdutosExcelQuavevan", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public MSNotaFiscal.VeiculosProdutosExcelQuavevanDataTable getVeiculosProdutosExcelQuavevan() {
            object[] results = this.Invoke("getVeiculosProdutosExcelQuavevan", new object[] {});
            return ((MSNotaFiscal.VeiculosProdutosExcelQuavevanDataTable)(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/getVeiculosProdutosExcelQuavevanSegundo", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public MSNotaFiscal.VeiculosProdutosExcelQuavevanDataTable getVeiculosProdutosExcelQuavevanSegundo() {
            object[] results = this.Invoke("getVeiculosProdutosExcelQuavevanSegundo", new object[] {});
            return ((MSNotaFiscal.VeiculosProdutosExcelQuavevanDataTable)(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/getVeiculosProdutosRecuperadoraExcelQuavevan", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public MSNotaFiscal.VeiculosProdutosRecuperadoraExcelQuavevanDataTable getVeiculosProdutosRecuperadoraExcelQuavevan() {
            object[] results = this.Invoke("getVeiculosProdutosRecuperadoraExcelQuavevan", new object[] {});
            return ((MSNotaFiscal.VeiculosProdutosRecuperadoraExcelQuavevanDataTable)(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/getVeiculosExcelQuavevan", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public MSNotaFiscal.VeiculosExcelQuavevanDataTable getVeiculosExcelQuavevan() {
            object[] results = this.Invoke("getVeiculosExcelQuavevan", new object[] {});
            return ((MSNotaFiscal.VeiculosExcelQuavevanDataTable)(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/getVeiculosEntradaExcelQuavevan", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public MSNotaFiscal.VeiculosEntradaExcelQuavevanDataTable getVeiculosEntradaExcelQuavevan() {
            object[] results = this.Invoke("getVeiculosEntradaExcelQuavevan", new object[] {});
            return ((MSNotaFiscal.VeiculosEntradaExcelQuavevanDataTable)(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/setUpdateEnvioCodevProd", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void setUpdateEnvioCodevProd(bool enviado, int pessoaId, System.DateTime data, string tipo, string mensagem, string log, bool sucesso, int veiculoProdutoId) {
            this.Invoke("setUpdateEnvioCodevProd", new object[] {enviado, pessoaId, data, tipo, mensagem, log, sucesso, veiculoProdutoId});
        }
        [SoapDocumentMethod("http://tempuri.org/setUpdateEnvioCodev", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void setUpdateEnvioCodev(bool enviado, int pessoaId, System.DateTime data, string tipo, string mensagem, string log, bool sucesso, int veiculoId) {
            this.Invoke("setUpdateEnvioCodev", new object[] {enviado, pessoaId, data, tipo, mensagem, log, sucesso, veiculoId});
        }
        [SoapDocumentMethod("http://tempuri.org/setUpdateEnvioCodev_VeiculosEntradaVeiculo", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void setUpdateEnvioCodev_VeiculosEntradaVeiculo(bool enviado, int pessoaId, System.DateTime data, string tipo, string mensagem, string log, bool sucesso, int veiculoEntradaVeiculoId) {
            this.Invoke("setUpdateEnvioCodev_VeiculosEntradaVeiculo", new object[] {enviado, pessoaId, data, tipo, mensagem, log, sucesso, veiculoEntradaVeiculoId});
        }
        [SoapDocumentMethod("http://tempuri.org/setUpdatePrimeiroLegado", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void setUpdatePrimeiroLegado() {
            this.Invoke("setUpdatePrimeiroLegado", new object[] {});
        }
        [SoapDocumentMethod("http://tempuri.org/getLogin", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public int getLogin(string usuario, string senha) {
            object[] results = this.Invoke("getLogin", new object[] {usuario, senha});
            return ((int)(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/getPeca", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public Peca getPeca(int id) {
            object[] results = this.Invoke("getPeca", new object[] {id});
            return ((Peca)(results[0]));
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2556.0")]
    [System.SerializableAttribute()]
    [XmlType(Namespace="http://tempuri.org/")]
    public enum eAmbiente {
        Producao,
        Homologacao,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2556.0")]
    [System.SerializableAttribute()]
    [XmlType(Namespace="http://tempuri.org/")]
    public enum eFormatoImpressao {
        Retrato,
        Paisagem,
    }
}

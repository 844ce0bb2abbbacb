// Client of the company's ServCT_e web service (web-reference style, only the web methods the program calls).
namespace NF_e.ServidorCTe {
    using System.Web.Services.Protocols;
    using System.Web.Services.Description;
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ServCT_eSoap", Namespace="http://tempuri.org/")]
    public partial class ServCT_e : SoapHttpClientProtocol {
        private const string N = "http://tempuri.org/";
        public ServCT_e() {
            this.Url = global::NF_e.Properties.Settings.Default.NF_e_ServidorCTe_ServCT_e;
        }

        [SoapDocumentMethod("http://tempuri.org/getCTPendentes", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public CTeInfo[] getCTPendentes() {
            object[] results = this.Invoke("getCTPendentes", new object[] {});
            return ((CTeInfo[])(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/getIdeServ", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string[] getIdeServ(string cnpjEmitente, int numero, int serie) {
            object[] results = this.Invoke("getIdeServ", new object[] {cnpjEmitente, numero, serie});
            return ((string[])(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/getEmitServ", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string[] getEmitServ(int id) {
            object[] results = this.Invoke("getEmitServ", new object[] {id});
            return ((string[])(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/getRemServ", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string[] getRemServ(int id) {
            object[] results = this.Invoke("getRemServ", new object[] {id});
            return ((string[])(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/getExpedServ", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string[] getExpedServ(int id) {
            object[] results = this.Invoke("getExpedServ", new object[] {id});
            return ((string[])(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/getRecebServ", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string[] getRecebServ(int id) {
            object[] results = this.Invoke("getRecebServ", new object[] {id});
            return ((string[])(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/getDestServ", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string[] getDestServ(int id) {
            object[] results = this.Invoke("getDestServ", new object[] {id});
            return ((string[])(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/getvPrestServ", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string[] getvPrestServ(int id) {
            object[] results = this.Invoke("getvPrestServ", new object[] {id});
            return ((string[])(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/getImp", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string[] getImp(int id) {
            object[] results = this.Invoke("getImp", new object[] {id});
            return ((string[])(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/getRodo", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string[] getRodo(int id) {
            object[] results = this.Invoke("getRodo", new object[] {id});
            return ((string[])(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/getInfCTeNorm", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string[] getInfCTeNorm(int id) {
            object[] results = this.Invoke("getInfCTeNorm", new object[] {id});
            return ((string[])(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/getInfQ", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public CTeCargaQtd[] getInfQ(int idCarga) {
            object[] results = this.Invoke("getInfQ", new object[] {idCarga});
            return ((CTeCargaQtd[])(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/getDocAnt", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public CTeEmitAnterior[] getDocAnt(int id) {
            object[] results = this.Invoke("getDocAnt", new object[] {id});
            return ((CTeEmitAnterior[])(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/getRodoMoto", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public CTeRodoMoto[] getRodoMoto(int idOcc) {
            object[] results = this.Invoke("getRodoMoto", new object[] {idOcc});
            return ((CTeRodoMoto[])(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/getNFe", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string[] getNFe(int id) {
            object[] results = this.Invoke("getNFe", new object[] {id});
            return ((string[])(results[0]));
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2556.0")]
    [System.SerializableAttribute()]
    [XmlType(Namespace="http://tempuri.org/")]
    public partial class CTeInfo {
        public int ID { get; set; }
        public string CNPJ_Emitente { get; set; }
        public int Numero { get; set; }
        public int Serie { get; set; }
        public int IDCARGA { get; set; }
        public int IDOCC { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2556.0")]
    [System.SerializableAttribute()]
    [XmlType(Namespace="http://tempuri.org/")]
    public partial class CTeCargaQtd {
        public string CodUnid { get; set; }
        public string TipoMedida { get; set; }
        public string Qtd { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2556.0")]
    [System.SerializableAttribute()]
    [XmlType(Namespace="http://tempuri.org/")]
    public partial class CTeEmitAnterior {
        public string CNPJ { get; set; }
        public string IE { get; set; }
        public string UF { get; set; }
        public string Nome { get; set; }
        public string Tipo { get; set; }
        public int Serie { get; set; }
        public int Numero { get; set; }
        public string Data_Emissao { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2556.0")]
    [System.SerializableAttribute()]
    [XmlType(Namespace="http://tempuri.org/")]
    public partial class CTeRodoMoto {
        public string Nome { get; set; }
        public string CPF { get; set; }
    }
}

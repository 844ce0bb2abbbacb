// Proxy do web service DSF de NFS-e da prefeitura (LoteRps.jws), no estilo gerado pelo wsdl; só as operações chamadas.
namespace NFS_e_DSF_lib.LoteRps {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBindingAttribute(Name="LoteRpsSoapBinding", Namespace="http://proxy.nfse.dsf.com.br")]
    public partial class LoteRpsService : SoapHttpClientProtocol {
        public LoteRpsService() {
            this.Url = global::NFS_e_DSF_lib.Properties.Settings.Default.NFS_e_DSF_lib_LoteRps_LoteRpsService;
        }
        [SoapDocumentMethodAttribute("", RequestNamespace="http://proxy.nfse.dsf.com.br", ResponseNamespace="http://proxy.nfse.dsf.com.br", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute("enviarReturn", Form=XmlSchemaForm.Unqualified)]
        public string enviar([XmlElementAttribute(Form=XmlSchemaForm.Unqualified)] string mensagemXml) {
            object[] results = this.Invoke("enviar", new object[] { mensagemXml });
            return ((string)(results[0]));
        }
        [SoapDocumentMethodAttribute("", RequestNamespace="http://proxy.nfse.dsf.com.br", ResponseNamespace="http://proxy.nfse.dsf.com.br", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute("enviarSincronoReturn", Form=XmlSchemaForm.Unqualified)]
        public string enviarSincrono([XmlElementAttribute(Form=XmlSchemaForm.Unqualified)] string mensagemXml) {
            object[] results = this.Invoke("enviarSincrono", new object[] { mensagemXml });
            return ((string)(results[0]));
        }
        [SoapDocumentMethodAttribute("", RequestNamespace="http://proxy.nfse.dsf.com.br", ResponseNamespace="http://proxy.nfse.dsf.com.br", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute("consultarLoteReturn", Form=XmlSchemaForm.Unqualified)]
        public string consultarLote([XmlElementAttribute(Form=XmlSchemaForm.Unqualified)] string mensagemXml) {
            object[] results = this.Invoke("consultarLote", new object[] { mensagemXml });
            return ((string)(results[0]));
        }
        [SoapDocumentMethodAttribute("", RequestNamespace="http://proxy.nfse.dsf.com.br", ResponseNamespace="http://proxy.nfse.dsf.com.br", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute("consultarSequencialRpsReturn", Form=XmlSchemaForm.Unqualified)]
        public string consultarSequencialRps([XmlElementAttribute(Form=XmlSchemaForm.Unqualified)] string mensagemXml) {
            object[] results = this.Invoke("consultarSequencialRps", new object[] { mensagemXml });
            return ((string)(results[0]));
        }
        [SoapDocumentMethodAttribute("", RequestNamespace="http://proxy.nfse.dsf.com.br", ResponseNamespace="http://proxy.nfse.dsf.com.br", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute("consultarNotaReturn", Form=XmlSchemaForm.Unqualified)]
        public string consultarNota([XmlElementAttribute(Form=XmlSchemaForm.Unqualified)] string mensagemXml) {
            object[] results = this.Invoke("consultarNota", new object[] { mensagemXml });
            return ((string)(results[0]));
        }
        [SoapDocumentMethodAttribute("", RequestNamespace="http://proxy.nfse.dsf.com.br", ResponseNamespace="http://proxy.nfse.dsf.com.br", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute("cancelarReturn", Form=XmlSchemaForm.Unqualified)]
        public string cancelar([XmlElementAttribute(Form=XmlSchemaForm.Unqualified)] string mensagemXml) {
            object[] results = this.Invoke("cancelar", new object[] { mensagemXml });
            return ((string)(results[0]));
        }
    }
}

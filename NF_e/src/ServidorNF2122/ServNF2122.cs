// Client of the company's ServNF2122 web service (web-reference style, only the web methods the program calls).
namespace NF_e.ServidorNF2122 {
    using System.Web.Services.Protocols;
    using System.Web.Services.Description;
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ServNF2122Soap", Namespace="http://tempuri.org/")]
    public partial class ServNF2122 : SoapHttpClientProtocol {
        private const string N = "http://tempuri.org/";
        public ServNF2122() {
            this.Url = global::NF_e.Properties.Settings.Default.NF_e_ServidorNF2122_ServNF2122;
        }

        [SoapDocumentMethod("http://tempuri.org/getHTMLNota21", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string getHTMLNota21(int id, bool tormenix) {
            object[] results = this.Invoke("getHTMLNota21", new object[] {id, tormenix});
            return ((string)(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/getNotas21", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string[] getNotas21(int numeroInicial, int numeroFinal, bool diginota, int mes, int ano) {
            object[] results = this.Invoke("getNotas21", new object[] {numeroInicial, numeroFinal, diginota, mes, ano});
            return ((string[])(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/setEmailBoletoEmissorEnviado", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void setEmailBoletoEmissorEnviado(int BoletoID, string MensagemEmissor, string TipoEmailBoleto, string Email, bool EmailFalhou) {
            this.Invoke("setEmailBoletoEmissorEnviado", new object[] {BoletoID, MensagemEmissor, TipoEmailBoleto, Email, EmailFalhou});
        }
        [SoapDocumentMethod("http://tempuri.org/setEmailBoletoEmissorEnviadoInicio", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public int setEmailBoletoEmissorEnviadoInicio(int BoletoID, string TipoEmailBoleto, string Email) {
            object[] results = this.Invoke("setEmailBoletoEmissorEnviadoInicio", new object[] {BoletoID, TipoEmailBoleto, Email});
            return ((int)(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/setEmailBoletoEmissorEnviadoFim", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void setEmailBoletoEmissorEnviadoFim(int id, string MensagemEmissor, bool EmailFalhou) {
            this.Invoke("setEmailBoletoEmissorEnviadoFim", new object[] {id, MensagemEmissor, EmailFalhou});
        }
        [SoapDocumentMethod("http://tempuri.org/setSalvarArquivosNF21Import", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string setSalvarArquivosNF21Import(byte[] master, byte[] detail) {
            object[] results = this.Invoke("setSalvarArquivosNF21Import", new object[] {master, detail});
            return ((string)(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/setGravarArquivosNF21Import", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string setGravarArquivosNF21Import(string tipo, string valor, bool mudar, bool mudarPrestacao, int mes, int ano, int mesPrestacao, int anoPrestacao, int usuario, bool mudarTributosAprox, decimal aliquotaTributos, string cfop, string observacao) {
            object[] results = this.Invoke("setGravarArquivosNF21Import", new object[] {tipo, valor, mudar, mudarPrestacao, mes, ano, mesPrestacao, anoPrestacao, usuario, mudarTributosAprox, aliquotaTributos, cfop, observacao});
            return ((string)(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/getBoletos", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string[] getBoletos(string cnpj, string modo, System.DateTime dataInicial, System.DateTime dataFinal) {
            object[] results = this.Invoke("getBoletos", new object[] {cnpj, modo, dataInicial, dataFinal});
            return ((string[])(results[0]));
        }
        [SoapDocumentMethod("http://tempuri.org/getHTMLBoleto", RequestNamespace=N, ResponseNamespace=N, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string getHTMLBoleto(int boletoId) {
            object[] results = this.Invoke("getHTMLBoleto", new object[] {boletoId});
            return ((string)(results[0]));
        }
    }
}

// Web-service proxy of the ABRASF v2 NFS-e service (generated style, wsdl.exe): document/literal,
// each operation sends <OpRequest xmlns="http://nfse.abrasf.org.br"> with unqualified nfseCabecMsg and
// nfseDadosMsg strings and reads outputXML from <OpResponse>.
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Schema;
using System.Xml.Serialization;

[GeneratedCode("wsdl", "2.0.50727.3038")]
[DebuggerStepThrough()]
[DesignerCategory("code")]
[WebServiceBinding(Name="nfseSOAP", Namespace="http://nfse.abrasf.org.br")]
public partial class NfseWSService : SoapHttpClientProtocol {
    private SendOrPostCallback CancelarNfseOperationCompleted;
    private SendOrPostCallback ConsultarLoteRpsOperationCompleted;
    private SendOrPostCallback ConsultarNfsePorFaixaOperationCompleted;
    private SendOrPostCallback ConsultarNfsePorRpsOperationCompleted;
    private SendOrPostCallback ConsultarNfseServicoPrestadoOperationCompleted;
    private SendOrPostCallback ConsultarNfseServicoTomadoOperationCompleted;
    private SendOrPostCallback GerarNfseOperationCompleted;
    private SendOrPostCallback RecepcionarLoteRpsOperationCompleted;
    private SendOrPostCallback RecepcionarLoteRpsSincronoOperationCompleted;
    private SendOrPostCallback SubstituirNfseOperationCompleted;
    public event CancelarNfseCompletedEventHandler CancelarNfseCompleted;
    public event ConsultarLoteRpsCompletedEventHandler ConsultarLoteRpsCompleted;
    public event ConsultarNfsePorFaixaCompletedEventHandler ConsultarNfsePorFaixaCompleted;
    public event ConsultarNfsePorRpsCompletedEventHandler ConsultarNfsePorRpsCompleted;
    public event ConsultarNfseServicoPrestadoCompletedEventHandler ConsultarNfseServicoPrestadoCompleted;
    public event ConsultarNfseServicoTomadoCompletedEventHandler ConsultarNfseServicoTomadoCompleted;
    public event GerarNfseCompletedEventHandler GerarNfseCompleted;
    public event RecepcionarLoteRpsCompletedEventHandler RecepcionarLoteRpsCompleted;
    public event RecepcionarLoteRpsSincronoCompletedEventHandler RecepcionarLoteRpsSincronoCompleted;
    public event SubstituirNfseCompletedEventHandler SubstituirNfseCompleted;
    public NfseWSService() {
    }
    [SoapDocumentMethod("http://nfse.abrasf.org.br/CancelarNfse", RequestElementName="CancelarNfseRequest", RequestNamespace="http://nfse.abrasf.org.br", ResponseElementName="CancelarNfseResponse", ResponseNamespace="http://nfse.abrasf.org.br", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElement("outputXML", Form=XmlSchemaForm.Unqualified)]
    public string CancelarNfse([XmlElement(Form=XmlSchemaForm.Unqualified)] string nfseCabecMsg, [XmlElement(Form=XmlSchemaForm.Unqualified)] string nfseDadosMsg) {
        object[] results = this.Invoke("CancelarNfse", new object[] {nfseCabecMsg, nfseDadosMsg});
        return ((string)(results[0]));
    }
    public void CancelarNfseAsync(string nfseCabecMsg, string nfseDadosMsg) {
        this.CancelarNfseAsync(nfseCabecMsg, nfseDadosMsg, null);
    }
    public void CancelarNfseAsync(string nfseCabecMsg, string nfseDadosMsg, object userState) {
        if ((this.CancelarNfseOperationCompleted == null)) {
            this.CancelarNfseOperationCompleted = new SendOrPostCallback(this.OnCancelarNfseOperationCompleted);
        }
        this.InvokeAsync("CancelarNfse", new object[] {nfseCabecMsg, nfseDadosMsg}, this.CancelarNfseOperationCompleted, userState);
    }
    private void OnCancelarNfseOperationCompleted(object arg) {
        if ((this.CancelarNfseCompleted != null)) {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            this.CancelarNfseCompleted(this, new CancelarNfseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    [SoapDocumentMethod("http://nfse.abrasf.org.br/ConsultarLoteRps", RequestElementName="ConsultarLoteRpsRequest", RequestNamespace="http://nfse.abrasf.org.br", ResponseElementName="ConsultarLoteRpsResponse", ResponseNamespace="http://nfse.abrasf.org.br", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElement("outputXML", Form=XmlSchemaForm.Unqualified)]
    public string ConsultarLoteRps([XmlElement(Form=XmlSchemaForm.Unqualified)] string nfseCabecMsg, [XmlElement(Form=XmlSchemaForm.Unqualified)] string nfseDadosMsg) {
        object[] results = this.Invoke("ConsultarLoteRps", new object[] {nfseCabecMsg, nfseDadosMsg});
        return ((string)(results[0]));
    }
    public void ConsultarLoteRpsAsync(string nfseCabecMsg, string nfseDadosMsg) {
        this.ConsultarLoteRpsAsync(nfseCabecMsg, nfseDadosMsg, null);
    }
    public void ConsultarLoteRpsAsync(string nfseCabecMsg, string nfseDadosMsg, object userState) {
        if ((this.ConsultarLoteRpsOperationCompleted == null)) {
            this.ConsultarLoteRpsOperationCompleted = new SendOrPostCallback(this.OnConsultarLoteRpsOperationCompleted);
        }
        this.InvokeAsync("ConsultarLoteRps", new object[] {nfseCabecMsg, nfseDadosMsg}, this.ConsultarLoteRpsOperationCompleted, userState);
    }
    private void OnConsultarLoteRpsOperationCompleted(object arg) {
        if ((this.ConsultarLoteRpsCompleted != null)) {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            this.ConsultarLoteRpsCompleted(this, new ConsultarLoteRpsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    [SoapDocumentMethod("http://nfse.abrasf.org.br/ConsultarNfsePorFaixa", RequestElementName="ConsultarNfsePorFaixaRequest", RequestNamespace="http://nfse.abrasf.org.br", ResponseElementName="ConsultarNfsePorFaixaResponse", ResponseNamespace="http://nfse.abrasf.org.br", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElement("outputXML", Form=XmlSchemaForm.Unqualified)]
    public string ConsultarNfsePorFaixa([XmlElement(Form=XmlSchemaForm.Unqualified)] string nfseCabecMsg, [XmlElement(Form=XmlSchemaForm.Unqualified)] string nfseDadosMsg) {
        object[] results = this.Invoke("ConsultarNfsePorFaixa", new object[] {nfseCabecMsg, nfseDadosMsg});
        return ((string)(results[0]));
    }
    public void ConsultarNfsePorFaixaAsync(string nfseCabecMsg, string nfseDadosMsg) {
        this.ConsultarNfsePorFaixaAsync(nfseCabecMsg, nfseDadosMsg, null);
    }
    public void ConsultarNfsePorFaixaAsync(string nfseCabecMsg, string nfseDadosMsg, object userState) {
        if ((this.ConsultarNfsePorFaixaOperationCompleted == null)) {
            this.ConsultarNfsePorFaixaOperationCompleted = new SendOrPostCallback(this.OnConsultarNfsePorFaixaOperationCompleted);
        }
        this.InvokeAsync("ConsultarNfsePorFaixa", new object[] {nfseCabecMsg, nfseDadosMsg}, this.ConsultarNfsePorFaixaOperationCompleted, userState);
    }
    private void OnConsultarNfsePorFaixaOperationCompleted(object arg) {
        if ((this.ConsultarNfsePorFaixaCompleted != null)) {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            this.ConsultarNfsePorFaixaCompleted(this, new ConsultarNfsePorFaixaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    [SoapDocumentMethod("http://nfse.abrasf.org.br/ConsultarNfsePorRps", RequestElementName="ConsultarNfsePorRpsRequest", RequestNamespace="http://nfse.abrasf.org.br", ResponseElementName="ConsultarNfsePorRpsResponse", ResponseNamespace="http://nfse.abrasf.org.br", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElement("outputXML", Form=XmlSchemaForm.Unqualified)]
    public string ConsultarNfsePorRps([XmlElement(Form=XmlSchemaForm.Unqualified)] string nfseCabecMsg, [XmlElement(Form=XmlSchemaForm.Unqualified)] string nfseDadosMsg) {
        object[] results = this.Invoke("ConsultarNfsePorRps", new object[] {nfseCabecMsg, nfseDadosMsg});
        return ((string)(results[0]));
    }
    public void ConsultarNfsePorRpsAsync(string nfseCabecMsg, string nfseDadosMsg) {
        this.ConsultarNfsePorRpsAsync(nfseCabecMsg, nfseDadosMsg, null);
    }
    public void ConsultarNfsePorRpsAsync(string nfseCabecMsg, string nfseDadosMsg, object userState) {
        if ((this.ConsultarNfsePorRpsOperationCompleted == null)) {
            this.ConsultarNfsePorRpsOperationCompleted = new SendOrPostCallback(this.OnConsultarNfsePorRpsOperationCompleted);
        }
        this.InvokeAsync("ConsultarNfsePorRps", new object[] {nfseCabecMsg, nfseDadosMsg}, this.ConsultarNfsePorRpsOperationCompleted, userState);
    }
    private void OnConsultarNfsePorRpsOperationCompleted(object arg) {
        if ((this.ConsultarNfsePorRpsCompleted != null)) {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            this.ConsultarNfsePorRpsCompleted(this, new ConsultarNfsePorRpsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    [SoapDocumentMethod("http://nfse.abrasf.org.br/ConsultarNfseServicoPrestado", RequestElementName="ConsultarNfseServicoPrestadoRequest", RequestNamespace="http://nfse.abrasf.org.br", ResponseElementName="ConsultarNfseServicoPrestadoResponse", ResponseNamespace="http://nfse.abrasf.org.br", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElement("outputXML", Form=XmlSchemaForm.Unqualified)]
    public string ConsultarNfseServicoPrestado([XmlElement(Form=XmlSchemaForm.Unqualified)] string nfseCabecMsg, [XmlElement(Form=XmlSchemaForm.Unqualified)] string nfseDadosMsg) {
        object[] results = this.Invoke("ConsultarNfseServicoPrestado", new object[] {nfseCabecMsg, nfseDadosMsg});
        return ((string)(results[0]));
    }
    public void ConsultarNfseServicoPrestadoAsync(string nfseCabecMsg, string nfseDadosMsg) {
        this.ConsultarNfseServicoPrestadoAsync(nfseCabecMsg, nfseDadosMsg, null);
    }
    public void ConsultarNfseServicoPrestadoAsync(string nfseCabecMsg, string nfseDadosMsg, object userState) {
        if ((this.ConsultarNfseServicoPrestadoOperationCompleted == null)) {
            this.ConsultarNfseServicoPrestadoOperationCompleted = new SendOrPostCallback(this.OnConsultarNfseServicoPrestadoOperationCompleted);
        }
        this.InvokeAsync("ConsultarNfseServicoPrestado", new object[] {nfseCabecMsg, nfseDadosMsg}, this.ConsultarNfseServicoPrestadoOperationCompleted, userState);
    }
    private void OnConsultarNfseServicoPrestadoOperationCompleted(object arg) {
        if ((this.ConsultarNfseServicoPrestadoCompleted != null)) {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            this.ConsultarNfseServicoPrestadoCompleted(this, new ConsultarNfseServicoPrestadoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    [SoapDocumentMethod("http://nfse.abrasf.org.br/ConsultarNfseServicoTomado", RequestElementName="ConsultarNfseServicoTomadoRequest", RequestNamespace="http://nfse.abrasf.org.br", ResponseElementName="ConsultarNfseServicoTomadoResponse", ResponseNamespace="http://nfse.abrasf.org.br", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElement("outputXML", Form=XmlSchemaForm.Unqualified)]
    public string ConsultarNfseServicoTomado([XmlElement(Form=XmlSchemaForm.Unqualified)] string nfseCabecMsg, [XmlElement(Form=XmlSchemaForm.Unqualified)] string nfseDadosMsg) {
        object[] results = this.Invoke("ConsultarNfseServicoTomado", new object[] {nfseCabecMsg, nfseDadosMsg});
        return ((string)(results[0]));
    }
    public void ConsultarNfseServicoTomadoAsync(string nfseCabecMsg, string nfseDadosMsg) {
        this.ConsultarNfseServicoTomadoAsync(nfseCabecMsg, nfseDadosMsg, null);
    }
    public void ConsultarNfseServicoTomadoAsync(string nfseCabecMsg, string nfseDadosMsg, object userState) {
        if ((this.ConsultarNfseServicoTomadoOperationCompleted == null)) {
            this.ConsultarNfseServicoTomadoOperationCompleted = new SendOrPostCallback(this.OnConsultarNfseServicoTomadoOperationCompleted);
        }
        this.InvokeAsync("ConsultarNfseServicoTomado", new object[] {nfseCabecMsg, nfseDadosMsg}, this.ConsultarNfseServicoTomadoOperationCompleted, userState);
    }
    private void OnConsultarNfseServicoTomadoOperationCompleted(object arg) {
        if ((this.ConsultarNfseServicoTomadoCompleted != null)) {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            this.ConsultarNfseServicoTomadoCompleted(this, new ConsultarNfseServicoTomadoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    [SoapDocumentMethod("http://nfse.abrasf.org.br/GerarNfse", RequestElementName="GerarNfseRequest", RequestNamespace="http://nfse.abrasf.org.br", ResponseElementName="GerarNfseResponse", ResponseNamespace="http://nfse.abrasf.org.br", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElement("outputXML", Form=XmlSchemaForm.Unqualified)]
    public string GerarNfse([XmlElement(Form=XmlSchemaForm.Unqualified)] string nfseCabecMsg, [XmlElement(Form=XmlSchemaForm.Unqualified)] string nfseDadosMsg) {
        object[] results = this.Invoke("GerarNfse", new object[] {nfseCabecMsg, nfseDadosMsg});
        return ((string)(results[0]));
    }
    public void GerarNfseAsync(string nfseCabecMsg, string nfseDadosMsg) {
        this.GerarNfseAsync(nfseCabecMsg, nfseDadosMsg, null);
    }
    public void GerarNfseAsync(string nfseCabecMsg, string nfseDadosMsg, object userState) {
        if ((this.GerarNfseOperationCompleted == null)) {
            this.GerarNfseOperationCompleted = new SendOrPostCallback(this.OnGerarNfseOperationCompleted);
        }
        this.InvokeAsync("GerarNfse", new object[] {nfseCabecMsg, nfseDadosMsg}, this.GerarNfseOperationCompleted, userState);
    }
    private void OnGerarNfseOperationCompleted(object arg) {
        if ((this.GerarNfseCompleted != null)) {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            this.GerarNfseCompleted(this, new GerarNfseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    [SoapDocumentMethod("http://nfse.abrasf.org.br/RecepcionarLoteRps", RequestElementName="RecepcionarLoteRpsRequest", RequestNamespace="http://nfse.abrasf.org.br", ResponseElementName="RecepcionarLoteRpsResponse", ResponseNamespace="http://nfse.abrasf.org.br", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElement("outputXML", Form=XmlSchemaForm.Unqualified)]
    public string RecepcionarLoteRps([XmlElement(Form=XmlSchemaForm.Unqualified)] string nfseCabecMsg, [XmlElement(Form=XmlSchemaForm.Unqualified)] string nfseDadosMsg) {
        object[] results = this.Invoke("RecepcionarLoteRps", new object[] {nfseCabecMsg, nfseDadosMsg});
        return ((string)(results[0]));
    }
    public void RecepcionarLoteRpsAsync(string nfseCabecMsg, string nfseDadosMsg) {
        this.RecepcionarLoteRpsAsync(nfseCabecMsg, nfseDadosMsg, null);
    }
    public void RecepcionarLoteRpsAsync(string nfseCabecMsg, string nfseDadosMsg, object userState) {
        if ((this.RecepcionarLoteRpsOperationCompleted == null)) {
            this.RecepcionarLoteRpsOperationCompleted = new SendOrPostCallback(this.OnRecepcionarLoteRpsOperationCompleted);
        }
        this.InvokeAsync("RecepcionarLoteRps", new object[] {nfseCabecMsg, nfseDadosMsg}, this.RecepcionarLoteRpsOperationCompleted, userState);
    }
    private void OnRecepcionarLoteRpsOperationCompleted(object arg) {
        if ((this.RecepcionarLoteRpsCompleted != null)) {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            this.RecepcionarLoteRpsCompleted(this, new RecepcionarLoteRpsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    [SoapDocumentMethod("http://nfse.abrasf.org.br/RecepcionarLoteRpsSincrono", RequestElementName="RecepcionarLoteRpsSincronoRequest", RequestNamespace="http://nfse.abrasf.org.br", ResponseElementName="RecepcionarLoteRpsSincronoResponse", ResponseNamespace="http://nfse.abrasf.org.br", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElement("outputXML", Form=XmlSchemaForm.Unqualified)]
    public string RecepcionarLoteRpsSincrono([XmlElement(Form=XmlSchemaForm.Unqualified)] string nfseCabecMsg, [XmlElement(Form=XmlSchemaForm.Unqualified)] string nfseDadosMsg) {
        object[] results = this.Invoke("RecepcionarLoteRpsSincrono", new object[] {nfseCabecMsg, nfseDadosMsg});
        return ((string)(results[0]));
    }
    public void RecepcionarLoteRpsSincronoAsync(string nfseCabecMsg, string nfseDadosMsg) {
        this.RecepcionarLoteRpsSincronoAsync(nfseCabecMsg, nfseDadosMsg, null);
    }
    public void RecepcionarLoteRpsSincronoAsync(string nfseCabecMsg, string nfseDadosMsg, object userState) {
        if ((this.RecepcionarLoteRpsSincronoOperationCompleted == null)) {
            this.RecepcionarLoteRpsSincronoOperationCompleted = new SendOrPostCallback(this.OnRecepcionarLoteRpsSincronoOperationCompleted);
        }
        this.InvokeAsync("RecepcionarLoteRpsSincrono", new object[] {nfseCabecMsg, nfseDadosMsg}, this.RecepcionarLoteRpsSincronoOperationCompleted, userState);
    }
    private void OnRecepcionarLoteRpsSincronoOperationCompleted(object arg) {
        if ((this.RecepcionarLoteRpsSincronoCompleted != null)) {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            this.RecepcionarLoteRpsSincronoCompleted(this, new RecepcionarLoteRpsSincronoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    [SoapDocumentMethod("http://nfse.abrasf.org.br/SubstituirNfse", RequestElementName="SubstituirNfseRequest", RequestNamespace="http://nfse.abrasf.org.br", ResponseElementName="SubstituirNfseResponse", ResponseNamespace="http://nfse.abrasf.org.br", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElement("outputXML", Form=XmlSchemaForm.Unqualified)]
    public string SubstituirNfse([XmlElement(Form=XmlSchemaForm.Unqualified)] string nfseCabecMsg, [XmlElement(Form=XmlSchemaForm.Unqualified)] string nfseDadosMsg) {
        object[] results = this.Invoke("SubstituirNfse", new object[] {nfseCabecMsg, nfseDadosMsg});
        return ((string)(results[0]));
    }
    public void SubstituirNfseAsync(string nfseCabecMsg, string nfseDadosMsg) {
        this.SubstituirNfseAsync(nfseCabecMsg, nfseDadosMsg, null);
    }
    public void SubstituirNfseAsync(string nfseCabecMsg, string nfseDadosMsg, object userState) {
        if ((this.SubstituirNfseOperationCompleted == null)) {
            this.SubstituirNfseOperationCompleted = new SendOrPostCallback(this.OnSubstituirNfseOperationCompleted);
        }
        this.InvokeAsync("SubstituirNfse", new object[] {nfseCabecMsg, nfseDadosMsg}, this.SubstituirNfseOperationCompleted, userState);
    }
    private void OnSubstituirNfseOperationCompleted(object arg) {
        if ((this.SubstituirNfseCompleted != null)) {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            this.SubstituirNfseCompleted(this, new SubstituirNfseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    public new void CancelAsync(object userState) {
        base.CancelAsync(userState);
    }
}
[GeneratedCode("wsdl", "2.0.50727.3038")]
[DebuggerStepThrough()]
[DesignerCategory("code")]
public partial class CancelarNfseCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal CancelarNfseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        this.results = results;
    }
    public string Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((string)(this.results[0]));
        }
    }
}
[GeneratedCode("wsdl", "2.0.50727.3038")]
[DebuggerStepThrough()]
[DesignerCategory("code")]
public partial class ConsultarLoteRpsCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal ConsultarLoteRpsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        this.results = results;
    }
    public string Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((string)(this.results[0]));
        }
    }
}
[GeneratedCode("wsdl", "2.0.50727.3038")]
[DebuggerStepThrough()]
[DesignerCategory("code")]
public partial class ConsultarNfsePorFaixaCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal ConsultarNfsePorFaixaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        this.results = results;
    }
    public string Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((string)(this.results[0]));
        }
    }
}
[GeneratedCode("wsdl", "2.0.50727.3038")]
[DebuggerStepThrough()]
[DesignerCategory("code")]
public partial class ConsultarNfsePorRpsCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal ConsultarNfsePorRpsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        this.results = results;
    }
    public string Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((string)(this.results[0]));
        }
    }
}
[GeneratedCode("wsdl", "2.0.50727.3038")]
[DebuggerStepThrough()]
[DesignerCategory("code")]
public partial class ConsultarNfseServicoPrestadoCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal ConsultarNfseServicoPrestadoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        this.results = results;
    }
    public string Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((string)(this.results[0]));
        }
    }
}
[GeneratedCode("wsdl", "2.0.50727.3038")]
[DebuggerStepThrough()]
[DesignerCategory("code")]
public partial class ConsultarNfseServicoTomadoCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal ConsultarNfseServicoTomadoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        this.results = results;
    }
    public string Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((string)(this.results[0]));
        }
    }
}
[GeneratedCode("wsdl", "2.0.50727.3038")]
[DebuggerStepThrough()]
[DesignerCategory("code")]
public partial class GerarNfseCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal GerarNfseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        this.results = results;
    }
    public string Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((string)(this.results[0]));
        }
    }
}
[GeneratedCode("wsdl", "2.0.50727.3038")]
[DebuggerStepThrough()]
[DesignerCategory("code")]
public partial class RecepcionarLoteRpsCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal RecepcionarLoteRpsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        this.results = results;
    }
    public string Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((string)(this.results[0]));
        }
    }
}
[GeneratedCode("wsdl", "2.0.50727.3038")]
[DebuggerStepThrough()]
[DesignerCategory("code")]
public partial class RecepcionarLoteRpsSincronoCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal RecepcionarLoteRpsSincronoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        this.results = results;
    }
    public string Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((string)(this.results[0]));
        }
    }
}
[GeneratedCode("wsdl", "2.0.50727.3038")]
[DebuggerStepThrough()]
[DesignerCategory("code")]
public partial class SubstituirNfseCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal SubstituirNfseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        this.results = results;
    }
    public string Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((string)(this.results[0]));
        }
    }
}

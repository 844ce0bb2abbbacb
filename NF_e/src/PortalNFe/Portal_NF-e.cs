/*
 * Client proxy for a SOAP web service with fourteen operations. Their arguments are CNPJ strings,
 * XML nodes, string arrays and a date. They return nothing, an int, strings, string arrays or a
 * DataSet. Each operation has a blocking method that calls Invoke and, when it returns a value,
 * unpacks results[0]. It also has two Async overloads that go through InvokeAsync, a lazily
 * created SendOrPostCallback field and an On...Completed handler that raises a public event.
 * Value-returning operations get their own AsyncCompletedEventArgs subclass, whose Result rethrows
 * a stored error. The constructor reads the endpoint from settings, and the Url and
 * UseDefaultCredentials wrappers share one flag that decides whether moving off a local endpoint
 * turns default credentials off.
 */
namespace NF_e.PortalNFe {
    /// <summary>
    /// The binding attribute names the SOAP binding this proxy speaks. The base
    /// SoapHttpClientProtocol reads the SoapDocumentMethod attribute of each method below to build
    /// the request envelope and SOAPAction header. The base chain includes Component, so an
    /// instance can be disposed when it is no longer needed.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Web.Services.WebServiceBindingAttribute(Name="NF_eSoap", Namespace="http://tempuri.org/")]
    public class NF_e : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Completion callbacks like this one start null. Each is created on the first Async call
        /// of its operation and reused for every later call. InvokeAsync hands the finished call to
        /// it, and it forwards to the matching public event.
        /// </summary>
        private System.Threading.SendOrPostCallback SetLoteOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetNotaOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetEmailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetNotaDocUpDownOperationCompleted;

        private System.Threading.SendOrPostCallback SetCancelamentoOperationCompleted;

        private System.Threading.SendOrPostCallback SetNotaDocUpDownEmitidasOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetNotaDocUpDownRecebidasOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNotaDocUpDownEmitidasOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNotaDocUpDownRecebidasOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUltimoNSUOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetNFsConsDestinadasOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListNfsDestOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetNFeRecebidaOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetManifestoNFeOperationCompleted;
        
        /// <summary>
        /// True once the caller has assigned UseDefaultCredentials, or when the constructor found a
        /// non-local endpoint. False only while the constructor's automatic choice for a local
        /// endpoint is still in force. The Url setter reads it to decide whether to undo that
        /// automatic choice.
        /// </summary>
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <summary>
        /// Points the proxy at the configured endpoint and picks credentials. A localhost endpoint
        /// on port 1024 or above gets default credentials automatically. Any other endpoint leaves
        /// credentials as they are and marks them as explicitly chosen.
        /// </summary>
        public NF_e() {
            // This assignment goes through the Url setter below. base.Url is still null here, so
            // IsLocalFileSystemWebService(base.Url) is false and the setter changes no
            // credentials.
            this.Url = global::NF_e.Properties.Settings.Default.NF_e_PortalNFe_NF_e;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                // The flag is left false so that a later switch to a remote Url can take the
                // automatic default credentials back.
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                // With the flag set here, a later Url change, in either direction between local
                // and remote, never alters UseDefaultCredentials by itself.
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <summary>
        /// Hides the base Url so that changing the endpoint can revert the automatic credentials.
        /// The hiding applies only when the property is reached through an NF_e-typed reference,
        /// not through a base-class reference.
        /// </summary>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                // All three conditions must hold: the current URL is local, credentials were
                // chosen automatically, and the new URL is not local. Example: the constructor
                // loaded localhost on port 8080 and set default credentials. Assigning localhost
                // on port 9000 keeps them. Assigning a remote host, or localhost with no port (80
                // for http), turns them off.
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    // Writes the base property directly so the flag stays false. Going through
                    // this class's UseDefaultCredentials setter would mark the choice as explicit.
                    base.UseDefaultCredentials = false;
                }
                // The new URL is stored only after the check, because the check must look at the
                // old base.Url.
                base.Url = value;
            }
        }
        
        /// <summary>
        /// Any assignment, even of the current value, records that the caller chose the
        /// credentials. From then on the Url setter no longer changes them.
        /// </summary>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <summary>
        /// Completion events for the Async methods. Each is raised by its On...Completed handler
        /// only when it has subscribers; otherwise the outcome of that call, including any error,
        /// is dropped. Subscribe before starting the call.
        /// </summary>
        public event SetLoteCompletedEventHandler SetLoteCompleted;
        
        public event SetNotaCompletedEventHandler SetNotaCompleted;
        
        public event SetEmailsCompletedEventHandler SetEmailsCompleted;
        
        public event SetNotaDocUpDownCompletedEventHandler SetNotaDocUpDownCompleted;

        public event SetCancelamentoCompletedEventHandler SetCancelamentoCompleted;

        public event SetNotaDocUpDownEmitidasCompletedEventHandler SetNotaDocUpDownEmitidasCompleted;
        
        public event SetNotaDocUpDownRecebidasCompletedEventHandler SetNotaDocUpDownRecebidasCompleted;
        
        public event GetNotaDocUpDownEmitidasCompletedEventHandler GetNotaDocUpDownEmitidasCompleted;
        
        public event GetNotaDocUpDownRecebidasCompletedEventHandler GetNotaDocUpDownRecebidasCompleted;
        
        public event GetUltimoNSUCompletedEventHandler GetUltimoNSUCompleted;
        
        public event SetNFsConsDestinadasCompletedEventHandler SetNFsConsDestinadasCompleted;
        
        public event ListNfsDestCompletedEventHandler ListNfsDestCompleted;
        
        public event SetNFeRecebidaCompletedEventHandler SetNFeRecebidaCompleted;
        
        public event SetManifestoNFeCompletedEventHandler SetManifestoNFeCompleted;
        
        /// <summary>
        /// Sends cnpj, md5, the lote, recibo and protocolo XML nodes, and uf as wrapped
        /// document/literal elements in this order. Blocks until the response arrives. A SOAP fault
        /// or transport error surfaces as an exception thrown from Invoke.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SetLote", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SetLote(string cnpj, string md5, System.Xml.XmlNode lote, System.Xml.XmlNode recibo, System.Xml.XmlNode protocolo, string uf) {
            // The first argument to Invoke must match this method's name, because the base class
            // finds the SOAP metadata for the call by that name.
            object[] results = this.Invoke("SetLote", new object[] {
                        cnpj,
                        md5,
                        lote,
                        recibo,
                        protocolo,
                        uf});
            // The response holds one return value, which is unboxed to int. A null or differently
            // typed value throws here instead of yielding a default.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Passes null as userState, so the SetLoteCompleted args report a null UserState.
        /// </summary>
        public void SetLoteAsync(string cnpj, string md5, System.Xml.XmlNode lote, System.Xml.XmlNode recibo, System.Xml.XmlNode protocolo, string uf) {
            this.SetLoteAsync(cnpj, md5, lote, recibo, protocolo, uf, null);
        }
        
        /// <summary>
        /// Starts the same request without blocking and returns at once. userState comes back in
        /// the event args and is the key the base class uses when CancelAsync is called with it.
        /// </summary>
        public void SetLoteAsync(string cnpj, string md5, System.Xml.XmlNode lote, System.Xml.XmlNode recibo, System.Xml.XmlNode protocolo, string uf, object userState) {
            if ((this.SetLoteOperationCompleted == null)) {
                this.SetLoteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetLoteOperationCompleted);
            }
            // The shared callback field is passed, not a new delegate per call, so every pending
            // SetLote call reports through the same handler.
            this.InvokeAsync("SetLote", new object[] {
                        cnpj,
                        md5,
                        lote,
                        recibo,
                        protocolo,
                        uf}, this.SetLoteOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when an asynchronous SetLote finishes, fails or is cancelled. arg is the
        /// InvokeCompletedEventArgs that InvokeAsync supplies.
        /// </summary>
        private void OnSetLoteOperationCompleted(object arg) {
            if ((this.SetLoteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results are passed on unread. They are unpacked only when a subscriber reads
                // Result, which first rethrows any error or cancellation.
                this.SetLoteCompleted(this, new SetLoteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends md5, the integer idLote and the notas string array. Nothing is returned, so
        /// success shows only as Invoke not throwing.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SetNota", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetNota(string md5, int idLote, string[] notas) {
            this.Invoke("SetNota", new object[] {
                        md5,
                        idLote,
                        notas});
        }
        
        public void SetNotaAsync(string md5, int idLote, string[] notas) {
            this.SetNotaAsync(md5, idLote, notas, null);
        }
        
        /// <summary>
        /// Same pattern as SetLoteAsync: the callback field is created on first use, and userState
        /// identifies the call.
        /// </summary>
        public void SetNotaAsync(string md5, int idLote, string[] notas, object userState) {
            if ((this.SetNotaOperationCompleted == null)) {
                this.SetNotaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetNotaOperationCompleted);
            }
            this.InvokeAsync("SetNota", new object[] {
                        md5,
                        idLote,
                        notas}, this.SetNotaOperationCompleted, userState);
        }
        
        /// <summary>
        /// This void operation has no typed args class, so subscribers get a plain
        /// AsyncCompletedEventArgs carrying only Error, Cancelled and UserState. With no Result to
        /// read, subscribers must check Error themselves.
        /// </summary>
        private void OnSetNotaOperationCompleted(object arg) {
            if ((this.SetNotaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetNotaCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Passes the emails XML node as the single wrapped element. The node is serialized into
        /// the request body, and nothing is returned.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SetEmails", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetEmails(System.Xml.XmlNode emails) {
            this.Invoke("SetEmails", new object[] {
                        emails});
        }
        
        public void SetEmailsAsync(System.Xml.XmlNode emails) {
            this.SetEmailsAsync(emails, null);
        }
        
        /// <summary>
        /// Starts SetEmails in the background; completion is reported through SetEmailsCompleted.
        /// </summary>
        public void SetEmailsAsync(System.Xml.XmlNode emails, object userState) {
            if ((this.SetEmailsOperationCompleted == null)) {
                this.SetEmailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetEmailsOperationCompleted);
            }
            this.InvokeAsync("SetEmails", new object[] {
                        emails}, this.SetEmailsOperationCompleted, userState);
        }
        
        /// <summary>
        /// A failure of the call shows up only in the event args' Error property. With no
        /// subscriber, it is never seen.
        /// </summary>
        private void OnSetEmailsOperationCompleted(object arg) {
            if ((this.SetEmailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetEmailsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends md5 and the notas array. Like SetNota it returns nothing, so the only outcome is
        /// whether Invoke throws.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SetNotaDocUpDown", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetNotaDocUpDown(string md5, string[] notas) {
            this.Invoke("SetNotaDocUpDown", new object[] {
                        md5,
                        notas});
        }
        
        public void SetNotaDocUpDownAsync(string md5, string[] notas) {
            this.SetNotaDocUpDownAsync(md5, notas, null);
        }
        
        /// <summary>
        /// Background form of SetNotaDocUpDown; the callback field is created once and reused.
        /// </summary>
        public void SetNotaDocUpDownAsync(string md5, string[] notas, object userState) {
            if ((this.SetNotaDocUpDownOperationCompleted == null)) {
                this.SetNotaDocUpDownOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetNotaDocUpDownOperationCompleted);
            }
            this.InvokeAsync("SetNotaDocUpDown", new object[] {
                        md5,
                        notas}, this.SetNotaDocUpDownOperationCompleted, userState);
        }
        
        private void OnSetNotaDocUpDownOperationCompleted(object arg) {
            if ((this.SetNotaDocUpDownCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetNotaDocUpDownCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Sends the chave string, a DateTime and the protocolo XML node. The DateTime is written
        /// as an xs:dateTime by XML serialization, so its Kind decides whether a time-zone offset
        /// appears in the request.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SetCancelamento", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetCancelamento(string chave, System.DateTime data, System.Xml.XmlNode protocolo) {
            this.Invoke("SetCancelamento", new object[] {
                        chave,
                        data,
                        protocolo});
        }

        public void SetCancelamentoAsync(string chave, System.DateTime data, System.Xml.XmlNode protocolo) {
            this.SetCancelamentoAsync(chave, data, protocolo, null);
        }

        /// <summary>
        /// Background form of SetCancelamento. The same three values go into the request in the
        /// same order.
        /// </summary>
        public void SetCancelamentoAsync(string chave, System.DateTime data, System.Xml.XmlNode protocolo, object userState) {
            if ((this.SetCancelamentoOperationCompleted == null)) {
                this.SetCancelamentoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetCancelamentoOperationCompleted);
            }
            this.InvokeAsync("SetCancelamento", new object[] {
                        chave,
                        data,
                        protocolo}, this.SetCancelamentoOperationCompleted, userState);
        }

        /// <summary>
        /// Reports completion with plain AsyncCompletedEventArgs, since the operation returns no
        /// value.
        /// </summary>
        private void OnSetCancelamentoOperationCompleted(object arg) {
            if ((this.SetCancelamentoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetCancelamentoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Takes four strings in the order md5, chave_codigo, cnpj, chavenfe. Because all are
        /// strings, swapping two arguments still compiles and sends the values under the wrong
        /// element names.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SetNotaDocUpDownEmitidas", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetNotaDocUpDownEmitidas(string md5, string chave_codigo, string cnpj, string chavenfe) {
            this.Invoke("SetNotaDocUpDownEmitidas", new object[] {
                        md5,
                        chave_codigo,
                        cnpj,
                        chavenfe});
        }
        
        public void SetNotaDocUpDownEmitidasAsync(string md5, string chave_codigo, string cnpj, string chavenfe) {
            this.SetNotaDocUpDownEmitidasAsync(md5, chave_codigo, cnpj, chavenfe, null);
        }
        
        /// <summary>
        /// Background form. The argument order must match the blocking method, because both build
        /// the same parameter array.
        /// </summary>
        public void SetNotaDocUpDownEmitidasAsync(string md5, string chave_codigo, string cnpj, string chavenfe, object userState) {
            if ((this.SetNotaDocUpDownEmitidasOperationCompleted == null)) {
                this.SetNotaDocUpDownEmitidasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetNotaDocUpDownEmitidasOperationCompleted);
            }
            this.InvokeAsync("SetNotaDocUpDownEmitidas", new object[] {
                        md5,
                        chave_codigo,
                        cnpj,
                        chavenfe}, this.SetNotaDocUpDownEmitidasOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion carries only Error, Cancelled and UserState.
        /// </summary>
        private void OnSetNotaDocUpDownEmitidasOperationCompleted(object arg) {
            if ((this.SetNotaDocUpDownEmitidasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetNotaDocUpDownEmitidasCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same four-string shape as SetNotaDocUpDownEmitidas but a different SOAP action. The two
        /// differ only in the operation name sent to the service.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SetNotaDocUpDownRecebidas", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetNotaDocUpDownRecebidas(string md5, string chave_codigo, string cnpj, string chavenfe) {
            this.Invoke("SetNotaDocUpDownRecebidas", new object[] {
                        md5,
                        chave_codigo,
                        cnpj,
                        chavenfe});
        }
        
        public void SetNotaDocUpDownRecebidasAsync(string md5, string chave_codigo, string cnpj, string chavenfe) {
            this.SetNotaDocUpDownRecebidasAsync(md5, chave_codigo, cnpj, chavenfe, null);
        }
        
        /// <summary>
        /// Background form of SetNotaDocUpDownRecebidas, using its own callback field and event.
        /// </summary>
        public void SetNotaDocUpDownRecebidasAsync(string md5, string chave_codigo, string cnpj, string chavenfe, object userState) {
            if ((this.SetNotaDocUpDownRecebidasOperationCompleted == null)) {
                this.SetNotaDocUpDownRecebidasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetNotaDocUpDownRecebidasOperationCompleted);
            }
            this.InvokeAsync("SetNotaDocUpDownRecebidas", new object[] {
                        md5,
                        chave_codigo,
                        cnpj,
                        chavenfe}, this.SetNotaDocUpDownRecebidasOperationCompleted, userState);
        }
        
        private void OnSetNotaDocUpDownRecebidasOperationCompleted(object arg) {
            if ((this.SetNotaDocUpDownRecebidasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetNotaDocUpDownRecebidasCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns the string array from the response. A null results[0] casts to null, so callers
        /// should check for null before iterating.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetNotaDocUpDownEmitidas", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] GetNotaDocUpDownEmitidas(string md5, string chave_codigo, string cnpj) {
            object[] results = this.Invoke("GetNotaDocUpDownEmitidas", new object[] {
                        md5,
                        chave_codigo,
                        cnpj});
            return ((string[])(results[0]));
        }
        
        public void GetNotaDocUpDownEmitidasAsync(string md5, string chave_codigo, string cnpj) {
            this.GetNotaDocUpDownEmitidasAsync(md5, chave_codigo, cnpj, null);
        }
        
        /// <summary>
        /// Background form. Its string array is read through
        /// GetNotaDocUpDownEmitidasCompletedEventArgs.Result.
        /// </summary>
        public void GetNotaDocUpDownEmitidasAsync(string md5, string chave_codigo, string cnpj, object userState) {
            if ((this.GetNotaDocUpDownEmitidasOperationCompleted == null)) {
                this.GetNotaDocUpDownEmitidasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNotaDocUpDownEmitidasOperationCompleted);
            }
            this.InvokeAsync("GetNotaDocUpDownEmitidas", new object[] {
                        md5,
                        chave_codigo,
                        cnpj}, this.GetNotaDocUpDownEmitidasOperationCompleted, userState);
        }
        
        private void OnGetNotaDocUpDownEmitidasOperationCompleted(object arg) {
            if ((this.GetNotaDocUpDownEmitidasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the raw results in the typed args, so subscribers get the array through
                // Result rather than by indexing.
                this.GetNotaDocUpDownEmitidasCompleted(this, new GetNotaDocUpDownEmitidasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Mirror of GetNotaDocUpDownEmitidas for the Recebidas operation, with the same argument
        /// order and the same null handling for the returned array.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetNotaDocUpDownRecebidas", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] GetNotaDocUpDownRecebidas(string md5, string chave_codigo, string cnpj) {
            object[] results = this.Invoke("GetNotaDocUpDownRecebidas", new object[] {
                        md5,
                        chave_codigo,
                        cnpj});
            return ((string[])(results[0]));
        }
        
        public void GetNotaDocUpDownRecebidasAsync(string md5, string chave_codigo, string cnpj) {
            this.GetNotaDocUpDownRecebidasAsync(md5, chave_codigo, cnpj, null);
        }
        
        /// <summary>
        /// Background form; its result arrives in GetNotaDocUpDownRecebidasCompletedEventArgs.
        /// </summary>
        public void GetNotaDocUpDownRecebidasAsync(string md5, string chave_codigo, string cnpj, object userState) {
            if ((this.GetNotaDocUpDownRecebidasOperationCompleted == null)) {
                this.GetNotaDocUpDownRecebidasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNotaDocUpDownRecebidasOperationCompleted);
            }
            this.InvokeAsync("GetNotaDocUpDownRecebidas", new object[] {
                        md5,
                        chave_codigo,
                        cnpj}, this.GetNotaDocUpDownRecebidasOperationCompleted, userState);
        }
        
        private void OnGetNotaDocUpDownRecebidasOperationCompleted(object arg) {
            if ((this.GetNotaDocUpDownRecebidasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetNotaDocUpDownRecebidasCompleted(this, new GetNotaDocUpDownRecebidasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends the CNPJ string and returns the single response string unchanged. Nothing is
        /// parsed here, so any numeric handling of the value is left to the caller.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetUltimoNSU", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetUltimoNSU(string CNPJ) {
            object[] results = this.Invoke("GetUltimoNSU", new object[] {
                        CNPJ});
            return ((string)(results[0]));
        }
        
        public void GetUltimoNSUAsync(string CNPJ) {
            this.GetUltimoNSUAsync(CNPJ, null);
        }
        
        /// <summary>
        /// Background form; the string result is read through
        /// GetUltimoNSUCompletedEventArgs.Result.
        /// </summary>
        public void GetUltimoNSUAsync(string CNPJ, object userState) {
            if ((this.GetUltimoNSUOperationCompleted == null)) {
                this.GetUltimoNSUOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUltimoNSUOperationCompleted);
            }
            this.InvokeAsync("GetUltimoNSU", new object[] {
                        CNPJ}, this.GetUltimoNSUOperationCompleted, userState);
        }
        
        private void OnGetUltimoNSUOperationCompleted(object arg) {
            if ((this.GetUltimoNSUCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Typed args are used because this operation returns a value.
                this.GetUltimoNSUCompleted(this, new GetUltimoNSUCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends doc and CNPJ in that order and returns the response string. Unlike most Set
        /// operations here it has a return value, which asynchronous callers read through
        /// SetNFsConsDestinadasCompletedEventArgs.Result.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SetNFsConsDestinadas", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SetNFsConsDestinadas(string doc, string CNPJ) {
            object[] results = this.Invoke("SetNFsConsDestinadas", new object[] {
                        doc,
                        CNPJ});
            return ((string)(results[0]));
        }
        
        public void SetNFsConsDestinadasAsync(string doc, string CNPJ) {
            this.SetNFsConsDestinadasAsync(doc, CNPJ, null);
        }
        
        /// <summary>
        /// Background form of SetNFsConsDestinadas, with its own callback field and event.
        /// </summary>
        public void SetNFsConsDestinadasAsync(string doc, string CNPJ, object userState) {
            if ((this.SetNFsConsDestinadasOperationCompleted == null)) {
                this.SetNFsConsDestinadasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetNFsConsDestinadasOperationCompleted);
            }
            this.InvokeAsync("SetNFsConsDestinadas", new object[] {
                        doc,
                        CNPJ}, this.SetNFsConsDestinadasOperationCompleted, userState);
        }
        
        private void OnSetNFsConsDestinadasOperationCompleted(object arg) {
            if ((this.SetNFsConsDestinadasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetNFsConsDestinadasCompleted(this, new SetNFsConsDestinadasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns the DataSet deserialized from the response. Its tables and columns are whatever
        /// the service sends, and nothing here checks their shape.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ListNfsDest", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet ListNfsDest(string CNPJ) {
            object[] results = this.Invoke("ListNfsDest", new object[] {
                        CNPJ});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void ListNfsDestAsync(string CNPJ) {
            this.ListNfsDestAsync(CNPJ, null);
        }
        
        /// <summary>
        /// Background form; the DataSet arrives through ListNfsDestCompletedEventArgs.Result.
        /// </summary>
        public void ListNfsDestAsync(string CNPJ, object userState) {
            if ((this.ListNfsDestOperationCompleted == null)) {
                this.ListNfsDestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListNfsDestOperationCompleted);
            }
            this.InvokeAsync("ListNfsDest", new object[] {
                        CNPJ}, this.ListNfsDestOperationCompleted, userState);
        }
        
        private void OnListNfsDestOperationCompleted(object arg) {
            if ((this.ListNfsDestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The DataSet stays boxed in the results array until a subscriber reads Result.
                this.ListNfsDestCompleted(this, new ListNfsDestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends the doc string alone and returns nothing.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SetNFeRecebida", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetNFeRecebida(string doc) {
            this.Invoke("SetNFeRecebida", new object[] {
                        doc});
        }
        
        public void SetNFeRecebidaAsync(string doc) {
            this.SetNFeRecebidaAsync(doc, null);
        }
        
        /// <summary>
        /// Background form of SetNFeRecebida; completion is reported with untyped args.
        /// </summary>
        public void SetNFeRecebidaAsync(string doc, object userState) {
            if ((this.SetNFeRecebidaOperationCompleted == null)) {
                this.SetNFeRecebidaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetNFeRecebidaOperationCompleted);
            }
            this.InvokeAsync("SetNFeRecebida", new object[] {
                        doc}, this.SetNFeRecebidaOperationCompleted, userState);
        }
        
        private void OnSetNFeRecebidaOperationCompleted(object arg) {
            if ((this.SetNFeRecebidaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetNFeRecebidaCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends manifesto, then chave. Both are strings, so the compiler does not catch swapped
        /// arguments.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SetManifestoNFe", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetManifestoNFe(string manifesto, string chave) {
            this.Invoke("SetManifestoNFe", new object[] {
                        manifesto,
                        chave});
        }
        
        public void SetManifestoNFeAsync(string manifesto, string chave) {
            this.SetManifestoNFeAsync(manifesto, chave, null);
        }
        
        /// <summary>
        /// Background form of SetManifestoNFe, with its own callback field and event.
        /// </summary>
        public void SetManifestoNFeAsync(string manifesto, string chave, object userState) {
            if ((this.SetManifestoNFeOperationCompleted == null)) {
                this.SetManifestoNFeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetManifestoNFeOperationCompleted);
            }
            this.InvokeAsync("SetManifestoNFe", new object[] {
                        manifesto,
                        chave}, this.SetManifestoNFeOperationCompleted, userState);
        }
        
        private void OnSetManifestoNFeOperationCompleted(object arg) {
            if ((this.SetManifestoNFeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetManifestoNFeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Forwards to the base class, which looks up the pending asynchronous call by the
        /// userState given to its Async method. The method is redeclared with new so that it
        /// appears as a member of this type.
        /// </summary>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        /// <summary>
        /// Returns true only for a URL whose host is localhost, in any letter case, and whose port
        /// is 1024 or higher. Examples: localhost on port 8080 gives true. Localhost with no port
        /// uses the scheme default (80 for http, 443 for https) and gives false. Any other host
        /// gives false on every port.
        /// </summary>
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            // Any other string must be an absolute URI. A relative or malformed value makes the
            // Uri constructor throw UriFormatException, which then escapes from the constructor or
            // the Url setter.
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", global::System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    /// <summary>
    /// Carries the outcome of an asynchronous SetLote call to SetLoteCompleted subscribers. The raw
    /// results are stored and cast only when Result is read.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SetLoteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// The object array from InvokeCompletedEventArgs. Index 0 holds the boxed return value
        /// when the call succeeded.
        /// </summary>
        private object[] results;
        
        /// <summary>
        /// Internal, so outside code cannot construct these args; in this code the proxy's
        /// completion handler creates them.
        /// </summary>
        internal SetLoteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// Returns the int from SetLote. Reading it after a failed or cancelled call throws instead
        /// of returning a value.
        /// </summary>
        public int Result {
            get {
                // Throws TargetInvocationException wrapping Error, or InvalidOperationException
                // when Cancelled, before results is touched. The unboxing below therefore runs
                // only for a completed call.
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Same pattern for GetNotaDocUpDownEmitidas: it stores the raw results and exposes the
    /// returned string array.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetNotaDocUpDownEmitidasCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal GetNotaDocUpDownEmitidasCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A null entry in results comes back as null rather than as an empty array.
                return ((string[])(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Same pattern for GetNotaDocUpDownRecebidas, exposing its string array.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetNotaDocUpDownRecebidasCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal GetNotaDocUpDownRecebidasCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Reached only after the error and cancellation checks; a null array is passed
                // through as null.
                return ((string[])(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Same pattern for GetUltimoNSU, exposing the single returned string.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetUltimoNSUCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal GetUltimoNSUCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The string is returned as the service sent it, with no parsing or trimming.
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Same pattern for SetNFsConsDestinadas, exposing its returned string.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SetNFsConsDestinadasCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal SetNFsConsDestinadasCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Reading this after a failed call throws, so check Error first if an exception is
                // unwanted.
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Same pattern for ListNfsDest, exposing the returned DataSet.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ListNfsDestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal ListNfsDestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Every read returns the same DataSet instance held in results, so changes a
                // subscriber makes are seen by later reads.
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
}

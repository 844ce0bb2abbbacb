/*
 * Handler signatures for the completion events of the portal web service's asynchronous calls, one
 * handler per operation. When an asynchronous call ends, its event is raised with the sender and
 * an argument object. Six handlers take an argument type of their own, which carries what the
 * operation returns. The other eight take the base AsyncCompletedEventArgs, which reports only
 * failure, cancellation and the caller's state.
 */
namespace NF_e.PortalNFe {
    
    /// <summary>
    /// SetLote and SetNFsConsDestinadas are the only Set operations here whose completion brings
    /// back data, so each has its own argument type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    public delegate void SetLoteCompletedEventHandler(object sender, SetLoteCompletedEventArgs e);
    
    /// <summary>
    /// With AsyncCompletedEventArgs, a handler learns the outcome only from Error and Cancelled; a
    /// non-null Error means the call failed.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    public delegate void SetNotaCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    public delegate void SetEmailsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    public delegate void SetNotaDocUpDownCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    public delegate void SetCancelamentoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    public delegate void SetNotaDocUpDownEmitidasCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    public delegate void SetNotaDocUpDownRecebidasCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <summary>
    /// The emitted and received queries each get a separate argument type, matching the pair of Set
    /// operations above.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    public delegate void GetNotaDocUpDownEmitidasCompletedEventHandler(object sender, GetNotaDocUpDownEmitidasCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    public delegate void GetNotaDocUpDownRecebidasCompletedEventHandler(object sender, GetNotaDocUpDownRecebidasCompletedEventArgs e);
    
    /// <summary>
    /// Completion of the GetUltimoNSU query, with its own argument type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    public delegate void GetUltimoNSUCompletedEventHandler(object sender, GetUltimoNSUCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    public delegate void SetNFsConsDestinadasCompletedEventHandler(object sender, SetNFsConsDestinadasCompletedEventArgs e);
    
    /// <summary>
    /// ListNfsDest completion carries its listing in its own argument type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    public delegate void ListNfsDestCompletedEventHandler(object sender, ListNfsDestCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    public delegate void SetNFeRecebidaCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    public delegate void SetManifestoNFeCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
}

using System.CodeDom.Compiler;

[GeneratedCode("wsdl", "2.0.50727.3038")]
public delegate void CancelarNfseCompletedEventHandler(object sender, CancelarNfseCompletedEventArgs e);

[GeneratedCode("wsdl", "2.0.50727.3038")]
public delegate void ConsultarLoteRpsCompletedEventHandler(object sender, ConsultarLoteRpsCompletedEventArgs e);

[GeneratedCode("wsdl", "2.0.50727.3038")]
public delegate void ConsultarNfsePorFaixaCompletedEventHandler(object sender, ConsultarNfsePorFaixaCompletedEventArgs e);

[GeneratedCode("wsdl", "2.0.50727.3038")]
public delegate void ConsultarNfsePorRpsCompletedEventHandler(object sender, ConsultarNfsePorRpsCompletedEventArgs e);

[GeneratedCode("wsdl", "2.0.50727.3038")]
public delegate void ConsultarNfseServicoPrestadoCompletedEventHandler(object sender, ConsultarNfseServicoPrestadoCompletedEventArgs e);

[GeneratedCode("wsdl", "2.0.50727.3038")]
public delegate void ConsultarNfseServicoTomadoCompletedEventHandler(object sender, ConsultarNfseServicoTomadoCompletedEventArgs e);

[GeneratedCode("wsdl", "2.0.50727.3038")]
public delegate void GerarNfseCompletedEventHandler(object sender, GerarNfseCompletedEventArgs e);

[GeneratedCode("wsdl", "2.0.50727.3038")]
public delegate void RecepcionarLoteRpsCompletedEventHandler(object sender, RecepcionarLoteRpsCompletedEventArgs e);

[GeneratedCode("wsdl", "2.0.50727.3038")]
public delegate void RecepcionarLoteRpsSincronoCompletedEventHandler(object sender, RecepcionarLoteRpsSincronoCompletedEventArgs e);

[GeneratedCode("wsdl", "2.0.50727.3038")]
public delegate void SubstituirNfseCompletedEventHandler(object sender, SubstituirNfseCompletedEventArgs e);

using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using NFS_e_DSF_lib.LoteRps;

namespace NFS_e_DSF_lib
{
	/// <summary>
	/// Representa um trecho de codigo que pode ser utilizado em um contexto diferente,
	/// como por exemplo em webService.
	/// </summary>
	public delegate void IntegracaoNFSeHandle(object sender, NFeEventArgs e);

	/// <summary>
	/// Lote de RPS no layout DSF, enviado ao web service da prefeitura para ser substituído por NFS-e.
	/// </summary>
	public class LoteNFSe
	{
		/// <summary>
		/// Códigos SIAFI das cidades já informadas por nome, para quem só conhece o nome da cidade (NFs_e).
		/// </summary>
		private static Dictionary<string, int> _cidades = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

		/// <summary>
		/// Acionado após o envio do lote, com o documento de retorno da prefeitura.
		/// </summary>
		public event IntegracaoNFSeHandle MsgEnvio;

		/// <summary>
		/// Acionado após a consulta do lote, com o documento de retorno da prefeitura.
		/// </summary>
		public event IntegracaoNFSeHandle MsgRetorno;

		private X509Certificate2 _cert;

		/// <summary>
		/// Tempo máximo de espera pela resposta da prefeitura, em minutos.
		/// </summary>
		public int MinutosRetorno { get; set; }

		/// <summary>
		/// Número atribuído ao lote pela prefeitura no envio.
		/// </summary>
		public int NumeroLote { get; set; }

		public int EnvioId { get; set; }

		/// <summary>
		/// "S" quando o lote foi enviado para processamento posterior (consultar com ConsultarLote),
		/// "N" quando o retorno do envio já traz as NFS-e.
		/// </summary>
		public string Assincrono { get; private set; }

		public bool Sucesso { get; private set; }
		public int QtdNotasProcessadas { get; private set; }
		public decimal TotalServicos { get; private set; }
		public decimal TotalDeducoes { get; private set; }
		public DateTime DataEnvioLote { get; private set; }
		public string RazaoSocial { get; private set; }
		public string CpfCnpjEmitente { get; private set; }
		public string CodCidade { get; private set; }
		public eAmbiente Ambiente { get; private set; }
		public List<NFSeRetorno> Erros { get; private set; }
		public List<NFSeRetorno> Alertas { get; private set; }
		public List<NFSeRetorno> Autorizadas { get; private set; }
		public List<RPS> LoteRPS { get; private set; }

		public LoteNFSe(int codCidade, string cpfCnpj, string razaoSocial, X509Certificate2 cert, eAmbiente ambiente)
		{
			CodCidade = codCidade.ToString();
			CpfCnpjEmitente = cpfCnpj;
			RazaoSocial = razaoSocial;
			_cert = cert;
			Ambiente = ambiente;
			MinutosRetorno = 10;
			Erros = new List<NFSeRetorno>();
			Alertas = new List<NFSeRetorno>();
			Autorizadas = new List<NFSeRetorno>();
			LoteRPS = new List<RPS>();
		}

		public LoteNFSe(int codMunicipio, string cidade, string cpfCnpj, string razaoSocial, X509Certificate2 cert, eAmbiente ambiente)
			: this(codMunicipio, cpfCnpj, razaoSocial, cert, ambiente)
		{
			lock (_cidades)
				_cidades[cidade ?? ""] = codMunicipio;
		}

		/// <summary>
		/// Código SIAFI da cidade informada por nome num lote anterior; Campinas (6291) quando não houver.
		/// </summary>
		internal static int GetCodigoCidade(string cidade)
		{
			int cod;
			lock (_cidades)
				return _cidades.TryGetValue(cidade ?? "", out cod) ? cod : 6291;
		}

		public void AddRPS(RPS rps)
		{
			LoteRPS.Add(rps);
		}

		public NFSeRetorno GetAutorizada(int numeroRps)
		{
			return Autorizadas.Find(a => a.NumeroRps == numeroRps);
		}

		/// <summary>
		/// Documento ReqEnvioLoteRPS com os RPS do lote, assinado no elemento Lote.
		/// </summary>
		private XmlDocument getDocumento()
		{
			TotalServicos = LoteRPS.Sum(r => r.ValorServicos);
			TotalDeducoes = LoteRPS.Sum(r => r.ValorDeducoes);

			XmlDocument doc = Dsf.NovoDocumento("ReqEnvioLoteRPS");
			XmlElement cab = Dsf.Add(doc.DocumentElement, "Cabecalho", null);
			Dsf.Add(cab, "CodCidade", CodCidade);
			Dsf.Add(cab, "CPFCNPJRemetente", CpfCnpjEmitente);
			Dsf.Add(cab, "RazaoSocialRemetente", RazaoSocial);
			Dsf.Add(cab, "transacao", "false");
			Dsf.Add(cab, "dtInicio", Dsf.Data(LoteRPS.Min(r => r.DataEmissaoRPS)));
			Dsf.Add(cab, "dtFim", Dsf.Data(LoteRPS.Max(r => r.DataEmissaoRPS)));
			Dsf.Add(cab, "QtdRPS", LoteRPS.Count.ToString());
			Dsf.Add(cab, "ValorTotalServicos", Dsf.Valor(TotalServicos));
			Dsf.Add(cab, "ValorTotalDeducoes", Dsf.Valor(TotalDeducoes));
			Dsf.Add(cab, "Versao", "1");
			Dsf.Add(cab, "MetodoEnvio", "WS");

			XmlElement lote = Dsf.Add(doc.DocumentElement, "Lote", null);
			lote.SetAttribute("Id", "lote" + DateTime.Now.ToString("yyyyMMddHHmmss"));
			foreach (RPS rps in LoteRPS)
				rps.Gravar(lote);

			return Dsf.Assinar(doc, "Lote", _cert);
		}

		/// <summary>
		/// Envia o lote para processamento posterior na prefeitura; o resultado vem com ConsultarLote.
		/// </summary>
		public void Enviar(eAmbiente ambiente)
		{
			Ambiente = ambiente;
			Assincrono = "S";
			LoteRpsService ws = Dsf.NovoServico(MinutosRetorno);
			XmlDocument retorno = Dsf.Chamar(ws.enviar, getDocumento());
			lerRetorno(retorno);
			disparar(MsgEnvio, retorno);
		}

		/// <summary>
		/// Envia o lote e espera a prefeitura processá-lo (até MinutosRetorno). Devolve o texto do resultado,
		/// que contém "ERRO" quando o lote não foi aceito ou algum RPS ficou sem NFS-e.
		/// </summary>
		public string EnviarLote(X509Certificate2 cert)
		{
			_cert = cert;
			Assincrono = "N";
			LoteRpsService ws = Dsf.NovoServico(MinutosRetorno);
			XmlDocument retorno = Dsf.Chamar(ws.enviarSincrono, getDocumento());
			lerRetorno(retorno);
			disparar(MsgEnvio, retorno);

			if (!Sucesso || Erros.Count > 0 || LoteRPS.Exists(r => r.RetNFSe == null))
				return string.Format("ERRO NO ENVIO DO LOTE {0}: {1}", NumeroLote, Erros.Count > 0 ? Dsf.Mensagens(Erros) : "RPS sem NFS-e autorizada");

			return string.Format("Lote {0} processado com sucesso: {1} NFS-e autorizada(s).", NumeroLote, Autorizadas.Count);
		}

		/// <summary>
		/// Consulta o resultado do lote (NumeroLote) na prefeitura. Enquanto ele estiver em processamento
		/// o retorno traz o alerta 203.
		/// </summary>
		public void ConsultarLote()
		{
			XmlDocument doc = Dsf.NovoDocumento("ReqConsultaLote");
			XmlElement cab = Dsf.Add(doc.DocumentElement, "Cabecalho", null);
			Dsf.Add(cab, "CodCidade", CodCidade);
			Dsf.Add(cab, "CPFCNPJRemetente", CpfCnpjEmitente);
			Dsf.Add(cab, "Versao", "1");
			Dsf.Add(cab, "NumeroLote", NumeroLote.ToString());

			LoteRpsService ws = Dsf.NovoServico(MinutosRetorno);
			XmlDocument retorno = Dsf.Chamar(ws.consultarLote, doc);
			lerRetorno(retorno);
			disparar(MsgRetorno, retorno);
		}

		/// <summary>
		/// Número do último RPS que a prefeitura recebeu do prestador.
		/// </summary>
		public int ConsultaSequenciaRps(string im)
		{
			XmlDocument doc = Dsf.NovoDocumento("ConsultaSeqRps");
			XmlElement cab = Dsf.Add(doc.DocumentElement, "Cabecalho", null);
			Dsf.Add(cab, "CodCid", CodCidade);
			Dsf.Add(cab, "IMPrestador", im);
			Dsf.Add(cab, "CPFCNPJRemetente", CpfCnpjEmitente);
			Dsf.Add(cab, "SeriePrestacao", "99");
			Dsf.Add(cab, "Versao", "1");

			LoteRpsService ws = Dsf.NovoServico(MinutosRetorno);
			XmlDocument retorno = Dsf.Chamar(ws.consultarSequencialRps, doc);
			Erros = Dsf.Ler(retorno, "Erro");
			Alertas = Dsf.Ler(retorno, "Alerta");
			return Dsf.Inteiro(retorno.DocumentElement, "NroUltimoRps");
		}

		/// <summary>
		/// Notas emitidas pelo prestador desde a data informada (elemento raiz do retorno, com Notas/Nota).
		/// </summary>
		public XmlElement ConsultaNotas(string im, DateTime desde)
		{
			XmlDocument doc = Dsf.NovoDocumento("ReqConsultaNotas");
			XmlElement cab = Dsf.Add(doc.DocumentElement, "Cabecalho", null);
			cab.SetAttribute("Id", "ConsultaNotas");
			Dsf.Add(cab, "CodCidade", CodCidade);
			Dsf.Add(cab, "CPFCNPJRemetente", CpfCnpjEmitente);
			Dsf.Add(cab, "InscricaoMunicipalPrestador", im);
			Dsf.Add(cab, "dtInicio", Dsf.Data(desde));
			Dsf.Add(cab, "dtFim", Dsf.Data(DateTime.Today));
			Dsf.Add(cab, "NotaInicial", "1");
			Dsf.Add(cab, "Versao", "1");

			LoteRpsService ws = Dsf.NovoServico(MinutosRetorno);
			return Dsf.Chamar(ws.consultarNota, Dsf.Assinar(doc, "Cabecalho", _cert)).DocumentElement;
		}

		/// <summary>
		/// Lê o cabeçalho, os erros, os alertas e as NFS-e autorizadas de um retorno de envio ou de consulta,
		/// substituindo os do retorno anterior.
		/// </summary>
		private void lerRetorno(XmlDocument retorno)
		{
			XmlElement raiz = retorno.DocumentElement;
			Sucesso = Dsf.Sucesso(retorno);
			if (Dsf.Texto(raiz, "NumeroLote") != "")
				NumeroLote = Dsf.Inteiro(raiz, "NumeroLote");
			DataEnvioLote = Dsf.DataRetorno(raiz, "DataEnvioLote");
			QtdNotasProcessadas = Dsf.Inteiro(raiz, "QtdNotasProcessadas");
			if (Dsf.Texto(raiz, "ValorTotalServicos") != "")
			{
				TotalServicos = Dsf.Decimal(raiz, "ValorTotalServicos");
				TotalDeducoes = Dsf.Decimal(raiz, "ValorTotalDeducoes");
			}

			Erros = Dsf.Ler(retorno, "Erro");
			Alertas = Dsf.Ler(retorno, "Alerta");
			Autorizadas = Dsf.Ler(retorno, "ChaveNFSeRPS", "ConsultaNFSe");
			foreach (RPS rps in LoteRPS)
				rps.RetNFSe = GetAutorizada(rps.NumeroRPS);
		}

		private void disparar(IntegracaoNFSeHandle evento, XmlDocument retorno)
		{
			if (evento != null)
				evento(this, new NFeEventArgs() { Document = retorno });
		}
	}
}

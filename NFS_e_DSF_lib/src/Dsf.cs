using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml;

namespace NFS_e_DSF_lib
{
	/// <summary>
	/// Rotinas comuns às mensagens do layout DSF: montagem do XML, assinatura, chamada ao web service
	/// da prefeitura (com o registro de envio e retorno na pasta de log) e leitura dos retornos.
	/// </summary>
	internal static class Dsf
	{
		internal const string NsLote = "http://localhost:8080/WsNFe2/lote";
		internal const string NsTipos = "http://localhost:8080/WsNFe2/tp";
		internal static readonly CultureInfo Cultura = CultureInfo.InvariantCulture;

		internal static XmlDocument NovoDocumento(string raiz)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement e = doc.CreateElement("ns1", raiz, NsLote);
			e.SetAttribute("xmlns:tipos", NsTipos);
			doc.AppendChild(e);
			return doc;
		}

		internal static XmlElement Add(XmlElement pai, string nome, string valor)
		{
			XmlElement e = pai.OwnerDocument.CreateElement(nome);
			if (valor != null)
				e.InnerText = valor;
			pai.AppendChild(e);
			return e;
		}

		internal static void AddOpcional(XmlElement pai, string nome, string valor)
		{
			if (!string.IsNullOrEmpty(valor))
				Add(pai, nome, valor);
		}

		internal static string Valor(decimal v)
		{
			return v.ToString("0.00", Cultura);
		}

		internal static string Data(DateTime d)
		{
			return (d == DateTime.MinValue ? new DateTime(1900, 1, 1) : d).ToString("yyyy-MM-dd", Cultura);
		}

		internal static string DataHora(DateTime d)
		{
			return d.ToString("yyyy-MM-ddTHH:mm:ss", Cultura);
		}

		internal static string Centavos(decimal v)
		{
			return ((long)Math.Round(v * 100)).ToString(Cultura).PadLeft(15, '0');
		}

		internal static string Digitos(string s)
		{
			return new string((s ?? "").Where(char.IsDigit).ToArray());
		}

		/// <summary>
		/// Assina o elemento indicado pela tag (pelo seu atributo Id); sem certificado o documento segue sem assinatura.
		/// </summary>
		internal static XmlDocument Assinar(XmlDocument doc, string tag, X509Certificate2 cert)
		{
			if (cert == null)
				return doc;
			AssinaturaDigital assinatura = new AssinaturaDigital();
			if (assinatura.Assinar(doc.OuterXml, tag, cert) != 0)
				throw new Exception(assinatura.mensagemResultado);
			return assinatura.XMLDocAssinado;
		}

		/// <summary>
		/// Envia a mensagem a uma operação do web service da prefeitura e devolve o XML de retorno.
		/// </summary>
		internal static XmlDocument Chamar(Func<string, string> operacao, XmlDocument pedido)
		{
			string nome = operacao.Method.Name;
			Salvar(nome + "_env", pedido.OuterXml);
			string retorno = operacao(pedido.OuterXml);
			Salvar(nome + "_ret", retorno);

			XmlDocument doc = new XmlDocument();
			doc.LoadXml(retorno);
			return doc;
		}

		internal static LoteRps.LoteRpsService NovoServico(int minutos)
		{
			LoteRps.LoteRpsService ws = new LoteRps.LoteRpsService();
			if (minutos > 0)
				ws.Timeout = minutos * 60000;
			return ws;
		}

		private static void Salvar(string nome, string xml)
		{
			string pasta = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log_envio_rps");
			Directory.CreateDirectory(pasta);
			File.WriteAllText(Path.Combine(pasta, string.Format("{0:yyyyMMddHHmmssfff}_{1}.xml", DateTime.Now, nome)), xml);
		}

		/// <summary>
		/// Texto do primeiro elemento com o nome dado abaixo do nó ("" quando não há).
		/// </summary>
		internal static string Texto(XmlNode no, string nome)
		{
			XmlNodeList l = ((XmlElement)no).GetElementsByTagName(nome);
			return l.Count > 0 ? l[0].InnerText.Trim() : "";
		}

		internal static int Inteiro(XmlNode no, string nome)
		{
			int i;
			return int.TryParse(Texto(no, nome), NumberStyles.Integer, Cultura, out i) ? i : 0;
		}

		internal static decimal Decimal(XmlNode no, string nome)
		{
			decimal d;
			return decimal.TryParse(Texto(no, nome), NumberStyles.Number, Cultura, out d) ? d : 0;
		}

		internal static DateTime DataRetorno(XmlNode no, string nome)
		{
			DateTime d;
			return DateTime.TryParse(Texto(no, nome), Cultura, DateTimeStyles.None, out d) ? d : DateTime.MinValue;
		}

		/// <summary>
		/// Lê os eventos (Erro ou Alerta) ou as notas autorizadas (ChaveNFSeRPS ou ConsultaNFSe) do retorno.
		/// </summary>
		internal static List<NFSeRetorno> Ler(XmlDocument doc, params string[] nomes)
		{
			List<NFSeRetorno> lista = new List<NFSeRetorno>();
			foreach (string nome in nomes)
			{
				foreach (XmlElement e in doc.GetElementsByTagName(nome))
				{
					lista.Add(new NFSeRetorno()
					{
						Codigo = Inteiro(e, "Codigo"),
						Mensagem = Texto(e, "Descricao"),
						NumeroNFe = Inteiro(e, "NumeroNFe"),
						CodigoVerificacao = Texto(e, "CodigoVerificacao"),
						NumeroRps = Inteiro(e, "NumeroRPS"),
						SerieRps = Texto(e, "SerieRPS"),
						DataEmissaoRps = DataRetorno(e, "DataEmissaoRPS")
					});
				}
			}
			return lista;
		}

		internal static bool Sucesso(XmlDocument doc)
		{
			return Texto(doc.DocumentElement, "Sucesso").Equals("true", StringComparison.OrdinalIgnoreCase);
		}

		internal static string Mensagens(List<NFSeRetorno> eventos)
		{
			return string.Join("; ", eventos.Select(e => string.Format("{0} - {1}", e.Codigo, e.Mensagem)));
		}
	}
}

using System.Security.Cryptography.X509Certificates;
using System.Xml;
using NFS_e_DSF_lib.LoteRps;

namespace NFS_e_DSF_lib
{
	/// <summary>
	/// Cancelamento de NFS-e do prestador no web service DSF da prefeitura.
	/// </summary>
	public class NFs_e
	{
		private X509Certificate2 _cert;
		private string _cnpj;
		private string _im;
		private int _codCidade;

		public NFs_e(X509Certificate2 cert, string cnpj, string inscricaoMunicipal, string cidade)
		{
			_cert = cert;
			_cnpj = cnpj;
			_im = Dsf.Digitos(inscricaoMunicipal);
			_codCidade = LoteNFSe.GetCodigoCidade(cidade);
		}

		/// <summary>
		/// Pede o cancelamento da NFS-e e devolve o resultado da prefeitura; o texto contém "ERRO" quando
		/// o cancelamento não foi aceito.
		/// </summary>
		public string CancelarNFse(string numero)
		{
			XmlDocument doc = Dsf.NovoDocumento("ReqCancelamentoNFSe");
			XmlElement cab = Dsf.Add(doc.DocumentElement, "Cabecalho", null);
			Dsf.Add(cab, "CodCidade", _codCidade.ToString());
			Dsf.Add(cab, "CPFCNPJRemetente", _cnpj);
			Dsf.Add(cab, "transacao", "true");
			Dsf.Add(cab, "Versao", "1");

			XmlElement lote = Dsf.Add(doc.DocumentElement, "Lote", null);
			lote.SetAttribute("Id", "lote" + System.DateTime.Now.ToString("yyyyMMddHHmmss"));
			XmlElement nota = Dsf.Add(lote, "Nota", null);
			nota.SetAttribute("Id", "nota" + numero);
			Dsf.Add(nota, "InscricaoMunicipalPrestador", _im);
			Dsf.Add(nota, "NumeroNota", numero);
			Dsf.Add(nota, "CodigoVerificacao", "");
			Dsf.Add(nota, "MotivoCancelamento", "Cancelamento solicitado pelo prestador");

			LoteRpsService ws = Dsf.NovoServico(0);
			XmlDocument retorno = Dsf.Chamar(ws.cancelar, Dsf.Assinar(doc, "Lote", _cert));

			var erros = Dsf.Ler(retorno, "Erro");
			if (!Dsf.Sucesso(retorno) || erros.Count > 0)
				return string.Format("ERRO NO CANCELAMENTO DA NFS-e {0}: {1}", numero, Dsf.Mensagens(erros));

			return string.Format("NFS-e {0} cancelada com sucesso.", numero);
		}
	}
}

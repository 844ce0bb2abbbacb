using System;
using System.Collections.Generic;
using System.Xml;
using NFS_e_Abrasf_Lib.NF;

namespace NFS_e_Abrasf_Lib.ABRASF
{
	/// <summary>
	/// Representa um trecho de codigo que pode ser utilizado em um contexto diferente, 
	/// como por exemplo em webService.
	/// </summary>
	public delegate void IntegracaoNfeHandle(object sender, NFeEventArgs e);

	/// <summary>
	/// Representa um lote de NFS-e e será o objeto com o qual será enviada a WebService da prefeitura.
	/// </summary>
	public class Lote
	{
		/// <summary>
		/// Esse evento é acionado após o envio do lote, com o documento de retorno da prefeitura.
		/// </summary>
		public event IntegracaoNfeHandle MsgEnvio;

		public event IntegracaoNfeHandle MsgRetorno;

		public event IntegracaoNfeHandle MsgStatus;

		/// <summary>
		/// Documento na qual é representado esse lote de RPS.
		/// </summary>
		private XmlDocument _doc;

		/// <summary>
		/// Id gerado automáticamente para identificação do lote na prefeitura.
		/// </summary>
		public string Id { get; private set; }

		/// <summary>
		/// Versão do lote gerado.
		/// </summary>
		public string Versao { get; private set; }

		/// <summary>
		/// Url na qual se encontra o WebService da prefeitura.
		/// </summary>
		public string Url { get; set; }

		/// <summary>
		/// Objeto responsável por realizar a assinatura dos arquivos validados pela prefeitura.
		/// </summary>
		public System.Security.Cryptography.X509Certificates.X509Certificate2 Certificate { get; set; }

		/// <summary>
		/// Protocolo do lote retornado quando esse foi enviado corretamente 
		/// para o WebService da nota fiscal.
		/// </summary>
		public string Protocolo { get; private set; }

		/// <summary>
		/// Número do lote atribuida.
		/// </summary>
		public string NumeroLote { get; set; }

		/// <summary>
		/// Cnpj do emissor da NFS-e.
		/// </summary>
		public string CpfCnpj { get; private set; }

		/// <summary>
		/// Inscrição municipal do emissor da NFS-e.
		/// </summary>
		public string InscricaoMunicipal { get; private set; }

		/// <summary>
		/// Quantidade de RPS inseridas nesse lote.
		/// </summary>
		public int QuantidadeRps { get; private set; }

		/// <summary>
		/// Lista de RPS do lote gerado, vale lembrar que essa pode conter multiplos RPS porem pode
		/// ser enviada com apenas 1 RPS.
		/// </summary>
		public List<Rps> Rps { get; set; }

        private string getCabecalho()
        {
            XmlDocument doc = new XmlDocument();
            XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "utf-8", null);

            // The prefix ns2 is declared by the attribute set below; the element is created
            // without a namespace URI, so the prefix only resolves in the returned text.
            XmlElement element1 = doc.CreateElement("ns2:cabecalho");
            XmlElement versao = doc.CreateElement("versaoDados");
            doc.AppendChild(xmldecl);

            doc.AppendChild(element1);
            element1.AppendChild(versao);
            element1.SetAttribute("xmlns:ns2", @"http://www.ginfes.com.br/cabecalho_v03.xsd");
            element1.SetAttribute("versao", "3");

            versao.InnerText = "3"; 
            // The header is sent as a string, including the XML declaration.
            return doc.InnerXml;
        }

		/// <summary>
		/// Recupera o documento XML gerado a partir das RPS inseridas nesse lote.
		/// Caso o certificado tenha sido informado, primeiro é feito a assinatura dos
		/// arquivos XML para depois retornar o documento.
		/// </summary>
		/// <returns>Documento XMLL assinado.</returns>
		public XmlDocument GetDocument()
		{
			// The document is built only once and then cached, so any RPS added to the list after
			// the first call is not included and the count stays as it was.
			if (_doc == null)
			{
				// QuantidadeRps is taken from the list at build time, so it always matches the
				// number of ListaRps children written below.
				QuantidadeRps = Rps.Count;

				_doc = new XmlDocument();
				XmlElement element1 = _doc.CreateElement("LoteRps");
				_doc.AppendChild(element1);

				element1.SetAttribute("Id", Id);

				XmlBinder bind = new XmlBinder(_doc, element1, this);
				bind.GetValue("NumeroLote", "NumeroLote");
				bind.GetValue("CpfCnpj", "Cnpj");
				bind.GetValue("InscricaoMunicipal", "InscricaoMunicipal");
				bind.GetValue("QuantidadeRps", "QuantidadeRps");

				XmlElement elementAux = _doc.CreateElement("ListaRps");
				element1.AppendChild(elementAux);
				
				foreach (Rps rps in Rps)
				{
					NFSeSerializer serializer = new NFSeSerializer(rps, Certificate);
					elementAux.AppendChild(_doc.ImportNode(serializer.GetDocument().DocumentElement, true));
				}

                // Without a certificate the batch is returned unsigned.
                if (Certificate != null)
                {
                    AssinaturaDigital assinatura = new AssinaturaDigital();
                    // Signing works on the serialized text and replaces _doc with the signed copy,
                    // so nodes taken from the old document no longer belong to the returned one.
                    assinatura.Assinar(_doc.InnerXml, "LoteRps", Certificate);

                    _doc = assinatura.XMLDocAssinado;
                }
			}

			return _doc;
        }

        public Lote(string cpfCnpj, string im, System.Security.Cryptography.X509Certificates.X509Certificate2 cert) 
		{
            Rps = new List<Rps>();
            CpfCnpj = cpfCnpj;
            InscricaoMunicipal = im;
            Certificate = cert;

            Random rm = new Random();
            // The Id is a random number from 1000000 up to 999999998, because the upper bound of
            // Next is exclusive.
            this.Id = rm.Next(1000000, 999999999).ToString();
            // The batch number uses the local clock to the second, for example 20240131154502, so
            // two batches created within the same second get the same number.
            NumeroLote = System.DateTime.Now.ToString("yyyyMMddHHmmss");
		}

		/// <summary>
		/// Envia o lote de RPS para o WS de NFSe.
		/// </summary>
		public void Enviar()
		{
            NfseWSService ws = new NfseWSService() { Url = this.Url };
			ws.ClientCertificates.Add(this.Certificate);

            // Building the document here also signs it when a certificate is present, before it is
            // sent.
            string retorno = ws.RecepcionarLoteRps(this.getCabecalho(), this.GetDocument().InnerXml);

			XmlDocument doc= new XmlDocument();
			doc.LoadXml(retorno);

			XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
			// The response elements are looked up under the prefix p, so the namespace must match
			// the one the service returns.
			ns.AddNamespace("p", @"http://www.ginfes.com.br/servico_enviar_lote_rps_resposta_v03.xsd");
			XmlBinder bind = new XmlBinder(doc.DocumentElement, ns, this);
			bind.SetValue("p:Protocolo", "Protocolo");

			// Subscribers get the parsed response only after Protocolo has been read.
			if (MsgEnvio != null)
			{
				NFeEventArgs e = new NFeEventArgs();
				e.Document = doc;
				MsgEnvio(this, e);
			}
		}

        public void ConsultarLote()
        {

        }
	}
}

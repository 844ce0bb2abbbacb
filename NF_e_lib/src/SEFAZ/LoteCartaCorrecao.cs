/*
 * Builds, sends and tracks a batch of correction letters as an envEvento document through the
 * ISefazWS returned by SefazWs.GetWS. The Cc table holds one XML document per access key, filled
 * by the XmlDocument constructor or by getXmlDoc, so each letter is serialized once and later
 * sends and protocol handling reuse that XML. Enviar passes the single reply first to
 * ProcessaRecibo, which stores environment, status, protocol number and time and raises MsgEnvio.
 * The same reply then goes to ProcessaProtocolo, which on status 128 attaches protocols, fills
 * CCeDistribuicao and raises MsgRetorno. Static helpers query an NF-e or a receipt without a
 * batch.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Collections.Generic;
using System.Collections;
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace NF_e_lib.SEFAZ
{
    public delegate void IntegracaoCartaCorrecaoHandle(LoteCartaCorrecao sender, CartaCorrecaoEventArgs e);

    public class LoteCartaCorrecao
    {
        /// <summary>
        /// Values come from casting the reply's cStat. An unlisted code still casts without error
        /// and simply has no name, and only Processado triggers extra work in ProcessaProtocolo.
        /// </summary>
        public enum eStatusLote
        {
            LoteRecebido = 103,
            EmProcessamento = 0,
            Processado = 128,
            EventoregistradovinculadoNFe = 135,
            EventoregistradomasnãovinculadoNFe = 136,
        }
        
        // Attributos

        private XmlDocument _document;
        /// <summary>
        /// Overwritten by ProcessaRecibo and ProcessaProtocolo; the latter resets it to
        /// EmProcessamento before reading the reply.
        /// </summary>
        public eStatusLote StatusLote;
        
        eFormaEmissao _emissao = eFormaEmissao.Normal;
        string _versao;
        eAmbiente _ambiente;
        string _numero_recibo;
        DateTime _data_recibo;
        /// <summary>
        /// Starts at construction time and is refreshed after each send in Enviar and Reenviar.
        /// </summary>
        DateTime _data_ultimo_envio = DateTime.Now;

        List<CartaCorrecao> _cartas_correcao = new List<CartaCorrecao>();

        string _id;
        X509Certificate2 _certificate;

        /// <summary>
        /// Maps access key (InfoCC.Chave) to the letter's XmlDocument. Only the first document per
        /// key is kept, so a letter changed after its first serialization is still sent with the
        /// stored XML.
        /// </summary>
        Hashtable _cc = new Hashtable();

        /// <summary>
        ///Gets or sets the Cc.
        /// </summary>
        public Hashtable Cc
        {
            get { return _cc; }
            set { _cc = value; }
        }

        /// <summary>
        /// Maps access key to the document from CCSerializer.GetCCeDistribuicao; filled only when
        /// ProcessaProtocolo sees status 128.
        /// </summary>
        Hashtable _cceDistribuicao = new Hashtable();

        public Hashtable CCeDistribuicao
        {
            get { return _cceDistribuicao; }
            set { _cceDistribuicao = value; }
        }

        //Eventos

        public event IntegracaoCartaCorrecaoHandle MsgEnvio;
        public event IntegracaoCartaCorrecaoHandle MsgRetorno;
        public event IntegracaoCartaCorrecaoHandle MsgStatus;

        public eFormaEmissao Emissao
        {
            get { return _emissao; }
            set { _emissao = value; }
        }

        public string Versao
        {
            get { return _versao; }
            set { _versao = value; }
        }

        public string UF
        {
            get
            {
                // The UF comes from the first letter; an empty batch reports "SCAN".
                if (this._cartas_correcao.Count > 0)
                    return _cartas_correcao[0].InfoCC.UF;
                else
                    return "SCAN";
            }
        }

        public eAmbiente Ambiente
        {
            // Assigned only from the tpAmb of processed replies, so it holds the enum default
            // until one arrives; Reenviar depends on it.
            get { return _ambiente; }
        }

        public string Numero_Recibo
        {
            get { return _numero_recibo; }
            set { _numero_recibo = value; }
        }

        public DateTime Data_Recibo
        {
            get { return _data_recibo; }
        }

        public DateTime Data_Ultimo_Envio
        {
            get { return _data_ultimo_envio; }
        }

        public List<CartaCorrecao> Cartas_Correcao
        {
            get { return _cartas_correcao; }
            set { _cartas_correcao = value; }
        }

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        ///Gets or sets the Certificate.
        /// </summary>
        public X509Certificate2 Certificate
        {
            get { return _certificate; }
            set { _certificate = value; }
        }

        // Metodos
        public LoteCartaCorrecao()
        {
            _versao = "1.00";
            
            NFeLib lib = new NFeLib();
        }

        /// <summary>
        /// Rebuilds a batch from an existing envEvento document and keeps that document for
        /// Reenviar. The root must carry a versao attribute, otherwise reading InnerText of the
        /// missing item throws. Each "NFe" element is copied into its own document, deserialized
        /// into a letter and stored in Cc; a repeated key adds another letter but keeps the first
        /// document.
        /// </summary>
        public LoteCartaCorrecao(XmlDocument doc)
            : this()
        {
            _document = doc;
            _id = Utils.getElementText(doc, "idLote");
            _versao = doc.DocumentElement.Attributes.GetNamedItem("versao").InnerText;

            foreach (XmlNode cc in doc.GetElementsByTagName("NFe"))
            {
                var tmpdoc = new XmlDocument();
                tmpdoc.AppendChild(tmpdoc.ImportNode(cc, true));

                CCSerializer cs = new CCSerializer(tmpdoc);
                _cartas_correcao.Add(cs.CC);

                if (!_cc.ContainsKey(cs.CC.InfoCC.Chave))
                    _cc.Add(cs.CC.InfoCC.Chave, tmpdoc);
            }
        }

        /// <summary>
        /// Builds the batch with idLote and one element per letter, so _id must be set first. A
        /// letter without a Cc entry is serialized with the certificate and version "1.00" and then
        /// stored. A letter already in Cc is copied in unchanged, so repeated calls give identical
        /// letter XML.
        /// </summary>
        public XmlDocument getXmlDoc()
        {
            NFeLib lib = new NFeLib();

            XmlDocument doc = new XmlDocument();
            XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            XmlElement envCCe = doc.CreateElement("envEvento");
            XmlElement idLote = doc.CreateElement("idLote");
            doc.PreserveWhitespace = false;
            doc.AppendChild(dec);
            doc.AppendChild(envCCe);
            envCCe.SetAttribute("xmlns", "http://www.portalfiscal.inf.br/nfe");
            // The batch version is fixed at "1.00" whatever Versao holds.
            envCCe.SetAttribute("versao", "1.00");
            envCCe.AppendChild(idLote);
            idLote.InnerText = this._id.ToString();

            foreach (CartaCorrecao cc in _cartas_correcao)
            {
                if (!_cc.ContainsKey(cc.InfoCC.Chave))
                {
                    CCSerializer xs = new CCSerializer(cc, this._certificate, "1.00", null);
                    XmlElement xml = (XmlElement)doc.ImportNode(xs.Document.DocumentElement, true);

                    _cc.Add(cc.InfoCC.Chave, xs.Document);
                    envCCe.AppendChild(xml);
                }
                else
                {
                    var xCCe = (XmlDocument)_cc[cc.InfoCC.Chave];
                    var xCCTmp = (XmlElement)doc.ImportNode(xCCe.DocumentElement, true);

                    envCCe.AppendChild(xCCTmp);
                }
            }

            return doc;
        }

        /// <summary>
        /// Builds a consSitNFe query for one access key and returns the raw reply from Consulta.
        /// Example: with versao "1.10" the query says versao="1.07" while the client is still
        /// chosen with "1.10"; "2.00" is written as is.
        /// </summary>
        public static string ConsultarNFe(string chave, eAmbiente tipo, string versao, string uf, X509Certificate2 cert, eFormaEmissao emissao)
        {
            XmlDocument doc = new XmlDocument();
            XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            XmlElement envCCe = doc.CreateElement("consSitNFe");
            doc.AppendChild(dec);
            doc.AppendChild(envCCe);
            envCCe.SetAttribute("xmlns", "http://www.portalfiscal.inf.br/nfe");
            envCCe.SetAttribute("versao", versao == "1.10" ? "1.07" : versao);
            Utils.insertXmlElement(doc, envCCe, "tpAmb", ((int)tipo).ToString());
            Utils.insertXmlElement(doc, envCCe, "xServ", "CONSULTAR");
            Utils.insertXmlElement(doc, envCCe, "chNFe", chave);

            ISefazWS ws = SefazWs.GetWS(tipo, versao, uf, emissao);
            ws.Certificate = cert;
            var retorno = ws.Consulta(Utils.getIntegracaoCabecalho(versao).InnerXml, doc.InnerXml);

            return retorno;
        }

        /// <summary>
        /// MsgEnvio is raised before MsgRetorno because ProcessaRecibo runs first. Only a
        /// WebException is wrapped in IntegrationException; other exceptions, such as XML parse
        /// errors, pass through unchanged.
        /// </summary>
        public void Enviar(eAmbiente tipo, string uf)
        {
            ISefazWS ws = SefazWs.GetWS(tipo, this._versao, uf, this._emissao);
            ws.Certificate = this._certificate;
            try
            {
                // The header is built for "2.01" while the client is chosen by Versao.
                var retorno = ws.RetRecepcaoEvento(Utils.getIntegracaoCabecalhoCCe("2.01").InnerXml, getXmlDoc().InnerXml);
                _data_ultimo_envio = DateTime.Now;
                ProcessaRecibo(retorno, uf);
                ProcessaProtocolo(retorno, uf);
            }
            catch (WebException exception) { throw new IntegrationException(exception); }

        }

        /// <summary>
        /// Reads the reply with tag lookups at any depth and does nothing on a null or empty reply.
        /// A reply without tpAmb throws when its first element is read. A missing nProt gives an
        /// empty Numero_Recibo, and a missing dhRegEvento stamps the current time.
        /// </summary>
        public void ProcessaRecibo(string retorno, string uf)
        {
            if (!string.IsNullOrEmpty(retorno))
            {
                XmlDocument resposta = new XmlDocument();
                resposta.LoadXml(retorno);

                _ambiente = (eAmbiente)int.Parse(resposta.GetElementsByTagName("tpAmb")[0].InnerText);

                var status = resposta.GetElementsByTagName("cStat");
                if (status != null && status.Count > 0)
                {
                    StatusLote = (eStatusLote)int.Parse(status[0].InnerText);
                }
                _numero_recibo = resposta.GetElementsByTagName("nProt") != null && resposta.GetElementsByTagName("nProt").Count != 0 ? resposta.GetElementsByTagName("nProt")[0].InnerText : "";
                _data_recibo = resposta.GetElementsByTagName("dhRegEvento") != null && resposta.GetElementsByTagName("dhRegEvento").Count != 0 ? DateTime.Parse(resposta.GetElementsByTagName("dhRegEvento")[0].InnerText) : DateTime.Now;

                if (MsgEnvio != null)
                {
                    CartaCorrecaoEventArgs arg = new CartaCorrecaoEventArgs();
                    arg.UF = uf;
                    arg.Document = resposta;
                    MsgEnvio(this, arg);
                }
            }
        }

        /// <summary>
        /// Resends the document kept by the XmlDocument constructor through RecepcaoLote, using the
        /// environment learned from the last reply. Only ProcessaRecibo runs on the answer.
        /// </summary>
        public void Reenviar(string uf)
        {
            ISefazWS ws = SefazWs.GetWS(_ambiente, _versao, uf, _emissao);
            ws.Certificate = _certificate;
            try
            {
                var retorno = ws.RecepcaoLote(Utils.getIntegracaoCabecalho().InnerXml, _document.InnerXml);
                _data_ultimo_envio = DateTime.Now;
                ProcessaRecibo(retorno, uf);
            }
            catch (WebException exception) { throw new IntegrationException(exception); }
        }

        /// <summary>
        /// Unlike ProcessaRecibo, this reads cStat only directly under a retEnvEvento root. Any
        /// other root, or an empty reply, leaves StatusLote at EmProcessamento. MsgRetorno is
        /// raised in every case, with an empty document when no reply was given.
        /// </summary>
        public void ProcessaProtocolo(string retorno, string uf)
        {
            var resposta = new XmlDocument();
            StatusLote = eStatusLote.EmProcessamento;
            if (!string.IsNullOrEmpty(retorno))
            {
                resposta = new XmlDocument();
                resposta.LoadXml(retorno);
                XmlNamespaceManager ns = new XmlNamespaceManager(resposta.NameTable);
                ns.AddNamespace("nfe", "http://www.portalfiscal.inf.br/nfe");
                var status = resposta.SelectSingleNode("/nfe:retEnvEvento/nfe:cStat", ns);

                _ambiente = (eAmbiente)int.Parse(Utils.getElementText(resposta, "tpAmb"));

                if (status != null)
                {
                    StatusLote = (eStatusLote)int.Parse(status.InnerText);
                    switch (StatusLote)
                    {
                        // Every letter takes its protocol from the same reply, and its
                        // distribution document is built from its Cc entry, which getXmlDoc or the
                        // XmlDocument constructor must have stored. Keys already in
                        // CCeDistribuicao are skipped, and codes 135 and 136 change nothing
                        // further.
                        case eStatusLote.Processado:
                            {
                                foreach (CartaCorrecao cc in _cartas_correcao)
                                {
                                    cc.InfoCC.SetProtocolo(resposta);

                                    var xml = (XmlDocument)Cc[cc.InfoCC.Chave];
                                    if (!_cceDistribuicao.Contains(cc.InfoCC.Chave))
                                        _cceDistribuicao.Add(cc.InfoCC.Chave, CCSerializer.GetCCeDistribuicao(xml, cc.InfoCC.Protocolo.InfProt));
                                }
                                break;
                            }
                    }
                }
                else
                {
                    StatusLote = eStatusLote.EmProcessamento;
                }
            }

            if (MsgRetorno != null)
            {
                CartaCorrecaoEventArgs arg = new CartaCorrecaoEventArgs();
                arg.UF = uf;
                arg.Document = resposta;
                MsgRetorno(this, arg);
            }
        }

        /// <summary>
        /// Queries service status. When MsgStatus has subscribers, the parsed reply goes to them
        /// and the method returns null; without subscribers it returns the parsed reply. An empty
        /// reply returns null, and the event arguments carry no UF.
        /// </summary>
        public XmlDocument VerificarStatus(eAmbiente tipo, string uf)
        {
            XmlDocument doc = new XmlDocument();
            XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            XmlElement envCCe = doc.CreateElement("consStatServ");
            doc.AppendChild(dec);
            doc.AppendChild(envCCe);
            envCCe.SetAttribute("xmlns", "http://www.portalfiscal.inf.br/nfe");
            envCCe.SetAttribute("versao", _versao == "1.10" ? "1.07" : _versao);
            Utils.insertXmlElement(doc, envCCe, "tpAmb", ((int)tipo).ToString());
            Utils.insertXmlElement(doc, envCCe, "cUF", uf.uf2codIBGE());
            Utils.insertXmlElement(doc, envCCe, "xServ", "STATUS");

            ISefazWS ws = SefazWs.GetWS(tipo, _versao, uf, _emissao);
            ws.Certificate = _certificate;
            var retorno = ws.StatusServico(Utils.getIntegracaoCabecalho("1.07").InnerXml, doc.InnerXml);
            if (MsgStatus != null && !string.IsNullOrEmpty(retorno))
            {
                CartaCorrecaoEventArgs arg = new CartaCorrecaoEventArgs();
                arg.Document = new XmlDocument();
                arg.Document.LoadXml(retorno);
                MsgStatus(this, arg);
            }
            else if (!string.IsNullOrEmpty(retorno))
            {
                var status_info = new XmlDocument();
                status_info.LoadXml(retorno);
                return status_info;
            }
            return null;
        }

        /// <summary>
        /// Runs only once Numero_Recibo is set. It sends one consSitNFe per letter with "2.00" in
        /// body and header, while the client is chosen by Versao. Each reply goes through
        /// ProcessaProtocolo, so MsgRetorno fires once per letter and StatusLote reflects the last
        /// reply.
        /// </summary>
        public void ConsultarLote(eAmbiente tipo, string uf)
        {
            if (!string.IsNullOrEmpty(_numero_recibo))
            {
                foreach (CartaCorrecao cc in _cartas_correcao)
                {
                    string versao = "2.00";
                    XmlDocument doc = new XmlDocument();
                    XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "utf-8", null);
                    XmlElement envCCe = doc.CreateElement("consSitNFe");
                    doc.AppendChild(dec);
                    doc.AppendChild(envCCe);
                    envCCe.SetAttribute("xmlns", "http://www.portalfiscal.inf.br/nfe");
                    envCCe.SetAttribute("versao", versao);
                    Utils.insertXmlElement(doc, envCCe, "tpAmb", ((int)tipo).ToString());
                    Utils.insertXmlElement(doc, envCCe, "xServ", "CONSULTAR");
                    Utils.insertXmlElement(doc, envCCe, "chNFe", cc.InfoCC.Chave);

                    ISefazWS ws = SefazWs.GetWS(tipo, _versao, uf, _emissao);
                    ws.Certificate = _certificate;
                    var retorno = ws.Consulta(Utils.getIntegracaoCabecalhoCCe(versao).InnerXml, doc.InnerXml);

                    ProcessaProtocolo(retorno, uf);
                }
            }
        }

        /// <summary>
        /// Queries a batch result by receipt number through RetRecepcao and returns the raw reply
        /// unparsed.
        /// </summary>
        public static string ConsultarLote(X509Certificate2 certificate, eAmbiente tipo, string uf, string numero_recibo, eFormaEmissao emissao, string versao)
        {
            XmlDocument doc2 = new XmlDocument();
            XmlDeclaration dec = doc2.CreateXmlDeclaration("1.0", "utf-8", null);
            XmlElement envCCe = doc2.CreateElement("consReciNFe");
            doc2.AppendChild(dec);
            doc2.AppendChild(envCCe);
            envCCe.SetAttribute("xmlns", "http://www.portalfiscal.inf.br/nfe");
            envCCe.SetAttribute("versao", versao);
            Utils.insertXmlElement(doc2, envCCe, "tpAmb", ((int)tipo).ToString());
            Utils.insertXmlElement(doc2, envCCe, "nRec", numero_recibo);

            ISefazWS ws = SefazWs.GetWS(tipo, versao, uf, emissao);
            ws.Certificate = certificate;
            return ws.RetRecepcao(Utils.getIntegracaoCabecalho().InnerXml, doc2.InnerXml);
        }

        /// <summary>
        /// Turns any schema validation event, warning or error alike, into an Exception carrying
        /// its message.
        /// </summary>
        void val_ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            throw new Exception(e.Message);
        }
    }
}

/*
 * Builds the XML requests for a batch of electronic invoices and for related tax-service calls,
 * which cover service status, batch submission, receipt query, cancellation, number voiding,
 * recipient distribution query, download and recipient manifest. Each request is sent through an
 * ISefazWS proxy chosen by SefazWs.GetWS, and the replies are parsed back into this object's
 * state. The main path is Enviar, which stores the receipt number through ProcessaRecibo, then
 * ConsultarLote, which sends that receipt and lets ProcessaProtocolo attach a protocol to each
 * note. The _nfe table, keyed by access key, is shared by these steps: a note is serialized once,
 * and that same XML is later paired with its protocol. Signed cancellation and voiding requests
 * are checked against embedded XSD resources before they are returned or sent. Distribution-query
 * replies are unpacked and written to the database through table adapters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;

namespace NF_e_lib.SEFAZ
{
    /// <summary>
    /// One instance holds one batch: its notes, their cached XML, the last status and receipt read
    /// from replies, and the certificate and emission mode used to pick and authenticate every
    /// proxy it creates.
    /// </summary>
    public class Lote
    {
        /// <summary>
        /// Passed to every SefazWs.GetWS call, so changing it changes which endpoint later requests
        /// are routed to.
        /// </summary>
        private eFormaEmissao _emissao = eFormaEmissao.Normal;
        /// <summary>
        /// The order of this list is the order in which notes are appended inside enviNFe by
        /// getXmlDoc.
        /// </summary>
        private List<NFe> _notas_fiscais = new List<NFe>();
        /// <summary>
        /// Only the XmlDocument constructor sets this; Reenviar posts its text unchanged, so a
        /// batch built with the default constructor cannot be resent this way.
        /// </summary>
        private XmlDocument _document;
        /// <summary>
        /// Overwritten from the cStat of each reply by ProcessaRecibo and ProcessaProtocolo;
        /// ProcessaProtocolo also resets it to EmProcessamento at its start.
        /// </summary>
        public eStatusLote StatusLote;
        private string _versao;
        private string _ufind;
        private string _id;
        /// <summary>
        /// Filled from nRec by ProcessaRecibo, or set to an empty string when the reply has none;
        /// ConsultarLote sends nothing while it is null or empty.
        /// </summary>
        private string _numero_recibo;
        private string _motivo_erro;
        private DateTime _data_recibo;
        /// <summary>
        /// Assigned only from the tpAmb of a processed reply, so until one is read it holds the
        /// enum's default value, which is what Reenviar would then use.
        /// </summary>
        private eAmbiente _ambiente;
        /// <summary>
        /// Maps each note's access key to the XmlDocument of that note. It is filled by the
        /// XmlDocument constructor or by getXmlDoc, and ProcessaProtocolo casts entries back out of
        /// it, so every processed note must already be cached here.
        /// </summary>
        private Hashtable _nfe = new Hashtable();
        /// <summary>
        /// Maps an access key to the result of NFeSerializer.GetNFeDistribuicao; an entry is added
        /// once per key and never replaced.
        /// </summary>
        private Hashtable _nfeDistribuicao = new Hashtable();
        /// <summary>
        /// Both timestamps start at construction time; Data_Ultimo_Envio moves forward only after
        /// RecepcaoLote has returned a reply.
        /// </summary>
        private DateTime _data_criacao_lote = System.DateTime.Now;
        private DateTime _data_ultimo_envio = System.DateTime.Now;
        /// <summary>
        /// Assigned to every proxy before a call and used to sign notes, cancellations, voidings
        /// and events, so it must be set before any of those methods run.
        /// </summary>
        private X509Certificate2 _certificate;
        /// <summary>
        /// Used by the distribution query and by SalvarNFeConsultaDest. Its length before
        /// punctuation is stripped decides whether a CNPJ or a CPF tag is written.
        /// </summary>
        private string _cnpj;

        /// <summary>
        /// MsgEnvio is raised by ProcessaRecibo, MsgRetorno by ProcessaProtocolo and MsgStatus by
        /// VerificarStatus; each handler gets the parsed reply in the event arguments.
        /// </summary>
        public event IntegracaoNfeHandle MsgEnvio;
        public event IntegracaoNfeHandle MsgRetorno;
        public event IntegracaoNfeHandle MsgStatus;

        public string Versao
        {
            get { return _versao; }
            set { _versao = value; }
        }

        public string UF
        {
            get
            {
                // Takes the emitter state of the first note only; the other notes are assumed to
                // share it. An empty batch yields the literal "SCAN", which then goes to GetWS as
                // the state.
                if (_notas_fiscais.Count > 0)
                {
                    return _notas_fiscais[0].InfoNfe.Emitente.Endereco.Uf;
                }
                return  "SCAN";
            }
        }

        /// <summary>
        /// Used for routing the distribution, download and manifest calls and, converted to its
        /// IBGE code, as cUFAutor; it must be set before those requests are built.
        /// </summary>
        public string UFind
        {
            get { return _ufind; }
            set { _ufind = value; }
        }

        public eFormaEmissao Emissao
        {
            get
            {
                return _emissao;
            }
            set
            {
                _emissao = value;
            }
        }

        /// <summary>
        /// Handed to NFeSerializer when getXmlDoc serializes a note; a note already cached in _nfe
        /// keeps the XML it was built with, so changing this afterwards does not affect it.
        /// </summary>
        public bool EnviaRgDestinatario { get; set; }

        /// <summary>
        /// Replacing the list does not clear _nfe, so cached XML for access keys that also appear
        /// in the new list is reused by getXmlDoc.
        /// </summary>
        public List<NFe> Notas_Fiscais
        {
            get { return _notas_fiscais; }
            set { _notas_fiscais = value; }
        }

        public Hashtable NFe
        {
            get
            {
                return _nfe;
            }
            set
            {
                _nfe = value;
            }
        }

        public Hashtable NfeDistribuicao
        {
            get
            {
                return _nfeDistribuicao;
            }
            set { _nfeDistribuicao = value; }
       }

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Numero_Recibo
        {
            get { return _numero_recibo; }
            set { _numero_recibo = value; }
        }

        public string Motivo_Erro
        {
            get { return _motivo_erro; }
            set { _motivo_erro = value; }
        }

        public DateTime Data_Recibo
        {
            get { return _data_recibo; }
        }

        public eAmbiente Ambiente
        {
            get { return _ambiente; }
        }

        public DateTime Data_Criacao_Lote
        {
            get { return _data_criacao_lote; }
        }

        public DateTime Data_Ultimo_Envio
        {
            get { return _data_ultimo_envio; }
        }

        public X509Certificate2 Certificate
        {
            get { return _certificate; }
            set { _certificate = value; }
        }

        public string Cnpj
        {
            get { return _cnpj; }
            set { _cnpj = value; }
        }

        /// <summary>
        /// New batches default to layout version "1.10"; several request builders map that value to
        /// "1.07" for the older services.
        /// </summary>
        public Lote()
        {
            _versao = "1.10";
            NFeLib nfelib = new NFeLib();
        }

        /// <summary>
        /// Rebuilds a batch from an existing enviNFe document, taking idLote and the root's versao
        /// attribute. A root without versao makes GetNamedItem return null and the property access
        /// throw.
        /// </summary>
        public Lote(XmlDocument doc) : this()
        {
            _document = doc;
            _id = Utils.getElementText(doc, "idLote");
            _versao = doc.DocumentElement.Attributes.GetNamedItem("versao").InnerText;
            foreach(XmlNode node in doc.GetElementsByTagName("NFe"))
            {
                // Each NFe node is imported into its own document so that the serializer and the
                // cache see it as a root element, independent of the batch wrapper.
                XmlDocument _doc = new XmlDocument();
                _doc.AppendChild(_doc.ImportNode(node, true));
                NFeSerializer ns = new NFeSerializer(_doc);
                _notas_fiscais.Add(ns.NFe);

                // When two notes share an access key, both are added to the list but only the
                // first one's XML is cached, so later lookups by that key return the first
                // document.
                if (!_nfe.ContainsKey(ns.NFe.InfoNfe.Identificacao.Chave))
                {
                    _nfe.Add(ns.NFe.InfoNfe.Identificacao.Chave, _doc);
                }
            }
        }

        /// <summary>
        /// Reads a retConsReciNFe reply. Only cStat directly under that root sets the final status,
        /// and a Processado status links a protocol and a distribution document to every note in
        /// the batch.
        /// </summary>
        public void ProcessaProtocolo(string retorno, string uf)
        {

            XmlDocument doc = new XmlDocument();
            // The status is reset before parsing, so an empty or unusable reply leaves the batch
            // marked as still in processing.
            StatusLote = eStatusLote.EmProcessamento;
            if (!string.IsNullOrEmpty(retorno))
            {
                doc = new XmlDocument();
                // With no resolver, parsing the reply does not try to fetch any external DTD or
                // entity.
                doc.XmlResolver = null;
                doc.LoadXml(retorno);

                XmlNamespaceManager manager = new XmlNamespaceManager(doc.NameTable);
                manager.AddNamespace("nfe", "http://www.portalfiscal.inf.br/nfe");

                // The namespace-qualified path matters: a cStat found anywhere else, for example
                // inside a per-note protocol, is not used for the batch status.
                XmlNode node = doc.SelectSingleNode("/nfe:retConsReciNFe/nfe:cStat", manager);

                // The tpAmb text is parsed as an integer and cast to eAmbiente, so a non-numeric
                // value makes int.Parse throw before any status is read.
                _ambiente = (eAmbiente)int.Parse(Utils.getElementText(doc, "tpAmb"));

                if (StatusLote != eStatusLote.Processado || StatusLote != eStatusLote.LoteRecebido)
                {
                    // Because StatusLote was just reset, the stored reason reads like "
                    // EmProcessamento : " followed by the reply's first xMotivo text; it becomes
                    // an empty string when the reply has no xMotivo.
                    _motivo_erro = doc.GetElementsByTagName("xMotivo") != null ? doc.GetElementsByTagName("xMotivo")[0] != null ? " " + StatusLote + " : " + doc.GetElementsByTagName("xMotivo")[0].InnerText : "" : "";
                }

                if (node != null)
                {
                    // The numeric cStat is cast directly to eStatusLote; a code with no matching
                    // member is still stored and simply matches no case below.
                    StatusLote = (eStatusLote)int.Parse(node.InnerText);
                    switch (StatusLote)
                    {
                        case eStatusLote.Processado:
                            // Every note receives its protocol from the same reply document, so
                            // the reply must carry the protocols of all notes in the batch.
                            foreach (var nota in _notas_fiscais)
                            {
                                nota.InfoNfe.SetProtocolo(doc);
                                // Requires the note's XML in _nfe, which holds once getXmlDoc or
                                // the XmlDocument constructor has run; a missing entry yields null
                                // here.
                                XmlDocument _doc = (XmlDocument)this.NFe[nota.InfoNfe.Identificacao.Chave];
                                // The key check lets ConsultarLote be called again after
                                // processing without Hashtable.Add throwing on a duplicate key.
                                if (!_nfeDistribuicao.Contains(nota.InfoNfe.Identificacao.Chave))
                                {
                                    _nfeDistribuicao.Add(nota.InfoNfe.Identificacao.Chave, NFeSerializer.GetNFeDistribuicao(_doc, nota.InfoNfe.Protocolo.InfProt));
                                }
                            }
                            break;
                    }
                }
                else
                {
                    // A reply without a root-level cStat is treated as not finished yet, so the
                    // caller can query again later.
                    StatusLote = eStatusLote.EmProcessamento;
                }
            }
            // The event fires even when the reply string was empty; handlers then receive a new,
            // empty XmlDocument.
            if (MsgRetorno != null)
            {
                NFeEventArgs e = new NFeEventArgs();
                e.UF = uf;
                e.Document = doc;

                MsgRetorno(this, e);
            }
        }

        /// <summary>
        /// The text counts as XML only if its first non-whitespace character is '&lt;'. For example
        /// "  &lt;ret/&gt;" returns true, while "Erro 500", "   " and null all return false.
        /// </summary>
        public bool IsXML(string txt)
        {
            if (!string.IsNullOrEmpty(txt))
            {
                // An empty char array makes TrimStart remove leading white-space characters.
                string text = txt.TrimStart(new char[0]);
                if (string.IsNullOrEmpty(text))
                {
                    return false;
                }
                if ((text.Length > 0) && (text[0] == '<'))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// For a non-XML reply the raw text is shown in a modal message box, so the call blocks
        /// until the user closes it and then reports failure.
        /// </summary>
        public bool ValidaRetorno(string retorno)
        {
            if (!IsXML(retorno))
            {
                MessageBox.Show(retorno, "Operação Abortada");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads a reply to the batch submission and records environment, status, receipt number,
        /// receipt time and reason. Nothing changes and no event fires when the text is empty or
        /// not XML.
        /// </summary>
        public void ProcessaRecibo(string retorno, string uf)
        {
            if (!string.IsNullOrEmpty(retorno) && ValidaRetorno(retorno))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;

                doc.LoadXml(retorno);

                // Reads the first tpAmb anywhere in the reply; the element must exist, since the
                // missing-element case is not handled here.
                _ambiente = (eAmbiente)int.Parse(doc.GetElementsByTagName("tpAmb")[0].InnerText);

                XmlNodeList statusNodeList = doc.GetElementsByTagName("cStat");
                if (statusNodeList != null && statusNodeList.Count > 0)
                {
                    // Without a cStat element, StatusLote keeps whatever value it had before this
                    // reply.
                    StatusLote = (eStatusLote)int.Parse(statusNodeList[0].InnerText);
                }

                // The receipt number becomes an empty string when the reply has no nRec, which
                // later makes ConsultarLote do nothing.
                _numero_recibo = doc.GetElementsByTagName("nRec") != null ? doc.GetElementsByTagName("nRec")[0] != null ? doc.GetElementsByTagName("nRec")[0].InnerText : "" : "";
                // dhRecbto is parsed with DateTime.Parse under the current culture; when the
                // element is absent, the local time of processing is stored instead.
                _data_recibo = doc.GetElementsByTagName("dhRecbto") != null ? doc.GetElementsByTagName("dhRecbto")[0] != null ? DateTime.Parse(doc.GetElementsByTagName("dhRecbto")[0].InnerText) : System.DateTime.Now : System.DateTime.Now;

                if (StatusLote != eStatusLote.Processado || StatusLote != eStatusLote.LoteRecebido || StatusLote != eStatusLote.Processado)
                {
                    // Stores " " + status name + " : " + the first xMotivo text, or an empty
                    // string when there is no xMotivo.
                    _motivo_erro = doc.GetElementsByTagName("xMotivo") != null ? doc.GetElementsByTagName("xMotivo")[0] != null ? " " + StatusLote + " : " + doc.GetElementsByTagName("xMotivo")[0].InnerText : "" : "";
                }

                // Subscribers receive the same parsed document that was just read, together with
                // the state passed by the caller.
                if (MsgEnvio != null)
                {
                    NFeEventArgs e = new NFeEventArgs();
                    e.UF = uf;
                    e.Document = doc;
                    MsgEnvio(this, e);
                }
            }
        }

        /// <summary>
        /// Builds the enviNFe batch: the declaration, a root with the portal namespace and version,
        /// idLote, indSinc for version 3.10, and then one NFe element per note.
        /// </summary>
        public XmlDocument getXmlDoc(string uf)
        {
            NFeLib nfelib = new NFeLib();
            XmlDocument doc = new XmlDocument();
            XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            XmlElement root = doc.CreateElement("enviNFe");
            XmlElement idLote = doc.CreateElement("idLote");

            doc.PreserveWhitespace = false;
            doc.AppendChild(dec);
            doc.AppendChild(root);
            root.SetAttribute("xmlns", "http://www.portalfiscal.inf.br/nfe");
            root.SetAttribute("versao", _versao);
            root.AppendChild(idLote);

            // _id must be set before this call; a null id makes ToString throw.
            idLote.InnerText = _id.ToString();

            if (_versao == "3.10")
            {
                XmlElement indSinc = doc.CreateElement("indSinc");
                root.AppendChild(indSinc);
                // For version 3.10, indSinc is "1" only when the state is exactly "AM", "MS" or
                // "SP" and "0" for any other value, including lower-case forms.
                indSinc.InnerText = ((uf.Equals("AM")) || (uf.Equals("MS")) || (uf.Equals("SP"))) ? "1" : "0";
            }

            for (int c = 0; c < _notas_fiscais.Count; c++)
            {

                // On a cache miss the note is serialized and signed with the current certificate,
                // and the resulting document is stored under its access key, so later submissions
                // and ProcessaProtocolo use this same XML.
                if (!_nfe.ContainsKey(_notas_fiscais[c].InfoNfe.Identificacao.Chave))
                {
                    NFeSerializer ns = new NFeSerializer(_notas_fiscais[c], _certificate, false, this.EnviaRgDestinatario, this.Versao);
                    XmlElement el = (XmlElement)doc.ImportNode(ns.Document.DocumentElement, true);
                    _nfe.Add(_notas_fiscais[c].InfoNfe.Identificacao.Chave, ns.Document);
                    root.AppendChild(el);
                }
                else
                {
                    // On a cache hit the stored document is imported unchanged, so a resubmission
                    // sends exactly the XML that was built before.
                    XmlDocument _doc = (XmlDocument)_nfe[_notas_fiscais[c].InfoNfe.Identificacao.Chave];
                    XmlElement el = (XmlElement)doc.ImportNode(_doc.DocumentElement, true);
                    root.AppendChild(el);
                }
            }

            return doc;
        }

        /// <summary>
        /// Queries service status. When a MsgStatus handler is attached, the parsed reply goes to
        /// it and the method returns null; otherwise the parsed reply is returned, or null when the
        /// reply is empty.
        /// </summary>
        public XmlDocument VerificarStatus(eAmbiente tipo, string uf)
        {
            XmlDocument doc = new XmlDocument();
            XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            XmlElement root = doc.CreateElement("consStatServ");

            doc.AppendChild(dec);
            doc.AppendChild(root);

            root.SetAttribute("xmlns", "http://www.portalfiscal.inf.br/nfe");
            // A lot at version "1.10" asks with version "1.07"; any other version is sent as it
            // is, for example "3.10".
            root.SetAttribute("versao", _versao == "1.10" ? "1.07" : _versao);

            Utils.insertXmlElement(doc, root, "tpAmb", ((int)tipo).ToString());
            Utils.insertXmlElement(doc, root, "cUF", uf.uf2codIBGE());
            Utils.insertXmlElement(doc, root, "xServ", "STATUS");

            ISefazWS wsProxy = SefazWs.GetWS(tipo, _versao, uf,_emissao);
            wsProxy.Certificate = _certificate;

            // The integration header is always built for "1.07" here, whatever the lot's version.
            string retStatus = wsProxy.StatusServico(Utils.getIntegracaoCabecalho("1.07").InnerXml, doc.InnerXml);

            if (MsgStatus != null && !string.IsNullOrEmpty(retStatus))
            {
                NFeEventArgs e = new NFeEventArgs();
                e.Document = new XmlDocument();
                e.Document.XmlResolver = null;
                e.Document.LoadXml(retStatus);
                MsgStatus(this, e);
            }
            else if (!string.IsNullOrEmpty(retStatus))
            {
                XmlDocument nDoc = new XmlDocument();
                nDoc.XmlResolver = null;
                nDoc.LoadXml(retStatus);

                return nDoc;
            }
            return null;
        }

        /// <summary>
        /// Submits the batch and returns the text of the first xMotivo in the reply, or an empty
        /// string when there is none.
        /// </summary>
        public string Enviar(eAmbiente tipo, string uf)
        {
            ISefazWS webProxy = SefazWs.GetWS(tipo, _versao, uf, _emissao);
            webProxy.Certificate = _certificate;

            try
            {
                // The same state drives both proxy selection and the indSinc value inside
                // getXmlDoc.
                string retStatus = webProxy.RecepcaoLote(Utils.getIntegracaoCabecalho(this.Versao).InnerXml, getXmlDoc(uf).InnerXml);
                // The send time is recorded only after the web service has returned a reply; a
                // thrown WebException leaves it unchanged.
                _data_ultimo_envio = System.DateTime.Now;
                ProcessaRecibo(retStatus, uf);
                // The pattern works on the raw reply text; since '.' does not match a newline, an
                // xMotivo whose text spans lines is not captured.
                Regex reRecibo = new Regex(@"<xMotivo>(.*)</xMotivo>");
                return reRecibo.Match(retStatus).Groups[1].ToString();
            }
            catch (System.Net.WebException e)
            {
                // Only network errors are wrapped in IntegrationException; parsing or format
                // errors from ProcessaRecibo propagate as they are.
                throw new IntegrationException(e);
            }
        }

        /// <summary>
        /// Resends the document loaded through the XmlDocument constructor, routed with the
        /// environment last read from a reply, and then processes the new receipt.
        /// </summary>
        public void Reenviar(string uf)
        {
            ISefazWS webProxy = SefazWs.GetWS(_ambiente, _versao, uf, _emissao);
            webProxy.Certificate = _certificate;

            try
            {

                string retStatus = webProxy.RecepcaoLote(Utils.getIntegracaoCabecalho().InnerXml, _document.InnerXml);
                _data_ultimo_envio = System.DateTime.Now;
                ProcessaRecibo(retStatus, uf);
            }
            catch (System.Net.WebException e)
            {
                throw new IntegrationException(e);
            }
        }

        /// <summary>
        /// Sends the stored receipt number and hands the reply to ProcessaProtocolo; it depends on
        /// Enviar or Reenviar having set a non-empty receipt first.
        /// </summary>
        public void ConsultarLote(eAmbiente tipo, string uf)
        {
            if (!string.IsNullOrEmpty(_numero_recibo))
            {
                XmlDocument doc = new XmlDocument();
                XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "utf-8", null);
                XmlElement root = doc.CreateElement("consReciNFe");

                doc.AppendChild(dec);
                doc.AppendChild(root);

                root.SetAttribute("xmlns", "http://www.portalfiscal.inf.br/nfe");
                root.SetAttribute("versao", _versao);
                Utils.insertXmlElement(doc, root, "tpAmb", ((int)tipo).ToString());
                Utils.insertXmlElement(doc, root, "nRec", _numero_recibo);

                ISefazWS wsProxy = SefazWs.GetWS(tipo, _versao, uf, _emissao);
                wsProxy.Certificate = _certificate;

                string retStatus = wsProxy.RetRecepcao(Utils.getIntegracaoCabecalho().InnerXml, doc.InnerXml);
                ProcessaProtocolo(retStatus, uf);
            }
        }

        /// <summary>
        /// Builds, signs and schema-validates a standalone cancellation request for one note;
        /// validation errors are thrown, so only a valid signed document is returned.
        /// </summary>
        public XmlDocument GetPedidoCancelamento(eAmbiente tipo, string uf, string cnpj, int serie, int numero, string motivo, string chave_nfe, string protocolo)
        {
            var versao = this._versao == "1.10" ? "1.07" : Versao;
            Random r = new Random();
            int numeroaleatorio;
            StringBuilder sId = new StringBuilder(46);

            if (_versao == "1.10")
            {
                // Next excludes its upper bound, so the value always has exactly nine digits, from
                // 100000000 to 999999998.
                numeroaleatorio = r.Next(100000000, 999999999);

                // The "0##" and "0########" formats zero-pad to three and nine digits, so series 1
                // becomes "001" and number 123 becomes "000000123".
                sId.AppendFormat("{0}{1:yyMM}{2}{3}{4:0##}{5:0########}{6:0########}",
                        uf.uf2codIBGE(),
                        System.DateTime.Today,
                        cnpj.limpaNaoNumerico(),
                        "55",
                        serie,
                        numero,
                        numeroaleatorio);
                // The check digit is computed over the Id without the "ID" prefix, and is then
                // appended after the prefix has been added.
                int DV = sId.ToString().calcDV();

                sId.Insert(0, "ID");
                sId.Append(DV);
            }
            else
            {
                // For any version other than "1.10" the Id is simply "ID" followed by the access
                // key passed in.
                sId.AppendFormat("ID{0}", chave_nfe);
            }

            XmlDocument doc = new XmlDocument();

            XmlElement root = doc.CreateElement("cancNFe");
            XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            XmlElement element = doc.CreateElement("infCanc");

            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            doc.AppendChild(root);

            root.AppendChild(element);
            root.SetAttribute("xmlns", "http://www.portalfiscal.inf.br/nfe");
            root.SetAttribute("versao", versao);

            element.SetAttribute("Id", sId.ToString());

            Utils.insertXmlElement(doc, element, "tpAmb", ((int)tipo).ToString());
            Utils.insertXmlElement(doc, element, "xServ", "CANCELAR");
            Utils.insertXmlElement(doc, element, "chNFe", chave_nfe);
            Utils.insertXmlElement(doc, element, "nProt", protocolo);
            Utils.insertXmlElement(doc, element, "xJust", motivo);

            AssinaturaDigital ad = new AssinaturaDigital();
            // Only the infCanc element is signed; the signed document comes back through
            // XMLDocAssinado.
            ad.Assinar(doc.InnerXml, "infCanc", _certificate);

            // Validation runs on the signed output, so the schemas must accept the signature
            // element as well.
            validaCancelamento(ad.XMLDocAssinado);

            return ad.XMLDocAssinado;
        }

        /// <summary>
        /// Sends a cancellation document that has already been signed. The route uses the UF
        /// property, so it follows the first note's emitter state, or "SCAN" for an empty batch.
        /// </summary>
        public string EnviarPedidoCancelamento(XmlDocument doc, eAmbiente tipo)
        {
            var versao = this._versao == "1.10" ? "1.07" : Versao;
            ISefazWS wsProxy = SefazWs.GetWS(tipo, _versao, UF, _emissao);
            wsProxy.Certificate = _certificate;

            return wsProxy.RetRecepcaoEvento(Utils.getIntegracaoCabecalho(versao).InnerXml, doc.InnerXml);
        }

        /// <summary>
        /// Builds a cancellation event inside an envEvento wrapper, signs infEvento, validates the
        /// result and returns the signed document.
        /// </summary>
        public XmlDocument GetPedidoCancelamentoEvento(eAmbiente tipo, string uf, string cnpj, int serie, int numero, string motivo, string chave_nfe, string protocolo)
        {
            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = false;
            
            XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            XmlElement root = doc.CreateElement("envEvento");
            XmlElement idLote = doc.CreateElement("idLote");
            // The lot id is the current local time as yyyyMMddHHmmss, fourteen digits, so two
            // requests built within the same second share it.
            idLote.InnerText = System.DateTime.Now.ToString("yyyyMMddHHmmss");
            root.AppendChild(idLote);
            XmlAttribute attr;
            attr = doc.CreateAttribute("versao");
            attr.InnerText = "1.00";
            root.Attributes.Append(attr);

            root.SetAttribute("xmlns", "http://www.portalfiscal.inf.br/nfe");

            doc.AppendChild(dec);
            doc.AppendChild(root);

            getEvento(doc, root, tipo, uf, cnpj, motivo, chave_nfe, protocolo);

            AssinaturaDigitalEvento ad = new AssinaturaDigitalEvento();

            ad.Assinar(doc.InnerXml, "infEvento", _certificate);

            validaCancelamentoEvento(ad.XMLDocAssinado);

            return ad.XMLDocAssinado;
        }

        /// <summary>
        /// Appends one evento element to the given node and fills infEvento. The document is
        /// returned only for chaining; the change is already made in place.
        /// </summary>
        private XmlDocument getEvento(XmlDocument doc, XmlNode node, eAmbiente tipo, string uf, string cnpj, string motivo, string chave_nfe, string protocolo)
        {
            XmlElement element = doc.CreateElement("evento");
            XmlAttribute attr;
            attr = doc.CreateAttribute("versao");
            element.Attributes.Append(attr);
            attr.InnerText = "1.00";
            element.SetAttribute("xmlns", "http://www.portalfiscal.inf.br/nfe");

            node.AppendChild(element);
            XmlElement infEvento = doc.CreateElement("infEvento");
            // The Id joins the event type also written to tpEvento, the access key and "01";
            // nSeqEvento below is fixed to 1, so only one event of this type is built per note.
            infEvento.SetAttribute("Id", "ID110111" + chave_nfe + "01");
            element.AppendChild(infEvento);
            Utils.insertXmlElement(doc, infEvento, "cOrgao", uf.uf2codIBGE());
            Utils.insertXmlElement(doc, infEvento, "tpAmb", ((int)tipo).ToString());
            // Dots, slashes and hyphens are removed, so a punctuated CNPJ is sent as digits only;
            // other characters are kept.
            Utils.insertXmlElement(doc, infEvento, "CNPJ", cnpj.Replace(".", "").Replace("/", "").Replace("-", ""));
            Utils.insertXmlElement(doc, infEvento, "chNFe", chave_nfe);
            // The "zzz" specifier adds the local UTC offset, such as "-03:00", after the seconds.
            Utils.insertXmlElement(doc, infEvento, "dhEvento", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz"));
            Utils.insertXmlElement(doc, infEvento, "tpEvento", "110111");
            Utils.insertXmlElement(doc, infEvento, "nSeqEvento", "1");
            Utils.insertXmlElement(doc, infEvento, "verEvento", "1.00");

            GetPedidoCancelamentoEventoMotivo(doc, infEvento, motivo, protocolo);

            return doc;
        }

        /// <summary>
        /// Adds detEvento with a fixed description, the authorization protocol and the
        /// justification, in that order, as the last child of infEvento.
        /// </summary>
        private void GetPedidoCancelamentoEventoMotivo(XmlDocument doc, XmlNode node, string motivo, string protocolo)
        {
            XmlElement detEvento = doc.CreateElement("detEvento");
            XmlAttribute attr;
            attr = doc.CreateAttribute("versao");
            attr.InnerText = "1.00";
            detEvento.Attributes.Append(attr);

            Utils.appendChild(doc, node, detEvento);
            Utils.insertXmlElement(doc, detEvento, "descEvento", "Cancelamento");
            Utils.insertXmlElement(doc, detEvento, "nProt", protocolo);
            Utils.insertXmlElement(doc, detEvento, "xJust", motivo);

            node.AppendChild(detEvento);
        }
        
        /// <summary>
        /// Builds, signs, validates and saves a voiding request for the number range from numero to
        /// final, then sends it and returns the raw reply text.
        /// </summary>
        public string InutilizaNumeroNF(eAmbiente tipo, string uf, string cnpj, int serie, int numero, int final, string motivo, string path)
        {
            var versao = this._versao == "1.10" ? "1.07" : Versao;
            StringBuilder sId = new StringBuilder();

            // The branch tests the public Versao, which reads the same field as _versao.
            if (Versao == "1.10")
            {
                sId.AppendFormat("{0}{1}{2}{3:0##}{4:0########}{5:0########}",
                        uf.uf2codIBGE(),
                        cnpj.limpaNaoNumerico(),
                        "55",
                        serie,
                        numero,
                        final);
            } 
            else
            {
                // Index 6 is today's date, so the year goes right after the state code. For
                // example, a series of 1 and numbers 10 to 20 end the Id in
                // "001000000010000000020".
                sId.AppendFormat("{0}{6:yy}{1}{2}{3:0##}{4:0########}{5:0########}",
                        uf.uf2codIBGE(),
                        cnpj.limpaNaoNumerico(),
                        "55",
                        serie,
                        numero,
                        final,
                        System.DateTime.Today);
            }

            sId.Insert(0, "ID");

            XmlDocument doc = new XmlDocument();

            XmlElement root = doc.CreateElement("inutNFe");
            XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            XmlElement element = doc.CreateElement("infInut");

            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            doc.AppendChild(root);

            root.AppendChild(element);
            root.SetAttribute("xmlns", "http://www.portalfiscal.inf.br/nfe");
            root.SetAttribute("versao", versao);

            element.SetAttribute("Id", sId.ToString());

            Utils.insertXmlElement(doc, element, "tpAmb", ((int)tipo).ToString());
            Utils.insertXmlElement(doc, element, "xServ", "INUTILIZAR");
            Utils.insertXmlElement(doc, element, "cUF", uf.uf2codIBGE());
            // The year comes from today's date, the same one used in the Id for versions other
            // than 1.10.
            Utils.insertXmlElement(doc, element, "ano", System.DateTime.Today.ToString("yy"));
            Utils.insertXmlElement(doc, element, "CNPJ", cnpj.limpaNaoNumerico());
            Utils.insertXmlElement(doc, element, "mod", "55");
            Utils.insertXmlElement(doc, element, "serie", serie.ToString());
            Utils.insertXmlElement(doc, element, "nNFIni", numero.ToString());
            Utils.insertXmlElement(doc, element, "nNFFin", final.ToString());
            Utils.insertXmlElement(doc, element, "xJust", motivo);

            AssinaturaDigital ad = new AssinaturaDigital();
            ad.Assinar(doc.InnerXml, "infInut", _certificate);

            validaInutilizacao(ad.XMLDocAssinado);

            // The signed request is written before sending, for example to
            // "<path>\ENVIO_INUT_10a20_serie1.xml" for numbers 10 to 20 in series 1; a failing
            // save stops the send.
            Utils.SaveXmlDocument(ad.XMLDocAssinado, string.Format(@"{0}\ENVIO_INUT_{1}a{2}_serie{3}.xml", path, numero, final, serie));

            ISefazWS wsProxy = SefazWs.GetWS(tipo, _versao, uf, _emissao);
            wsProxy.Certificate = _certificate;

            return wsProxy.Inutilizacao(Utils.getIntegracaoCabecalho(versao).InnerXml, ad.XMLDocAssinado.InnerXml);
        }

        /// <summary>
        /// Static form of the receipt query: it needs no batch state and returns the raw reply
        /// without updating any status or protocol.
        /// </summary>
        public static string ConsultarLote(X509Certificate2 certificate, eAmbiente tipo, string uf, string numero_recibo, eFormaEmissao emissao, string versao)
        {
            XmlDocument doc = new XmlDocument();
            XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            XmlElement root = doc.CreateElement("consReciNFe");

            doc.AppendChild(dec);
            doc.AppendChild(root);

            root.SetAttribute("xmlns", "http://www.portalfiscal.inf.br/nfe");
            root.SetAttribute("versao", versao);
            Utils.insertXmlElement(doc, root, "tpAmb", ((int)tipo).ToString());
            Utils.insertXmlElement(doc, root, "nRec", numero_recibo);

            ISefazWS wsProxy = SefazWs.GetWS(tipo, versao, uf, emissao);
            wsProxy.Certificate = certificate;

            return wsProxy.RetRecepcao(Utils.getIntegracaoCabecalho().InnerXml, doc.InnerXml);
        }

        /// <summary>
        /// Queries the situation of one note by access key and returns the raw reply; version
        /// "1.10" is sent in the request as "1.07".
        /// </summary>
        public static string ConsultarNFe(string chave, eAmbiente tipo, string versao, string uf, X509Certificate2 cert, eFormaEmissao emissao)
        {
            XmlDocument doc = new XmlDocument();
            XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            XmlElement root = doc.CreateElement("consSitNFe");

            doc.AppendChild(dec);
            doc.AppendChild(root);

            root.SetAttribute("xmlns", "http://www.portalfiscal.inf.br/nfe");
            root.SetAttribute("versao", versao == "1.10" ? "1.07" : versao);

            Utils.insertXmlElement(doc, root, "tpAmb", ((int)tipo).ToString());
            Utils.insertXmlElement(doc, root, "xServ", "CONSULTAR");
            Utils.insertXmlElement(doc, root, "chNFe", chave);

            ISefazWS wsProxy = SefazWs.GetWS(tipo, versao, uf, emissao);
            wsProxy.Certificate = cert;

            return wsProxy.Consulta(Utils.getIntegracaoCabecalho(versao).InnerXml, doc.InnerXml);
        }

        /// <summary>
        /// Builds a distribution query asking for documents after the NSU given in valTag, for the
        /// requester in _cnpj and the authoring state in _ufind.
        /// </summary>
        public XmlDocument GetNFeConsultaDest(eAmbiente tipoAmbinete, string valTag)
        {
            XmlDocument doc = new XmlDocument
                {
                    PreserveWhitespace = false
                };
            var dec = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            var root = doc.CreateElement("distDFeInt");
            var attr = doc.CreateAttribute("versao");
            attr.InnerText = "1.00";
            root.SetAttribute("xmlns", "http://www.portalfiscal.inf.br/nfe");
            root.Attributes.Append(attr);
            doc.AppendChild(dec);
            doc.AppendChild(root);

            Utils.insertXmlElement(doc, root, "tpAmb", ((int)tipoAmbinete).ToString());
            Utils.insertXmlElement(doc, root, "cUFAutor", this._ufind.uf2codIBGE());
            // The length is measured before punctuation is removed: a value longer than 14
            // characters, such as an 18-character punctuated CNPJ, gets the CNPJ tag, while 14 or
            // fewer characters gets CPF.
            Utils.insertXmlElement(doc, root, _cnpj.Length > 14 ? "CNPJ" : "CPF", _cnpj.Replace(".", "").Replace("/", "").Replace("-", ""));

            var distNSU = doc.CreateElement("distNSU");
            root.AppendChild(distNSU);
            Utils.insertXmlElement(doc, distNSU, "ultNSU", valTag);

            return doc;
        }

        /// <summary>
        /// The proxy is always chosen with version "3.10" and _ufind, whatever the lot's version;
        /// the raw reply text is returned.
        /// </summary>
        public string EnviarNFeConsultaDest(XmlDocument doc, eAmbiente tipo)
        {
            ISefazWS ws = SefazWs.GetWS(tipo, "3.10", _ufind, _emissao);
            ws.Certificate = _certificate;

            return ws.NfeConsultaDest(doc.InnerXml);
        }

        /// <summary>
        /// Parses a distribution reply, stores its header row and then its note and event rows, and
        /// returns the NSU to resume from, or an empty string when nothing more is pending.
        /// </summary>
        public string SalvarNFeConsultaDest(string doc)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(doc);
            var _resEventoNfeDest = new NF_e_lib.NFeDest.NfeDest();
            _resEventoNfeDest = ConsultaNfeDestSerealizar(xmlDoc);

            NF_e_lib.NFeDestinadaTableAdapters.taNfeConsultaDest ta_NfeConsultaDest = new NF_e_lib.NFeDestinadaTableAdapters.taNfeConsultaDest();
            int idConsulta = 0;

            // The new header id links every detail and event row; each int.Parse and
            // DateTime.Parse here throws if the reply lacks that field.
            idConsulta = (int)ta_NfeConsultaDest.up_insNfeConsultaDest(this._cnpj, int.Parse(_resEventoNfeDest.CodigoStatus), _resEventoNfeDest.DescricaoStatus, DateTime.Parse(_resEventoNfeDest.DataResposta), _resEventoNfeDest.UltimoNSU, _resEventoNfeDest.MaxNSU);

            NF_e_lib.NFeDestinadaTableAdapters.taNfeConsultaDestDetalhes ta_NfeConsultaDest_Detalhes = new NF_e_lib.NFeDestinadaTableAdapters.taNfeConsultaDestDetalhes();
            foreach(var d in _resEventoNfeDest.NfeDestDetalhes)
            {
                // The dot in the total is replaced by a comma before decimal.Parse, so "1234.56"
                // becomes "1234,56"; this parses as intended only under a culture that uses a
                // comma as decimal separator.
                ta_NfeConsultaDest_Detalhes.Insert(idConsulta, d.NSU, d.ChaveNFe, d.CNPJ, d.Nome, d.Ie, DateTime.Parse(d.DataEmissao), int.Parse(d.TipoOperacaoNF), decimal.Parse(d.ValorTotalNF.Replace(".",",")), d.DigestNF, DateTime.Parse(d.DataAutorizacao), d.NumeroProtocolo, int.Parse(d.SituacaoNF));
            }

            NF_e_lib.NFeDestinadaTableAdapters.taNfeConsultaDestDetalhesEventos ta_NfeConsultaDestDetalhesEventos = new NF_e_lib.NFeDestinadaTableAdapters.taNfeConsultaDestDetalhesEventos();
            foreach (var e in _resEventoNfeDest.NfeDestDetalhesEventos)
            {
                ta_NfeConsultaDestDetalhesEventos.Insert(idConsulta, e.NSU, int.Parse(e.CodigoOrgao), e.CNPJ, e.ChaveNFe, DateTime.Parse(e.DataEvento), int.Parse(e.CodigoEvento), int.Parse(e.SequencialEvento), e.DescricaoEvento, DateTime.Parse(e.DataAutorizacao), e.NumeroProtocolo);
            }

            // When ultNSU equals maxNSU, the empty return tells the caller to stop; otherwise the
            // returned ultNSU can be passed back to GetNFeConsultaDest as the next valTag.
            if (_resEventoNfeDest.UltimoNSU == _resEventoNfeDest.MaxNSU)
            {
               return  String.Empty;
            }

            return _resEventoNfeDest.UltimoNSU;
        }

        /// <summary>
        /// Builds a download request for one note by access key and requester CNPJ, with
        /// punctuation stripped; the document is not signed.
        /// </summary>
        public XmlDocument GetNfeDownloadNF(eAmbiente tipo, string cnpj, string chNFe)
        {
            XmlDocument doc = new XmlDocument
                {
                    PreserveWhitespace = false
                };
            var dec = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            var root = doc.CreateElement("downloadNFe");
            var attr = doc.CreateAttribute("versao");
            attr.InnerText = "1.00";
            root.Attributes.Append(attr);
            root.SetAttribute("xmlns", "http://www.portalfiscal.inf.br/nfe");
            doc.AppendChild(dec);
            doc.AppendChild(root);

            Utils.insertXmlElement(doc, root, "tpAmb", ((int)tipo).ToString());
            Utils.insertXmlElement(doc, root, "xServ", "DOWNLOAD NFE");
            Utils.insertXmlElement(doc, root, "CNPJ", cnpj.Replace(".", "").Replace("/", "").Replace("-", ""));
            Utils.insertXmlElement(doc, root, "chNFe", chNFe);

            return doc;
        }

        /// <summary>
        /// Sends the download request, routed by _ufind with version "3.10", and parses the reply
        /// text before extracting the part to return.
        /// </summary>
        public string EnviarNfeDownloadNF(XmlDocument doc, eAmbiente tipo)
        {
            ISefazWS ws = SefazWs.GetWS(tipo, "3.10", this._ufind, _emissao);
            ws.Certificate = this._certificate;
            XmlDocument oRetDownload = new XmlDocument();
            oRetDownload.XmlResolver = null;
            oRetDownload.LoadXml(ws.NfeDownloadNF(doc.InnerXml));

            XmlNamespaceManager manager = new XmlNamespaceManager(oRetDownload.NameTable);
            manager.AddNamespace("nfe", "http://www.portalfiscal.inf.br/nfe");

            XmlDocument nfe_downloadNF = new XmlDocument();
            // Only the retNFe element is returned, as XML text. When the reply has no such
            // element, the whole reply is returned so its status and reason can be read.
            XmlNode node = oRetDownload.SelectSingleNode("/nfe:retDownloadNFe/nfe:retNFe", manager);
            return node != null ? node.OuterXml : oRetDownload.DocumentElement.OuterXml;
        }

        /// <summary>
        /// Sends a signed manifest event; the proxy and header use version "3.10" and _ufind, and
        /// the parsed reply is returned.
        /// </summary>
        public XmlDocument SetManifestoNFe(XmlDocument doc, eAmbiente tipo)
        {
            var versao = this._versao == "1.10" ? "1.07" : Versao;
            versao = "3.10";
            ISefazWS wsProxy = SefazWs.GetWS(tipo, versao, UFind, _emissao);
            wsProxy.Certificate = _certificate;

            var retStatus = wsProxy.RetRecepcaoEventoManifesto(Utils.getIntegracaoCabecalho(versao).InnerXml, doc.InnerXml);

            var nDoc = new XmlDocument();
            nDoc.XmlResolver = null;
            nDoc.LoadXml(retStatus);
            return nDoc;
        }

        /// <summary>
        /// Builds the recipient manifest event for one note and signs its infEvento. The idLote
        /// element is removed from the unsigned document only after signing.
        /// </summary>
        public XmlDocument GetManifestoNFe(eAmbiente tipo, string cnpj, string motivo, string chave_nfe, string tipoEvento)
        {
            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = false;

            XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            XmlElement root = doc.CreateElement("envEvento");
            XmlElement idLote = doc.CreateElement("idLote");
            idLote.InnerText = System.DateTime.Now.ToString("yyyyMMddHHmmss");
            root.AppendChild(idLote);
            XmlAttribute attr;
            attr = doc.CreateAttribute("versao");
            attr.InnerText = "1.00";
            root.Attributes.Append(attr);

            root.SetAttribute("xmlns", "http://www.portalfiscal.inf.br/nfe");

            doc.AppendChild(dec);
            doc.AppendChild(root);

            getEventoManifesto(doc, root, tipo, cnpj, motivo, chave_nfe, tipoEvento);

            AssinaturaDigitalEvento ad = new AssinaturaDigitalEvento();

            ad.Assinar(doc.InnerXml, "infEvento", _certificate);

            root.RemoveChild(idLote);
            return ad.XMLDocAssinado;
        }

        /// <summary>
        /// Fills one manifest event. The authoring body code is fixed to "91", and the event type
        /// given by the caller goes both into the Id and into tpEvento.
        /// </summary>
        private XmlDocument getEventoManifesto(XmlDocument doc, XmlNode node, eAmbiente tipo, string cnpj, string motivo, string chave_nfe, string tipoEvento)
        {
            XmlElement element = doc.CreateElement("evento");
            XmlAttribute attr;
            attr = doc.CreateAttribute("versao");
            element.Attributes.Append(attr);
            attr.InnerText = "1.00";
            element.SetAttribute("xmlns", "http://www.portalfiscal.inf.br/nfe");

            node.AppendChild(element);
            XmlElement infEvento = doc.CreateElement("infEvento");
            infEvento.SetAttribute("Id", "ID" + tipoEvento + chave_nfe + "01");
            element.AppendChild(infEvento);
            Utils.insertXmlElement(doc, infEvento, "cOrgao", "91");
            Utils.insertXmlElement(doc, infEvento, "tpAmb", ((int)tipo).ToString());
            // The same length rule as in the distribution query picks between CNPJ and CPF before
            // punctuation is removed.
            Utils.insertXmlElement(doc, infEvento, cnpj.Length > 14 ? "CNPJ" : "CPF", cnpj.Replace(".", "").Replace("/", "").Replace("-", ""));
            Utils.insertXmlElement(doc, infEvento, "chNFe", chave_nfe);
            Utils.insertXmlElement(doc, infEvento, "dhEvento", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz"));
            Utils.insertXmlElement(doc, infEvento, "tpEvento", tipoEvento);
            Utils.insertXmlElement(doc, infEvento, "nSeqEvento", "1");
            Utils.insertXmlElement(doc, infEvento, "verEvento", "1.00");

            GetManifestoEventoMotivo(doc, infEvento, motivo, tipoEvento);

            return doc;
        }

        private void GetManifestoEventoMotivo(XmlDocument doc, XmlNode node, string motivo, string tipoEvento)
        {
            XmlElement detEvento = doc.CreateElement("detEvento");
            XmlAttribute attr;
            attr = doc.CreateAttribute("versao");
            attr.InnerText = "1.00";
            detEvento.Attributes.Append(attr);

            Utils.appendChild(doc, node, detEvento);

            // Each known event code gets its description; only "210240" also carries the
            // justification. An unknown code leaves detEvento without a description.
            switch (tipoEvento)
            {
                case "210210":
                    Utils.insertXmlElement(doc, detEvento, "descEvento", "Ciencia da Operacao");
                    break;
                case "210200":
                    Utils.insertXmlElement(doc, detEvento, "descEvento", "Confirmacao da Operacao");
                    break;
                case "210220":
                    Utils.insertXmlElement(doc, detEvento, "descEvento", "Desconhecimento da Operacao");
                    break;
                case "210240":
                    Utils.insertXmlElement(doc, detEvento, "descEvento", "Operacao nao Realizada");
                    Utils.insertXmlElement(doc, detEvento, "xJust", motivo);
                    break;
            }

            node.AppendChild(detEvento);
        }

        /// <summary>
        /// Validates a signed cancellation against the 1.07 and 1.10 schema set, or the 2.00 set
        /// when the lot version is exactly "2.00"; the first validation event throws.
        /// </summary>
        private void validaCancelamento(XmlDocument doc)
        {
            XmlReader r = XmlReader.Create(NF_e_lib.Properties.Resources.cancNFe_v1_07.ToStream());
            XmlReader l = XmlReader.Create(NF_e_lib.Properties.Resources.leiauteCancNFe_v1_07.ToStream());
            XmlReader f = XmlReader.Create(NF_e_lib.Properties.Resources.leiauteNFe_v1_10.ToStream());
            XmlReader t = XmlReader.Create(NF_e_lib.Properties.Resources.tiposBasico_v1_02.ToStream());
            XmlReader x = XmlReader.Create(NF_e_lib.Properties.Resources.xmldsig_core_schema_v1_01.ToStream());


            if (this._versao == "2.00")
            {
                r = XmlReader.Create(NF_e_lib.Properties.Resources.cancNFe_v2_00.ToStream());
                l = XmlReader.Create(NF_e_lib.Properties.Resources.leiauteCancNFe_v2_00.ToStream());
                f = XmlReader.Create(NF_e_lib.Properties.Resources.leiauteNFe_v2_00.ToStream());
                t = XmlReader.Create(NF_e_lib.Properties.Resources.tiposBasico_v1_03.ToStream());
                x = XmlReader.Create(NF_e_lib.Properties.Resources.xmldsig_core_schema_v1_01.ToStream());
            }

            // All NF-e schemas share one target namespace, and the signature schema is added under
            // its own namespace so the Signature element validates.
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ValidationType = ValidationType.Schema;
            settings.Schemas.Add("http://www.portalfiscal.inf.br/nfe",t);
            settings.Schemas.Add("http://www.portalfiscal.inf.br/nfe", f);
            settings.Schemas.Add("http://www.w3.org/2000/09/xmldsig#", x);
            settings.Schemas.Add("http://www.portalfiscal.inf.br/nfe",l);
            settings.Schemas.Add("http://www.portalfiscal.inf.br/nfe",r);
            settings.ValidationEventHandler += new ValidationEventHandler(val_ValidationEventHandler);

            // Reading to the end is what runs the validation, so the loop body stays empty.
            XmlReader xReader = XmlReader.Create(doc.InnerXml.ToStream(), settings);
            while (xReader.Read()) { }
        }

        /// <summary>
        /// Validates a signed cancellation event. The 2.00 and 3.10 branches swap in event schemas,
        /// and for 3.10 the fifth reader is dropped and not added to the set.
        /// </summary>
        public void validaCancelamentoEvento(XmlDocument doc)
        {
            XmlReader r = XmlReader.Create(NF_e_lib.Properties.Resources.cancNFe_v1_07.ToStream());
            XmlReader l = XmlReader.Create(NF_e_lib.Properties.Resources.leiauteCancNFe_v1_07.ToStream());
            XmlReader f = XmlReader.Create(NF_e_lib.Properties.Resources.leiauteNFe_v1_10.ToStream());
            XmlReader x = XmlReader.Create(NF_e_lib.Properties.Resources.xmldsig_core_schema_v1_01.ToStream());
            XmlReader t = XmlReader.Create(NF_e_lib.Properties.Resources.tiposBasico_v1_02.ToStream());

            if (this._versao == "2.00")
            {
                r = XmlReader.Create(NF_e_lib.Properties.Resources.envEventoCancNFe_v1_00.ToStream());
                l = XmlReader.Create(NF_e_lib.Properties.Resources.leiauteEventoCancNFe_v1_00.ToStream());
                f = XmlReader.Create(NF_e_lib.Properties.Resources.leiauteNFe_v2_00.ToStream());
                t = XmlReader.Create(NF_e_lib.Properties.Resources.tiposBasico_v1_03.ToStream());
                x = XmlReader.Create(NF_e_lib.Properties.Resources.xmldsig_core_schema_v1_01.ToStream());
            }

            if (this._versao == "3.10")
            {

                f = XmlReader.Create(NF_e_lib.Properties.Resources.leiauteEventoCancNFe_v1_00.ToStream());
                t = XmlReader.Create(NF_e_lib.Properties.Resources.tiposBasico_v1_03.ToStream());
                x = XmlReader.Create(NF_e_lib.Properties.Resources.xmldsig_core_schema_v1_01.ToStream());
                l = XmlReader.Create(NF_e_lib.Properties.Resources.envEventoCancNFe_v1_00.ToStream());
                r = null;
            }

            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ValidationType = ValidationType.Schema;
            settings.Schemas.Add("http://www.portalfiscal.inf.br/nfe", t);
            settings.Schemas.Add("http://www.portalfiscal.inf.br/nfe", f);
            settings.Schemas.Add("http://www.w3.org/2000/09/xmldsig#", x);
            settings.Schemas.Add("http://www.portalfiscal.inf.br/nfe", l);
            if(r !=null) settings.Schemas.Add("http://www.portalfiscal.inf.br/nfe", r);
            settings.ValidationEventHandler += new ValidationEventHandler(val_ValidationEventHandler);

            XmlReader xReader = XmlReader.Create(doc.InnerXml.ToStream(), settings);
            while (xReader.Read()) { }
        }

        /// <summary>
        /// Validates a signed voiding request against the 1.07, 2.00 or 3.10 schema set chosen by
        /// the exact version string; any other version uses the 1.07 set.
        /// </summary>
        private void validaInutilizacao(XmlDocument doc)
        {
            XmlReader r = XmlReader.Create(NF_e_lib.Properties.Resources.inutNFe_v1_07.ToStream());
            XmlReader l = XmlReader.Create(NF_e_lib.Properties.Resources.leiauteInutNFe_v1_07.ToStream());
            XmlReader f = XmlReader.Create(NF_e_lib.Properties.Resources.tiposBasico_v1_02.ToStream());
            XmlReader x = XmlReader.Create(NF_e_lib.Properties.Resources.xmldsig_core_schema_v1_01.ToStream());

            if (this._versao == "2.00")
            {
                r = XmlReader.Create(NF_e_lib.Properties.Resources.inutNFe_v2_00.ToStream());
                l = XmlReader.Create(NF_e_lib.Properties.Resources.leiauteInutNFe_v2_00.ToStream());
                f = XmlReader.Create(NF_e_lib.Properties.Resources.tiposBasico_v1_03.ToStream());
                x = XmlReader.Create(NF_e_lib.Properties.Resources.xmldsig_core_schema_v1_01.ToStream());
            }

            if (this._versao == "3.10")
            {
                r = XmlReader.Create(NF_e_lib.Properties.Resources.inutNFe_v3_10.ToStream());
                l = XmlReader.Create(NF_e_lib.Properties.Resources.leiauteInutNFe_v3_10.ToStream());
                f = XmlReader.Create(NF_e_lib.Properties.Resources.tiposBasico_v3_10.ToStream());
                x = XmlReader.Create(NF_e_lib.Properties.Resources.xmldsig_core_schema_v1_01.ToStream());
            }

            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ValidationType = ValidationType.Schema;

            settings.Schemas.Add("http://www.portalfiscal.inf.br/nfe", f);
            settings.Schemas.Add("http://www.w3.org/2000/09/xmldsig#", x);
            settings.Schemas.Add("http://www.portalfiscal.inf.br/nfe", l);
            settings.Schemas.Add("http://www.portalfiscal.inf.br/nfe", r);
            settings.ValidationEventHandler += new ValidationEventHandler(val_ValidationEventHandler);

            XmlReader xReader = XmlReader.Create(doc.InnerXml.ToStream(), settings);
            while (xReader.Read()) { }
        }

        /// <summary>
        /// Any validation warning or error aborts with an exception carrying only the validator's
        /// message, so the calling request is neither returned nor sent.
        /// </summary>
        private void val_ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            throw new Exception(e.Message);
        }
        /// <summary>
        /// Turns a retDistDFeInt reply into a NfeDest object: status fields from the root, then one
        /// detail per resNFe and one event per resCCe found in the zipped documents.
        /// </summary>
        private NFeDest.NfeDest ConsultaNfeDestSerealizar(XmlDocument xml)
        {
            xml.PreserveWhitespace = false;

            XmlNamespaceManager manager = new XmlNamespaceManager(xml.NameTable);
            manager.AddNamespace("nfe", @"http://www.portalfiscal.inf.br/nfe");

            XmlNode eventoRoot = xml.DocumentElement.SelectSingleNode("/nfe:retDistDFeInt",manager);
            NFeDest.NfeDest _resDownload = new NFeDest.NfeDest
            {
                CodigoStatus = Utils.getElementText(eventoRoot, manager, "./nfe:cStat"),
                DescricaoStatus = Utils.getElementText(eventoRoot, manager, "./nfe:xMotivo"),
                DataResposta = Utils.getElementText(eventoRoot, manager, "./nfe:dhResp"),
                UltimoNSU = Utils.getElementText(eventoRoot, manager, "./nfe:ultNSU"),
                MaxNSU = Utils.getElementText(eventoRoot, manager, "./nfe:maxNSU")
            };

            // When the reply has no loteDistDFeInt, both lists are returned empty, so the caller
            // stores only the header row.
            XmlNode lote = eventoRoot.SelectSingleNode("./nfe:loteDistDFeInt", manager);

            _resDownload.NfeDestDetalhes = new List<NFeDest.NFeDestDetalhes>();
            _resDownload.NfeDestDetalhesEventos = new List<NFeDest.NFeDestDetalhesEventos>();
            if (lote != null)
            {   
                XmlNodeList zip = lote.SelectNodes("./nfe:docZip",manager);

                if (zip != null)
                {
                    foreach (XmlNode node in zip)
                    {
                        // Each docZip holds compressed content. resNFe and resCCe are looked for
                        // in the unzipped document, and the NSU is read from the docZip node.
                        var _unZipXml = Utils.getUnzipDoc(node.InnerXml);
                        XmlNode prot = _unZipXml.SelectSingleNode("./nfe:resNFe", manager);
                        XmlNode evtCCe = _unZipXml.SelectSingleNode("./nfe:resCCe", manager);

                        if (prot != null)
                        {
                            NFeDest.NFeDestDetalhes _resEventoNfeDest_NFeDetalhes = new NFeDest.NFeDestDetalhes
                            {
                                ChaveNFe = Utils.getElementText(prot, manager, "./nfe:chNFe"),
                                CNPJ = (Utils.getElementText(prot, manager, "./nfe:CNPJ").Equals(string.Empty) ? Utils
                             .getElementText(prot, manager, "./nfe:CPF") : Utils.getElementText(prot, manager, "./nfe:CNPJ")),
                                Nome = Utils.getElementText(prot, manager, "./nfe:xNome"),
                                Ie = Utils.getElementText(prot, manager, "./nfe:IE"),
                                DataEmissao = Utils.getElementText(prot, manager, "./nfe:dhEmi"),
                                TipoOperacaoNF = Utils.getElementText(prot, manager, "./nfe:tpNF"),
                                ValorTotalNF = Utils.getElementText(prot, manager, "./nfe:vNF"),
                                DigestNF = Utils.getElementText(prot, manager, "./nfe:digVal"),
                                DataAutorizacao = Utils.getElementText(prot, manager, "./nfe:dhRecbto"),
                                SituacaoNF = Utils.getElementText(prot, manager, "./nfe:cSitNFe"),
                                NumeroProtocolo = Utils.getElementText(prot, manager,"./nfe:nProt")
                            };

                            // The NSU attribute must be present on each docZip; its absence makes
                            // the InnerText access throw.
                            _resEventoNfeDest_NFeDetalhes.NSU = node.Attributes.GetNamedItem("NSU").InnerText;
                            _resDownload.NfeDestDetalhes.Add(_resEventoNfeDest_NFeDetalhes);
                        }

                        else if (evtCCe != null)
                        {
                            NFeDest.NFeDestDetalhesEventos _resEventoNfeDest_Eventos = new NFeDest.NFeDestDetalhesEventos
                            {
                                NSU = node.Attributes.GetNamedItem("NSU").InnerText,
                                CodigoOrgao = Utils.getElementText(evtCCe, manager, "./nfe:cOrgao"),
                                CNPJ = Utils.getElementText(evtCCe, manager, "./nfe:CNPJ").Equals(string.Empty) ? Utils
                             .getElementText(evtCCe, manager, "./nfe:CPF") : Utils.getElementText(evtCCe, manager, "./nfe:CNPJ"),
                                ChaveNFe = Utils.getElementText(evtCCe, manager, "./nfe:chNFe"),
                                DataEvento = Utils.getElementText(evtCCe, manager, "./nfe:dhEvento"),
                                CodigoEvento = Utils.getElementText(evtCCe, manager, "./nfe:tpEvento"),
                                SequencialEvento = Utils.getElementText(evtCCe, manager, "./nfe:nSeqEvento"),
                                DescricaoEvento = Utils.getElementText(evtCCe, manager, "./nfe:xEvento"),
                                DataAutorizacao = Utils.getElementText(evtCCe, manager, "./nfe:dhRecbto"),
                                NumeroProtocolo = Utils.getElementText(evtCCe, manager, "./nfe:nProt")
                            };

                            _resDownload.NfeDestDetalhesEventos.Add(_resEventoNfeDest_Eventos);
                        }
                    }

                }
            }
            return _resDownload;
        }

        /// <summary>
        /// Saves a received note in the notes table unless a row with the same access key already
        /// exists, so repeated calls do not create duplicates.
        /// </summary>
        public void SalvarNFeDestinada(XmlDocument xml)
        {
            var _serializer = new NFeSerializer(xml);

            InfoNFe infonfe = _serializer.NFe.InfoNfe;

            // The recipient's CPF is used only when the CNPJ is an empty string; a null CNPJ is
            // kept as the id.
            var idDestinatario = _serializer.NFe.InfoNfe.Destinatario.Cnpj == "" ? _serializer.NFe
                .InfoNfe.Destinatario.Cpf : _serializer.NFe.InfoNfe.Destinatario.Cnpj;
            
            var idEmitente = _serializer.NFe
                .InfoNfe.Emitente.Cnpj == "" ? _serializer.NFe.InfoNfe.Emitente.Cpf.formataDocumento() : _serializer.NFe.InfoNfe.Emitente.Cnpj.formataDocumento();

            NF_e_lib.NFeDestinadaTableAdapters.taNotasFiscais ta_NotasFiscais = new NF_e_lib.NFeDestinadaTableAdapters.taNotasFiscais();

            // The count query by access key decides whether to insert; a count above zero skips
            // the insert without updating anything.
            var quant = ta_NotasFiscais.ScalarQueryQnt(infonfe.Identificacao.Chave);
            if (quant.Value == 0)
            {
                ta_NotasFiscais.Insert(null, idDestinatario.formataDocumento(), infonfe.Identificacao.Chave, xml.InnerXml, xml.InnerText, infonfe.Protocolo.Autorizada, infonfe.Protocolo.Data_Autorizada, idEmitente.formataDocumento(), infonfe.Identificacao.Emissao, false, null, infonfe.Protocolo.Status_Protocolo.ToString(), infonfe.Protocolo.Motivo_Protocolo, infonfe.Identificacao.Numero, infonfe.Identificacao.Serie, infonfe.Emitente.Nome, infonfe.Destinatario.Nome, infonfe.Identificacao.NatOp, infonfe.Totais.ICMS.Total_Produtos_Servicos, infonfe.Totais.ICMS.Total_NF);
            }
    
        }
    }
}

/*
 * Turns an electronic invoice object model (NFe/InfoNFe) into NFe XML, signs and schema-validates
 * it, and reads such XML back into a new object model. The serializing constructors call
 * nfeSerialize. It walks InfoNFe through getInfoNFe and the get* helpers in a fixed order, each
 * appending child elements, and stores the result in Document, signed when a certificate is
 * present. The XmlDocument constructor goes the other way: setInfoNFe finds infNFe, and the set*
 * helpers fill a fresh NFe through XPath queries that all rely on the shared namespace manager
 * binding the nfe prefix. Both directions branch on the layout version string held in _versao
 * ("1.10", "2.00", "3.10"), which also picks the schema set in Validate. Static helpers compute
 * the access key and wrap a sent invoice, event requests and SEFAZ responses into distribution
 * documents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using NF_e_lib.Properties;
using NF_e_lib.ItemNF;
using NF_e_lib.ItemNF.Impostos;
using XmlBinder = NFS_e_Abrasf_Lib.XmlBinder;

namespace NF_e_lib.SEFAZ
{
    /// <summary>
    ///     Classe que cria o documento XML a partir dos objetos da NFe.
    /// </summary>
    public class NFeSerializer
    {
        /// <summary>
        /// Signing certificate. When it is null, nfeSerialize stores the unsigned document, and
        /// getICMSTotal writes vTotTrib whatever the version or amount.
        /// </summary>
        private X509Certificate2 _certificate;
        /// <summary>
        /// Holds either the output of nfeSerialize (the signed document from AssinaturaDigital, or
        /// the plain one) or the document handed to the parsing constructor. Validate() checks this
        /// instance.
        /// </summary>
        private XmlDocument _document;
        /// <summary>
        /// Starts true, but each constructor sets it: the serializing ones copy their argument and
        /// the parsing one forces false.
        /// </summary>
        private bool _geraCodigoBarra = true;
        /// <summary>
        /// Holds the schema messages of the current Validate call. Validate replaces it on each
        /// call and val_ValidationEventHandler appends to whichever builder is current.
        /// </summary>
        private StringBuilder logErros;
        /// <summary>
        ///     Mensagem do resultado da assinatura das NFe
        /// </summary>
        public string _msg;
        /// <summary>
        /// Invoice model. The serializing constructors receive it; setInfoNFe creates a new one
        /// while parsing.
        /// </summary>
        private NFe _nfe;
        /// <summary>
        /// Assigned only by the parsing constructor. Every set* method and XmlBinder call resolves
        /// the nfe prefix through it, so the deserializers cannot run on an instance built another
        /// way.
        /// </summary>
        private XmlNamespaceManager _nsmgr;
        /// <summary>
        /// Set to true by setInfoNFe when the parsed document carries a protocol whose status is at
        /// least 100, and to false when building that protocol throws.
        /// </summary>
        private bool _distribuicao;
        /// <summary>
        /// Layout version compared against the literals "1.10", "2.00" and "3.10" throughout. Any
        /// other value takes the default/else branches, which in Validate means the 3.10 schemas.
        /// </summary>
        private string _versao;
        /// <summary>
        /// Copied from the four- and five-argument constructors; the three-argument one passes
        /// false.
        /// </summary>
        private bool _enviaRG;

        public bool EnviaRG
        {
            // Read-only; it can only be chosen through the constructor.
            get { return _enviaRG; }
        }

        public bool GeraCodigoBarra
        {
            // nfeSerialize runs inside the constructor, so setting this afterwards does not
            // rebuild Document or regenerate a barcode.
            get { return _geraCodigoBarra; }
            set { _geraCodigoBarra = value; }
        }

        public bool Distribuicao
        {
            // Also set by setInfoNFe when a parsed document holds an accepted protocol, so after
            // parsing it tells whether the XML was already authorized.
            get { return _distribuicao; }
            set { _distribuicao = value; }
        }

        /// <summary>
        ///     Objeto contendo a nota fiscal eletrônica.
        /// </summary>
        public NFe NFe
        {
            // Replacing the model does not rebuild Document; serialization only happens in the
            // constructor.
            get { return _nfe; }
            set { _nfe = value; }
        }

        /// <summary>
        ///     Documento xml da nfe.
        /// </summary>
        public XmlDocument Document
        {
            // Replacing the document does not re-parse it into NFe; Validate() will check the new
            // one.
            get { return _document; }
            set { _document = value; }
        }

        /// <summary>
        ///     Contrutor para geracção de NFe
        /// </summary>
        /// <param name="nfe">Informações da NFe</param>
        /// <param name="cert">Certificado a ser usado para assinar as NFe</param>
        public NFeSerializer(NFe nfe, X509Certificate2 cert, bool geraCodigoBarra) : this(nfe, cert, geraCodigoBarra, false)
        {
        }

        /// <summary>
        /// Fixes the layout version at "1.10" for callers that do not pass one.
        /// </summary>
        public NFeSerializer(NFe nfe, X509Certificate2 cert, bool geraCodigoBarra, bool enviaRg) : this(nfe, cert, geraCodigoBarra, enviaRg, "1.10")
        {
        }

        /// <summary>
        /// Serializes at once, so the model and certificate must be complete before construction.
        /// Afterwards Document holds the result and, when a certificate was given, _msg holds the
        /// signer's message.
        /// </summary>
        public NFeSerializer(NFe nfe, X509Certificate2 cert, bool geraCodigoBarra, bool enviaRg, string versao)
        {
            _nfe = nfe;
            _certificate = cert;
            _geraCodigoBarra = geraCodigoBarra;
            _enviaRG = enviaRg;
            _versao = versao;
            // Must come after the field assignments, because nfeSerialize reads _versao,
            // _certificate and _geraCodigoBarra.
            nfeSerialize();
        }

        /// <summary>
        /// Construtor para efetuar o parser de um XML de nfe carregado
        /// </summary>
        /// <param name="nfe"></param>
        public NFeSerializer(XmlDocument nfe)
        {
            // The document is expected to be loaded already. Every XPath below uses the nfe
            // prefix, so the manager must be built on this document's NameTable.
            nfe.PreserveWhitespace = false;
            _nsmgr = new XmlNamespaceManager(nfe.NameTable);
            // Every query in the set* methods and in XmlBinder uses this prefix, including the
            // ones for files whose nfeProc root has no namespace.
            _nsmgr.AddNamespace("nfe", NFe.NFeNamespace);
            // A parsed invoice already has its key, so no barcode is produced when the key is
            // revisited.
            _geraCodigoBarra = false;
            _document = nfe;
            // Throws if none of the known infNFe locations exists. Otherwise it replaces _nfe and
            // _versao with what the document holds.
            setInfoNFe();
        }
        

        /// <summary>
        /// Builds an instance with only the version set: _nfe, _document and _certificate stay
        /// null. Validate() therefore returns empty text, and Validate(XmlDocument, string) is the
        /// instance member that works with it.
        /// </summary>
        public NFeSerializer(string versao)
        {
            _versao = versao;
        }

        /// <summary>
        /// Calcula a chave da nota fiscal eletrônica
        /// </summary>
        /// <param name="nfe">Objeto contendo as infromações da nota fiscal eletrônica</param>
        /// <returns>Retorna a chave da nota fiscal eletrônica</returns>
        public static string calcChaveNfe(InfoNFe nfe, string versao, bool geraCodigoBarra)
        {
            // When a key is already present it is returned unchanged. Digito_Verificador and the
            // barcode are then left as they are, and getIdentificacao writes the stored digit as
            // cDV.
            if (String.IsNullOrEmpty(nfe.Identificacao.Chave))
            {
                // When either part is missing, the method falls through to return an empty key and
                // nothing on the model changes.
                if (nfe.Identificacao != null && nfe.Emitente != null)
                {
                    // Each part is fixed-width so that positions in the key are stable: UF code,
                    // emission year and month as yyMM, CNPJ, model padded to 2, series to 3,
                    // number to 9, and the numeric code to 9 digits in 1.10 or 8 digits later.
                    // tpEmis is the integer value of the emission-form enum.
                    string cUF = Extensions.uf2codIBGE(nfe.Identificacao.Uf), //Código do Estado
                           AAMM = nfe.Identificacao.Emissao.ToString("yyMM"), //ANO e Mês de emissão da NF-e
                           CNPJ = nfe.Emitente.Cnpj, //CNPJ do Emitente
                           mod = Extensions.int2str(nfe.Identificacao.Modelo,2), //Modelo do Documento Fiscal
                           serie = Extensions.int2str(nfe.Identificacao.Serie, 3), //Série do Documento Fiscal
                           nNF = Extensions.int2str(nfe.Identificacao.Numero, 9), //Número do Documento Fiscal
                           tpEmis = ((int)nfe.Identificacao.Forma_emissao).ToString(), //Forma de Emissao da NF-e
                           cNF = versao == "1.10" ? Extensions.int2str(nfe.Identificacao.Codigo, 9) : Extensions.int2str(nfe.Identificacao.Codigo, 8); //Código Numérico que compõe a Chave de Acesso

                    StringBuilder chave = new StringBuilder();
                    // With a two-digit UF code and a fourteen-character CNPJ, the 1.10 prefix is
                    // 2+4+14+2+3+9+9 = 43 characters, and cNF occupies positions 34 to 42.
                    // setIdentificacao relies on exactly these positions when it reads the code
                    // and digit back.
                    if (versao == "1.10")
                    {
                        chave.AppendFormat("{0}{1}{2}{3}{4}{5}{6}",
                                       cUF, AAMM, CNPJ, mod, serie, nNF, cNF);
                    }
                    else
                    {
                        // From 2.00 on, the one-digit tpEmis sits at position 34 and the code
                        // shrinks to 8 digits at 35 to 42. This keeps the prefix at
                        // 2+4+14+2+3+9+1+8 = 43 characters.
                        chave.AppendFormat("{0}{1}{2}{3}{4}{5}{6}{7}",
                                   cUF, AAMM, CNPJ, mod, serie, nNF, tpEmis, cNF);
                    }

                    // The check digit comes from Utils.calcDV over the 43-character prefix.
                    // Append(int) writes it as decimal text, so a single-digit result gives a
                    // 44-character key whose last character, position 43, is the digit.
                    int DV = Utils.calcDV(chave.ToString());
                    chave.Append(DV);

                    // Stored so that cDV in ide, written later by getIdentificacao, matches the
                    // last character of the key.
                    nfe.Identificacao.Digito_Verificador = DV;

                    // Caching the key makes later calls return at the first check without
                    // recomputing.
                    nfe.Identificacao.Chave = chave.ToString();
                    // Only when the key has just been built; the barcode is generated from the
                    // Identificacao that now holds Chave.
                    if (geraCodigoBarra)
                        nfe.Identificacao.geraCodigoBarra();

                    return chave.ToString();
                }
                // getInfoNFe still prefixes this with "NFe", giving an Id of just "NFe" when
                // Identificacao or Emitente is missing.
                return "";
            }
            else
            {
                return nfe.Identificacao.Chave;
            }
           
        }

        /// <summary>
        /// Convenience overload that always asks for the barcode.
        /// </summary>
        public static string calcChaveNfe(InfoNFe nfe, string versao)
        {
            return calcChaveNfe(nfe, versao, true);
        }

        /// <summary>
        /// Recupera o protocolo de resposta da SEFAZ para a nota fiscal eletrônica
        /// </summary>
        /// <param name="chave">Chave da nota fiscal eletŕonica</param>
        /// <param name="proto">Documento Xml com o protocolo de resposta</param>
        /// <returns></returns>
        public static Protocolo GetProtocolo(string chave, XmlDocument proto)
        {
            // Local manager for the response document; it is unrelated to the instance field of
            // the same name.
            XmlNamespaceManager _nsmgr = new XmlNamespaceManager(proto.NameTable);
            _nsmgr.AddNamespace("nfe", NFe.NFeNamespace);
            // Selects, under retConsReciNFe/protNFe, the infProt whose chNFe child equals the key.
            // The key text is placed inside single quotes in the expression.
            string xPath = string.Format("/nfe:retConsReciNFe/nfe:protNFe/nfe:infProt[nfe:chNFe='{0}']", chave);
            // Passes whatever SelectSingleNode returned, which is null when no protocol matches
            // the key.
            return new Protocolo(proto.SelectSingleNode(xPath, _nsmgr), _nsmgr);
        }

        /// <summary>
        /// Recupera o arquivo de distribuição da NFe a partir do arquivo de envio e a resposta da SEFAZ
        /// </summary>
        /// <param name="nfe">Xml de envio da Nota</param>
        /// <param name="protocolo">Xml de resposta do webservice da SEFAZ</param>
        /// <returns></returns>
        public static XmlDocument GetNFeDistribuicao(XmlDocument nfe, XmlNode protocolo)
        {
            // Builds nfeProc with the imported NFe root followed by a protNFe wrapper around the
            // imported protocol. Both carry the version taken from the sent document.
            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = false;
            XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            XmlElement NfeProc = doc.CreateElement("nfeProc");
            XmlElement protNFe = doc.CreateElement("protNFe");
            // ImportNode with deep=true copies each subtree into the new document, so the input
            // documents are left as they were.
            XmlElement _nfe = (XmlElement)doc.ImportNode(nfe.DocumentElement, true);
            XmlElement _protocolo = (XmlElement)doc.ImportNode(protocolo, true);

            // Reads versao from the first child of the NFe root, which for documents built by
            // nfeSerialize is infNFe. A root whose first child lacks that attribute makes this
            // line throw.
            string versao = _nfe.ChildNodes[0].Attributes.GetNamedItem("versao").InnerText;

            doc.AppendChild(xmldecl);
            doc.AppendChild(NfeProc);

            // The namespace is written as a plain xmlns attribute on nfeProc, so the serialized
            // text declares the NFe namespace on the root.
            NfeProc.SetAttribute("xmlns", NFe.NFeNamespace);
            NfeProc.SetAttribute("versao", versao);

            // The NFe must come before protNFe; setInfoNFe and GetProtocolo-style consumers look
            // for nfeProc/protNFe/infProt after the NFe.
            NfeProc.AppendChild(_nfe);
            NfeProc.AppendChild(protNFe);

            protNFe.AppendChild(_protocolo);
            protNFe.SetAttribute("versao", versao);
            return doc;
        }

        /// <summary>
        /// Recupera o arquivo de distribuição da NFe a partir do arquivo de envio e a resposta da SEFAZ
        /// </summary>
        /// <param name="nfe">Xml de envio da Nota</param>
        /// <param name="protocolo">Xml de resposta do webservice da SEFAZ</param>
        /// <returns></returns>
        public static XmlDocument GetNFeDistribuicaoCancel(XmlDocument nfe, XmlElement pedido, XmlElement protocolo)
        {
            // Same wrapping as GetNFeDistribuicao, but the second child is procCancNFe holding the
            // cancellation request followed by its response.
            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = false;
            XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            XmlElement procNFe = doc.CreateElement("nfeProc");
            XmlElement procCancNFe = doc.CreateElement("procCancNFe");

            XmlElement _nfe = (XmlElement)doc.ImportNode(nfe.DocumentElement, true);
            XmlElement _pedido = (XmlElement)doc.ImportNode(pedido, true);
            XmlElement _protocolo = (XmlElement)doc.ImportNode(protocolo, true);

            // Version comes from the first child of the NFe root, as in GetNFeDistribuicao.
            string versao = _nfe.ChildNodes[0].Attributes.GetNamedItem("versao").InnerText;

            doc.AppendChild(xmldecl);
            doc.AppendChild(procNFe);

            procNFe.SetAttribute("xmlns", NFe.NFeNamespace);
            procNFe.SetAttribute("versao", versao);

            procNFe.AppendChild(_nfe);
            // The NFe comes first, then the cancellation pair in request-then-response order.
            procNFe.AppendChild(procCancNFe);

            procCancNFe.SetAttribute("versao", versao);
            // The request must be appended before the response, since order inside procCancNFe
            // follows the order of the AppendChild calls.
            procCancNFe.AppendChild(_pedido);
            procCancNFe.AppendChild(_protocolo);

            return doc;
        }

        /// <summary>
        /// Recupera o arquivo de distribuição do evento de cancelamento a partir do pedido e a resposta da SEFAZ
        /// </summary>
        /// <param name="pedido">Xml de envio do evento</param>
        /// <param name="protocolo">Xml de resposta do webservice da SEFAZ</param>
        /// <returns></returns>
        public static XmlDocument GetNFeDistribuicaoCancelEvento(XmlElement pedido, XmlElement protocolo)
        {
            // Builds procEventoNFe from an event request and its SEFAZ response; no NFe document
            // is involved.
            XmlDocument doc = new XmlDocument {PreserveWhitespace = false};
            XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            XmlElement evtNFe = doc.CreateElement("procEventoNFe");
            // Children are taken by position: index 1 of the request and index 6 of the response.
            // Inputs whose children are laid out differently give the wrong node or a null, and
            // the cast or the append then fails.
            XmlElement _pedido = (XmlElement) doc.ImportNode(pedido.ChildNodes[1], true);
            XmlElement _protocolo = (XmlElement)doc.ImportNode(protocolo.ChildNodes[6], true);

            // The version is fixed at 1.00 whatever the event holds.
            string versao = "1.00";

            doc.AppendChild(xmldecl);
            doc.AppendChild(evtNFe);

            evtNFe.SetAttribute("xmlns", NFe.NFeNamespace);
            evtNFe.SetAttribute("versao", versao);
            evtNFe.AppendChild(_pedido);
            evtNFe.AppendChild(_protocolo);

            return doc;
        }

        /// <summary>
        ///     Valida o documento XML da NFe
        /// </summary>
        /// <returns></returns>
        public string Validate()
        {
            // Without a document there is nothing to check, and the empty string is the same value
            // returned when validation finds no errors.
            if (_document != null)
            {
                return Validate(_document, "");
            }
            return "";
        }

        /// <summary>
        ///     Valida o documento XML da NFe
        /// </summary>
        /// <param name="doc">Documento XML</param>
        /// <param name="fileName">Arquivo que receberá o resultado da validação</param>
        /// <returns></returns>
        public string Validate(XmlDocument doc, string fileName)
        {
            // A fresh builder per call means messages never carry over between calls.
            logErros = new StringBuilder();
            XmlReader nfe;
            XmlReader leiaute;
            XmlReader tipos;
            XmlReader signature;
            // "1.10" and "2.00" get their own layout and basic-type schemas. Every other value,
            // including a null version, uses the 3.10 set. All three share one signature schema.
            switch (_versao)
            {
                case "1.10":
                    nfe = XmlReader.Create(Resources.nfe_v1_10.ToStream());
                    leiaute = XmlReader.Create(Resources.leiauteNFe_v1_10.ToStream());
                    tipos = XmlReader.Create(Resources.tiposBasico_v1_02.ToStream());
                    signature = XmlReader.Create(Resources.xmldsig_core_schema_v1_01.ToStream());
                    break;
                case "2.00":
                    nfe = XmlReader.Create(Resources.nfe_v2_00.ToStream());
                    leiaute = XmlReader.Create(Resources.leiauteNFe_v2_00.ToStream());
                    tipos = XmlReader.Create(Resources.tiposBasico_v1_03.ToStream());
                    signature = XmlReader.Create(Resources.xmldsig_core_schema_v1_01.ToStream());
                    break;
                default:
                    nfe = XmlReader.Create(Resources.nfe_v3_10.ToStream());
                    leiaute = XmlReader.Create(Resources.leiauteNFe_v3_10.ToStream());
                    tipos = XmlReader.Create(Resources.tiposBasico_v3_10.ToStream());
                    signature = XmlReader.Create(Resources.xmldsig_core_schema_v1_01.ToStream());
                    break;
            }
            var readerSettings = new XmlReaderSettings();
            readerSettings.ValidationType = ValidationType.Schema;
            // The three NFe schema files are registered under the same NFe namespace and the
            // signature schema under the XML-DSig namespace.
            readerSettings.Schemas.Add(NFe.NFeNamespace, tipos);
            readerSettings.Schemas.Add(NFe.NFeNamespace, leiaute);
            readerSettings.Schemas.Add("http://www.w3.org/2000/09/xmldsig#", signature);
            readerSettings.Schemas.Add(NFe.NFeNamespace, nfe);
            // With a handler attached, XmlReaderSettings reports schema errors to the handler
            // instead of throwing, so reading continues and every error is gathered.
            readerSettings.ValidationEventHandler += val_ValidationEventHandler;

            // Validates the document's serialized text rather than the in-memory tree. The loop
            // after this line reads to the end, only to drive validation.
            XmlReader _reader = XmlReader.Create(doc.InnerXml.ToStream(), readerSettings);
            while (_reader.Read()) ;
            // The log file is written only when a path was given and at least one message was
            // collected; a clean document never touches the file.
            if (fileName != "" && logErros.Length > 0)
            {
                // The true argument opens the file in append mode, so repeated validations
                // accumulate in one file.
                StreamWriter logErro = new StreamWriter(fileName, true);
                logErro.Write(logErros.ToString());
                logErro.Flush();
                logErro.Close();
            }
            // An empty string means the document passed every registered schema.
            return logErros.ToString();
        }

        /// <summary>
        /// Appends one line per warning or error the validating reader raises.
        /// </summary>
        private void val_ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            logErros.AppendLine(e.Message);
        }

        #region serializers metodos

        /// <summary>
        /// Writes the address children in a fixed order. The optional ones go through
        /// insertIfNotEmpty, while cMun and cPais are numbers turned to text.
        /// </summary>
        private void getEndereco(XmlDocument doc, XmlNode node, Endereco endereco)
        {
            Utils.insertIfNotEmpty(doc, node, "xLgr", endereco.Logradouro);
            // A missing street number becomes "S/N". setDestinatario applies the same substitution
            // when parsing, so both directions agree.
            Utils.insertIfNotEmpty(doc, node, "nro", String.IsNullOrEmpty(endereco.Numero) ? "S/N" : endereco.Numero);
            Utils.insertIfNotEmpty(doc, node, "xCpl", endereco.Complemento);
            Utils.insertIfNotEmpty(doc, node, "xBairro", endereco.Bairro);
            Utils.insertIfNotEmpty(doc, node, "cMun", endereco.Codigo_municipio.ToString());
            Utils.insertIfNotEmpty(doc, node, "xMun", endereco.Municipio);
            Utils.insertIfNotEmpty(doc, node, "UF", endereco.Uf);
            Utils.insertIfNotEmpty(doc, node, "CEP", endereco.Cep);
            // Country code and name are written only for a positive code; a zero code leaves both
            // out, even when Pais has text.
            if (endereco.Codigo_pais > 0)
            {
                Utils.insertIfNotEmpty(doc, node, "cPais", endereco.Codigo_pais.ToString());
                Utils.insertIfNotEmpty(doc, node, "xPais", endereco.Pais);
            }
            Utils.insertIfNotEmpty(doc, node, "fone", endereco.Fone);
        }

        /// <summary>
        /// Writes the identity, name, optional trade name, and an address element whose tag the
        /// caller supplies (enderEmit or enderDest).
        /// </summary>
        private void getPessoa(XmlDocument doc, XmlNode node, Pessoa pessoa, string uriEndereco, bool incluiFantasia)
        {
            // Only in 3.10 does a UF of "EX" switch to idEstrangeiro. In older layouts a foreign
            // party still goes through the CNPJ/CPF choice below.
            if (_versao == "3.10" && pessoa.Endereco.Uf == "EX")
            {
                //Estrangeiro
                Utils.insertXmlElement(doc, node, "idEstrangeiro", pessoa.IdEstrangeiro);
            }
            else if (String.IsNullOrEmpty(pessoa.Cpf))
            {
                // An empty CPF selects CNPJ, even when Cnpj is itself empty; insertXmlElement is
                // then called with that value.
                Utils.insertXmlElement(doc, node, "CNPJ", pessoa.Cnpj);
            }
            else
            {
                Utils.insertXmlElement(doc, node, "CPF", pessoa.Cpf);
            }
            Utils.insertXmlElement(doc, node, "xNome", pessoa.Nome);
            if (incluiFantasia)
            {
                Utils.insertIfNotEmpty(doc, node, "xFant", pessoa.Fantasia);
            }
            // The address element is appended before it is filled, so its children land in the
            // right parent.
            if (pessoa.Endereco != null)
            {
                var nodeEndereco = doc.CreateElement(uriEndereco); //enderEmit ou enderDest
                node.AppendChild(nodeEndereco);
                getEndereco(doc, nodeEndereco, pessoa.Endereco);
            }
        }

        /// <summary>
        /// Writes the pickup or delivery place only when a street is present. The caller attaches
        /// the element only if it received children.
        /// </summary>
        private void getLocal(XmlDocument doc, XmlNode node, Local local)
        {
            if (local != null && local.Logradouro != "")
            {
                // A CNPJ counts only when it has exactly 14 characters. Otherwise a CPF is used
                // for versions after 1.10, and failing both an empty CNPJ element is written.
                if (!String.IsNullOrEmpty(local.Cnpj) && local.Cnpj.Length == 14)
                {
                    Utils.insertXmlElement(doc, node, "CNPJ", local.Cnpj);
                }
                else if (!String.IsNullOrEmpty(local.CPF) && _versao != "1.10")
                {
                    Utils.insertXmlElement(doc, node, "CPF", local.CPF);
                }
                else
                {
                    Utils.insertXmlElement(doc, node, "CNPJ", "");
                }
                Utils.insertXmlElement(doc, node, "xLgr", local.Logradouro);
                Utils.insertXmlElement(doc, node, "nro", String.IsNullOrEmpty(local.Numero) ? "S/N" : local.Numero);
                Utils.insertIfNotEmpty(doc, node, "xCpl", local.Complemento);
                Utils.insertXmlElement(doc, node, "xBairro", local.Bairro);
                // A place abroad gets the fixed municipality code, name and UF shown here,
                // whatever the Local holds in those fields.
                if (local.Exterior)
                {
                    Utils.insertXmlElement(doc, node, "cMun", "9999999");
                    Utils.insertXmlElement(doc, node, "xMun", "EXTERIOR");
                    Utils.insertXmlElement(doc, node, "UF", "EX");
                }
                else
                {
                    Utils.insertIfNotEmpty(doc, node, "cMun", local.Codigo_municipio.ToString());
                    Utils.insertIfNotEmpty(doc, node, "xMun", local.Municipio);
                    Utils.insertIfNotEmpty(doc, node, "UF", local.Uf);
                }
            }
        }

        /// <summary>
        /// Writes the prod group. Which optional tags appear depends on the layout version, and the
        /// DI groups end the group in every version.
        /// </summary>
        private void getProduto(XmlDocument doc, XmlNode node, Produto produto)
        {
            var nodeProduto = doc.CreateElement("prod");
            node.AppendChild(nodeProduto);
            // Empty units default to "UN" on the model itself, so the caller's Produto is changed
            // by serialization.
            produto.Unidade = String.IsNullOrEmpty(produto.Unidade) ? "UN" : produto.Unidade;
            produto.Unidade_Tributaria = String.IsNullOrEmpty(produto.Unidade_Tributaria) ? "UN" : produto.Unidade_Tributaria;
            Utils.insertXmlElement(doc, nodeProduto, "cProd", produto.Codigo);
            Utils.insertXmlElement(doc, nodeProduto, "cEAN", produto.EAN);
            Utils.insertXmlElement(doc, nodeProduto, "xProd", produto.Descricao);
            // NCM is passed through MinLenght with the arguments 8, '0' and "left" before
            // insertIfNotEmpty.
            Utils.insertIfNotEmpty(doc, nodeProduto, "NCM", produto.NCM.MinLenght(8, '0', "left"));
            Utils.insertIfNotEmpty(doc, nodeProduto, "EXTIPI", produto.Ex_tipi);
            // genero exists only in the 1.10 layout.
            if (_versao == "1.10")
            {
                Utils.insertIfNotEmpty(doc, nodeProduto, "genero", produto.Genero);
            }
            Utils.insertXmlElement(doc, nodeProduto, "CFOP", produto.CFOP.ToString());
            Utils.insertXmlElement(doc, nodeProduto, "uCom", produto.Unidade);
            Utils.insertXmlElement(doc, nodeProduto, "qCom", produto.Quantidade.dec2str(4));
            Utils.insertXmlElement(doc, nodeProduto, "vUnCom", produto.Valor_unitario.dec2str(9));
            // vProd is computed here rather than read from the model. For example, 3 units at 2.50
            // give 7.50, while a quantity of 0 or less writes the unit value alone.
            Utils.insertXmlElement(doc, nodeProduto, "vProd", (produto.Quantidade > 0 ? produto.Quantidade * produto.Valor_unitario : produto.Valor_unitario).dec2str(2, true));
            Utils.insertXmlElement(doc, nodeProduto, "cEANTrib", produto.EAN_Tributario);
            // The tax unit goes through MaxLenght with a limit of 6 before it is written.
            Utils.insertXmlElement(doc, nodeProduto, "uTrib", produto.Unidade_Tributaria.MaxLenght(6));
            Utils.insertXmlElement(doc, nodeProduto, "qTrib", produto.Qtd_Tributaria.dec2str(4));
            Utils.insertXmlElement(doc, nodeProduto, "vUnTrib", produto.Valor_Unit_tributaria.dec2str(9));
            Utils.insertIfNotEmpty(doc, nodeProduto, "vFrete", produto.Frete.dec2str());
            Utils.insertIfNotEmpty(doc, nodeProduto, "vSeg", produto.Seguro.dec2str());
            Utils.insertIfNotEmpty(doc, nodeProduto, "vDesc", produto.Desconto.dec2str());
            // Versions after 1.10 add vOutro, indTot, the DI groups and the order/FCI references
            // in that order. In 1.10 only the DI groups follow vDesc.
            if (_versao != "1.10")
            {
                Utils.insertIfNotEmpty(doc, nodeProduto, "vOutro", produto.OutrasDesp.dec2str());
                Utils.insertXmlElement(doc, nodeProduto, "indTot", produto.IndTotal ? "1" : "0");
                getDI(doc, nodeProduto, produto.DI);
                Utils.insertIfNotEmpty(doc, nodeProduto, "xPed", produto.NumPedido);
                Utils.insertIfNotEmpty(doc, nodeProduto, "nItemPed", produto.NumItemPedido);
                Utils.insertIfNotEmpty(doc, nodeProduto, "nFCI", produto.NumFCI);
            }
            else
            {
                getDI(doc, nodeProduto, produto.DI);
            }
        }

        /// <summary>
        /// Writes one DI element per import declaration, each with its adi (addition) children. An
        /// empty list writes nothing.
        /// </summary>
        private void getDI(XmlDocument doc, XmlNode node, List<DeclaracaoImportacao> dis)
        {
            foreach (var di in dis)
            {
                var nodeDI = doc.CreateElement("DI");
                node.AppendChild(nodeDI);
                Utils.insertXmlElement(doc, nodeDI, "nDI", di.Numero);
                Utils.insertXmlElement(doc, nodeDI, "dDI", di.Data.date2str());
                Utils.insertXmlElement(doc, nodeDI, "xLocDesemb", di.Local_Desembaraco);
                Utils.insertXmlElement(doc, nodeDI, "UFDesemb", di.UF_Desembaraco);
                Utils.insertXmlElement(doc, nodeDI, "dDesemb", di.Data_Desembaraco.date2str());
                // Transport route, AFRMM and intermediary fields belong to the 3.10 layout only.
                if (_versao == "3.10")
                {
                    Utils.insertXmlElement(doc, nodeDI, "tpViaTransp", ((int)di.Via_Transporte).ToString());
                    // vAFRMM is written only for the Maritima route.
                    if (di.Via_Transporte == eViaEransporteInternacional.Maritima)
                    {
                        Utils.insertXmlElement(doc, nodeDI, "vAFRMM", di.AFRMM.dec2str(2));
                    }
                    Utils.insertXmlElement(doc, nodeDI, "tpIntermedio", ((int)di.TipoIntermedio).ToString());
                    // Third-party CNPJ and UF are written for every intermediary type except
                    // ImportacaoContaPropria.
                    if (di.TipoIntermedio != eIntermedio.ImportacaoContaPropria)
                    {
                        Utils.insertXmlElement(doc, nodeDI, "CNPJ", di.CNPJTerceito);
                        Utils.insertXmlElement(doc, nodeDI, "UFTerceiro", di.UFTerceito);
                    }
                }
                Utils.insertXmlElement(doc, nodeDI, "cExportador", di.Codigo_Exportador);
                // Additions are appended after cExportador, inside their DI element.
                foreach (var adic in di.Adicoes)
                {
                    var nodeAdic = doc.CreateElement("adi");
                    nodeDI.AppendChild(nodeAdic);
                    Utils.insertXmlElement(doc, nodeAdic, "nAdicao", adic.Numero);
                    Utils.insertXmlElement(doc, nodeAdic, "nSeqAdic", adic.Sequencia);
                    Utils.insertXmlElement(doc, nodeAdic, "cFabricante", adic.CodigoFabricante);
                    Utils.insertIfNotEmpty(doc, nodeAdic, "vDescDI", adic.ValorDesconto.dec2str());
                }
            }
        }

        /// <summary>
        /// Writes ICMS with one inner group chosen by CST. Two switches work on the same CST: the
        /// first picks the group's tag, the second fills it, so a CST added to one must be added to
        /// the other.
        /// </summary>
        private void getICMS(XmlDocument doc, XmlNode node, ICMS p_icms)
        {
            var nodePai = doc.CreateElement("ICMS");
            node.AppendChild(nodePai);
            XmlElement nodeICMS;
            // Regular CSTs map to ICMSnn tags and Simples Nacional values to ICMSSNnnn tags.
            // Several CSTs share one tag where the layouts group them.
            switch (p_icms.CST)
            {
                case eTributacaoICMS.Integral: //ICMS00
                    nodeICMS = doc.CreateElement("ICMS00");
                    break;
                case eTributacaoICMS.ICMS_ST: //ICMS10
                    nodeICMS = doc.CreateElement("ICMS10");
                    break;
                case eTributacaoICMS.ReducaoBC: //ICMS20
                    nodeICMS = doc.CreateElement("ICMS20");
                    break;
                case eTributacaoICMS.Isenta_ST: //ICMS30
                    nodeICMS = doc.CreateElement("ICMS30");
                    break;
                case eTributacaoICMS.N_Tributada:
                case eTributacaoICMS.Isenta:
                case eTributacaoICMS.Suspensao:
                    // Not-taxed, exempt and suspended all use the ICMS40 tag; the CST value
                    // written below tells them apart.
                    nodeICMS = doc.CreateElement("ICMS40");    //ICMS40 //ICMS41 //ICMS50
                    break;
                case eTributacaoICMS.Diferimento:
                    nodeICMS = doc.CreateElement("ICMS51");
                    break;
                case eTributacaoICMS.ICMS_Anterior_ST: //ICMS60
                    nodeICMS = doc.CreateElement("ICMS60");
                    break;
                case eTributacaoICMS.ReducaoBC_ICMS_ST: //ICMS70
                    nodeICMS = doc.CreateElement("ICMS70");
                    break;
                case eTributacaoICMS.Outros: //ICMS90
                    nodeICMS = doc.CreateElement("ICMS90");
                    break;
                case eTributacaoICMS.SN_101: //ICMSSN101
                    nodeICMS = doc.CreateElement("ICMSSN101");
                    break;
                case eTributacaoICMS.SN_102: //ICMSSN102
                case eTributacaoICMS.SN_103:
                case eTributacaoICMS.SN_300:
                case eTributacaoICMS.SN_400:
                    nodeICMS = doc.CreateElement("ICMSSN102");//ICMSSN102
                    break;
                case eTributacaoICMS.SN_201:
                    nodeICMS = doc.CreateElement("ICMSSN201");
                    break;
                case eTributacaoICMS.SN_202:
                case eTributacaoICMS.SN_203:
                    nodeICMS = doc.CreateElement("ICMSSN202");
                    break;
                case eTributacaoICMS.SN_500:
                    nodeICMS = doc.CreateElement("ICMSSN500");
                    break;
                case eTributacaoICMS.SN_900:
                    nodeICMS = doc.CreateElement("ICMSSN900");
                    break;
                // Any CST not listed still gets an ICMS40 element. Since the second switch has no
                // matching case, that element ends up with only orig.
                default:
                    nodeICMS = doc.CreateElement("ICMS40"); 
                    break;
            }
            nodePai.AppendChild(nodeICMS);
            // orig is the first child of every group, written before the branch-specific fields.
            Utils.insertXmlElement(doc, nodeICMS, "orig", ((int)p_icms.Origem).ToString());
            // This switch only writes fields; the element was already chosen and attached above.
            switch (p_icms.CST)
            {
                case eTributacaoICMS.Integral: //ICMS00
                    // The regular CST is the enum's integer padded to two digits by int2str(2).
                    Utils.insertXmlElement(doc, nodeICMS, "CST", ((int)p_icms.CST).int2str(2));
                    Utils.insertXmlElement(doc, nodeICMS, "modBC", ((int)p_icms.Modalidade).ToString());
                    Utils.insertXmlElement(doc, nodeICMS, "vBC", p_icms.Base_ICMS.dec2str(2, true));
                    Utils.insertXmlElement(doc, nodeICMS, "pICMS", p_icms.Aliquota_ICMS.dec2str(2, true));
                    Utils.insertXmlElement(doc, nodeICMS, "vICMS", p_icms.Valor_ICMS.dec2str(2, true));
                    break;
                case eTributacaoICMS.ICMS_ST: //ICMS10
                    Utils.insertXmlElement(doc, nodeICMS, "CST", ((int)p_icms.CST).int2str(2));
                    Utils.insertXmlElement(doc, nodeICMS, "modBC", ((int)p_icms.Modalidade).ToString());
                    Utils.insertXmlElement(doc, nodeICMS, "vBC", p_icms.Base_ICMS.dec2str(2, true));
                    Utils.insertXmlElement(doc, nodeICMS, "pICMS", p_icms.Aliquota_ICMS.dec2str(2, true));
                    Utils.insertXmlElement(doc, nodeICMS, "vICMS", (p_icms.Valor_ICMS).dec2str(2, true));
                    Utils.insertXmlElement(doc, nodeICMS, "modBCST", ((int)p_icms.Modalidade_ST).ToString());
                    Utils.insertIfNotEmpty(doc, nodeICMS, "pMVAST", p_icms.IVA.dec2str());
                    Utils.insertIfNotEmpty(doc, nodeICMS, "pRedBCST", p_icms.Perc_Reducao_Base_ST.dec2str());
                    Utils.insertXmlElement(doc, nodeICMS, "vBCST", p_icms.Valor_Base_ST.dec2str(2, true));
                    Utils.insertXmlElement(doc, nodeICMS, "pICMSST", p_icms.Aliquota_ICMS_ST.dec2str(2, true));
                    Utils.insertXmlElement(doc, nodeICMS, "vICMSST", p_icms.Valor_ICMS_ST.dec2str(2, true));
                    break;
                case eTributacaoICMS.ReducaoBC: //ICMS20
                    Utils.insertXmlElement(doc, nodeICMS, "CST", ((int)p_icms.CST).int2str(2));
                    Utils.insertXmlElement(doc, nodeICMS, "modBC", ((int)p_icms.Modalidade).ToString());
                    Utils.insertXmlElement(doc, nodeICMS, "pRedBC", p_icms.Perc_Reducao_Base.dec2str(2, true));
                    Utils.insertXmlElement(doc, nodeICMS, "vBC", p_icms.Base_ICMS.dec2str(2, true));
                    Utils.insertXmlElement(doc, nodeICMS, "pICMS", p_icms.Aliquota_ICMS.dec2str(2, true));
                    Utils.insertXmlElement(doc, nodeICMS, "vICMS", p_icms.Valor_ICMS.dec2str(2, true));
                    break;
                case eTributacaoICMS.Isenta_ST: //ICMS30
                    Utils.insertXmlElement(doc, nodeICMS, "CST", ((int)p_icms.CST).int2str(2));
                    Utils.insertXmlElement(doc, nodeICMS, "modBCST", ((int)p_icms.Modalidade_ST).ToString());
                    Utils.insertIfNotEmpty(doc, nodeICMS, "pMVAST", p_icms.IVA.dec2str());
                    Utils.insertIfNotEmpty(doc, nodeICMS, "pRedBCST", p_icms.Perc_Reducao_Base_ST.dec2str());
                    Utils.insertXmlElement(doc, nodeICMS, "vBCST", p_icms.Valor_Base_ST.dec2str(2, true));
                    Utils.insertXmlElement(doc, nodeICMS, "pICMSST", p_icms.Aliquota_ICMS_ST.dec2str(2, true));
                    Utils.insertXmlElement(doc, nodeICMS, "vICMSST", p_icms.Valor_ICMS_ST.dec2str(2, true));
                    break;
                case eTributacaoICMS.N_Tributada:
                case eTributacaoICMS.Isenta:
                case eTributacaoICMS.Suspensao:
                    Utils.insertXmlElement(doc, nodeICMS, "CST", ((int)p_icms.CST).int2str(2));
                    break;
                case eTributacaoICMS.Diferimento:
                    Utils.insertXmlElement(doc, nodeICMS, "CST", ((int)p_icms.CST).int2str(2));
                    Utils.insertXmlElement(doc, nodeICMS, "modBC", ((int)p_icms.Modalidade).ToString());
                    Utils.insertXmlElement(doc, nodeICMS, "pRedBC", p_icms.Perc_Reducao_Base.dec2str(2, true));
                    Utils.insertXmlElement(doc, nodeICMS, "vBC", p_icms.Base_ICMS.dec2str(2, true));
                    Utils.insertXmlElement(doc, nodeICMS, "pICMS", p_icms.Aliquota_ICMS.dec2str(2, true));
                    // Only 3.10 carries the operation, deferral percentage and deferred amount,
                    // and they must sit between pICMS and vICMS.
                    if (_versao == "3.10")
                    {
                        Utils.insertXmlElement(doc, nodeICMS, "vICMSOp", p_icms.ICMS_Operacao.dec2str(2, true));
                        Utils.insertXmlElement(doc, nodeICMS, "pDif", p_icms.Percen_Dif.dec2str(2, true));
                        Utils.insertXmlElement(doc, nodeICMS, "vICMSDif", p_icms.ICMS_Diferido.dec2str(2, true));
                    }
                    Utils.insertXmlElement(doc, nodeICMS, "vICMS", p_icms.Valor_ICMS.dec2str(2, true));
                    break;
                case eTributacaoICMS.ICMS_Anterior_ST: //ICMS60
                    Utils.insertXmlElement(doc, nodeICMS, "CST", ((int)p_icms.CST).int2str(2));
                    Utils.insertXmlElement(doc, nodeICMS, "vBCSTRet", p_icms.Valor_Base_ICMS_ST_Ret.dec2str(2));
                    Utils.insertXmlElement(doc, nodeICMS, "vICMSSTRet", p_icms.Valor_ICMS_ST_Ret.dec2str(2));
                    break;
                case eTributacaoICMS.ReducaoBC_ICMS_ST: //ICMS70
                    Utils.insertXmlElement(doc, nodeICMS, "CST", ((int)p_icms.CST).int2str(2));
                    Utils.insertXmlElement(doc, nodeICMS, "modBC", ((int)p_icms.Modalidade).ToString());
                    Utils.insertXmlElement(doc, nodeICMS, "pRedBC", p_icms.Perc_Reducao_Base.dec2str(2, true));
                    Utils.insertXmlElement(doc, nodeICMS, "vBC", p_icms.Base_ICMS.dec2str(2, true));
                    Utils.insertXmlElement(doc, nodeICMS, "pICMS", p_icms.Aliquota_ICMS.dec2str(2, true));
                    Utils.insertXmlElement(doc, nodeICMS, "vICMS", p_icms.Valor_ICMS.dec2str(2, true));
                    Utils.insertXmlElement(doc, nodeICMS, "modBCST", ((int)p_icms.Modalidade_ST).ToString());
                    Utils.insertIfNotEmpty(doc, nodeICMS, "pMVAST", p_icms.IVA.dec2str());
                    Utils.insertIfNotEmpty(doc, nodeICMS, "pRedBCST", p_icms.Perc_Reducao_Base_ST.dec2str());
                    Utils.insertXmlElement(doc, nodeICMS, "vBCST", p_icms.Valor_Base_ST.dec2str(2, true));
                    Utils.insertXmlElement(doc, nodeICMS, "pICMSST", p_icms.Aliquota_ICMS_ST.dec2str(2, true));
                    Utils.insertXmlElement(doc, nodeICMS, "vICMSST", p_icms.Valor_ICMS_ST.dec2str(2, true));
                    break;
                case eTributacaoICMS.Outros: //ICMS90
                    Utils.insertXmlElement(doc, nodeICMS, "CST", ((int)p_icms.CST).int2str(2));
                    Utils.insertXmlElement(doc, nodeICMS, "modBC", ((int)p_icms.Modalidade).ToString());
                    Utils.insertXmlElement(doc, nodeICMS, "vBC", p_icms.Base_ICMS.dec2str(2, true));
                    // pRedBC is written only for a positive reduction, so a zero reduction leaves
                    // the tag out.
                    if (p_icms.Perc_Reducao_Base > 0)
                    {
                        Utils.insertXmlElement(doc, nodeICMS, "pRedBC", p_icms.Perc_Reducao_Base.dec2str(2, true));
                    }
                    Utils.insertXmlElement(doc, nodeICMS, "pICMS", p_icms.Aliquota_ICMS.dec2str(2, true));
                    Utils.insertXmlElement(doc, nodeICMS, "vICMS", p_icms.Valor_ICMS.dec2str(2, true));
                    Utils.insertXmlElement(doc, nodeICMS, "modBCST", ((int)p_icms.Modalidade_ST).ToString());
                    Utils.insertIfNotEmpty(doc, nodeICMS, "pMVAST", p_icms.IVA.dec2str());
                    Utils.insertIfNotEmpty(doc, nodeICMS, "pRedBCST", p_icms.Perc_Reducao_Base_ST.dec2str());
                    Utils.insertXmlElement(doc, nodeICMS, "vBCST", (p_icms.Valor_Base_ST).dec2str(2, true));
                    Utils.insertXmlElement(doc, nodeICMS, "pICMSST", (p_icms.Aliquota_ICMS_ST).dec2str(2, true));
                    Utils.insertXmlElement(doc, nodeICMS, "vICMSST", (p_icms.Valor_ICMS_ST).dec2str(2, true));
                    break;
                case eTributacaoICMS.SN_101: //ICMSSN101
                    // Simples Nacional groups write CSOSN, padded to three digits, in place of
                    // CST.
                    Utils.insertXmlElement(doc, nodeICMS, "CSOSN", p_icms.CSOSN.int2str(3));
                    Utils.insertXmlElement(doc, nodeICMS, "pCredSN", (p_icms.Aliquota_Credito_SN).dec2str(2));
                    Utils.insertXmlElement(doc, nodeICMS, "vCredICMSSN", p_icms.Valor_Credito_ICMSSN.dec2str(2));
                    break;
                case eTributacaoICMS.SN_102: //ICMSSN102
                case eTributacaoICMS.SN_103:
                case eTributacaoICMS.SN_300:
                case eTributacaoICMS.SN_400:
                    Utils.insertXmlElement(doc, nodeICMS, "CSOSN", p_icms.CSOSN.int2str(3));
                    break;
                case eTributacaoICMS.SN_201:
                    Utils.insertXmlElement(doc, nodeICMS, "CSOSN", p_icms.CSOSN.int2str(3));
                    Utils.insertXmlElement(doc, nodeICMS, "modBCST", ((int)p_icms.Modalidade_ST).ToString());
                    Utils.insertIfNotEmpty(doc, nodeICMS, "pMVAST", p_icms.IVA.dec2str());
                    Utils.insertIfNotEmpty(doc, nodeICMS, "pRedBCST", p_icms.Perc_Reducao_Base_ST.dec2str());
                    Utils.insertXmlElement(doc, nodeICMS, "vBCST", (p_icms.Valor_Base_ST).dec2str(2, true));
                    Utils.insertXmlElement(doc, nodeICMS, "pICMSST", (p_icms.Aliquota_ICMS_ST).dec2str(2, true));
                    Utils.insertXmlElement(doc, nodeICMS, "vICMSST", (p_icms.Valor_ICMS_ST).dec2str(2, true));
                    Utils.insertXmlElement(doc, nodeICMS, "pCredSN", (p_icms.Aliquota_Credito_SN).dec2str(2));
                    Utils.insertXmlElement(doc, nodeICMS, "vCredICMSSN", p_icms.Valor_Credito_ICMSSN.dec2str(2));
                    break;
                case eTributacaoICMS.SN_202:
                case eTributacaoICMS.SN_203:
                    Utils.insertXmlElement(doc, nodeICMS, "CSOSN", p_icms.CSOSN.int2str(3));
                    Utils.insertXmlElement(doc, nodeICMS, "modBCST", ((int)p_icms.Modalidade_ST).ToString());
                    Utils.insertIfNotEmpty(doc, nodeICMS, "pMVAST", p_icms.IVA.dec2str());
                    Utils.insertIfNotEmpty(doc, nodeICMS, "pRedBCST", p_icms.Perc_Reducao_Base_ST.dec2str());
                    Utils.insertXmlElement(doc, nodeICMS, "vBCST", (p_icms.Valor_Base_ST).dec2str(2, true));
                    Utils.insertXmlElement(doc, nodeICMS, "pICMSST", (p_icms.Aliquota_ICMS_ST).dec2str(2, true));
                    Utils.insertXmlElement(doc, nodeICMS, "vICMSST", (p_icms.Valor_ICMS_ST).dec2str(2, true));
                    break;
                case eTributacaoICMS.SN_500:
                    Utils.insertXmlElement(doc, nodeICMS, "CSOSN", p_icms.CSOSN.int2str(3));
                    Utils.insertXmlElement(doc, nodeICMS, "vBCSTRet", p_icms.Valor_Base_ICMS_ST_Ret.dec2str(2));
                    Utils.insertXmlElement(doc, nodeICMS, "vICMSSTRet", p_icms.Valor_ICMS_ST_Ret.dec2str(2));
                    break;
                case eTributacaoICMS.SN_900:
                    Utils.insertXmlElement(doc, nodeICMS, "CSOSN", p_icms.CSOSN.int2str(3));
                    Utils.insertXmlElement(doc, nodeICMS, "modBC", ((int)p_icms.Modalidade).ToString());
                    Utils.insertXmlElement(doc, nodeICMS, "vBC", (p_icms.Base_ICMS).dec2str(2, true));
                    // pRedBC uses insertIfNotEmpty with dec2str(2, false) here, unlike the other
                    // branches, which write mandatory values with dec2str(2, true).
                    Utils.insertIfNotEmpty(doc, nodeICMS, "pRedBC", p_icms.Perc_Reducao_Base.dec2str(2, false));
                    Utils.insertXmlElement(doc, nodeICMS, "pICMS", (p_icms.Aliquota_ICMS).dec2str(2, true));
                    Utils.insertXmlElement(doc, nodeICMS, "vICMS", (p_icms.Valor_ICMS).dec2str(2, true));
                    Utils.insertXmlElement(doc, nodeICMS, "modBCST", ((int)p_icms.Modalidade_ST).ToString());
                    Utils.insertIfNotEmpty(doc, nodeICMS, "pMVAST", p_icms.IVA.dec2str());
                    Utils.insertXmlElement(doc, nodeICMS, "vBCST", (p_icms.Valor_Base_ST).dec2str(2, true));
                    Utils.insertXmlElement(doc, nodeICMS, "pICMSST", (p_icms.Aliquota_ICMS_ST).dec2str(2, true));
                    Utils.insertXmlElement(doc, nodeICMS, "vICMSST", (p_icms.Valor_ICMS_ST).dec2str(2, true));
                    Utils.insertXmlElement(doc, nodeICMS, "pCredSN", (p_icms.Aliquota_Credito_SN).dec2str(2));
                    Utils.insertXmlElement(doc, nodeICMS, "vCredICMSSN", p_icms.Valor_Credito_ICMSSN.dec2str(2));
                    break;
            }
        }

        /// <summary>
        /// Writes the interstate destination group only when the item has one; every field inside
        /// it is written as a mandatory two-decimal value.
        /// </summary>
        private void getICMSINTERESTAUAL(XmlDocument doc, XmlNode node, ICMSINTERESTAUAL p_icmsinter)
        {
            if (p_icmsinter != null)
            {
                var nodePai = doc.CreateElement("ICMSUFDest");
                node.AppendChild(nodePai);

                Utils.insertXmlElement(doc, nodePai, "vBCUFDest", p_icmsinter.Base_Calculo_ICMS_UF_Destino.dec2str(2, true));
                Utils.insertXmlElement(doc, nodePai, "pFCPUFDest", p_icmsinter.Perc_ICMS_FCP_UF_Destino.dec2str(2, true));
                Utils.insertXmlElement(doc, nodePai, "pICMSUFDest", p_icmsinter.Aliquota_ICMS_UF_Destino.dec2str(2, true));
                Utils.insertXmlElement(doc, nodePai, "pICMSInter", p_icmsinter.Aliquota_Inter_Envolvidas.dec2str(2, true));
                Utils.insertXmlElement(doc, nodePai, "pICMSInterPart", p_icmsinter.Perc_Prov_ICMS_Interestadual.dec2str(2, true));
                Utils.insertXmlElement(doc, nodePai, "vFCPUFDest", p_icmsinter.Valor_ICMS_FCP_UF_Destino.dec2str(2, true));
                Utils.insertXmlElement(doc, nodePai, "vICMSUFDest", p_icmsinter.Valor_ICMS_UF_Destino.dec2str(2, true));
                Utils.insertXmlElement(doc, nodePai, "vICMSUFRemet", p_icmsinter.Valor_ICMS_UF_Remetente.dec2str(2, true));

            }
        }

        /// <summary>
        /// Writes IPI: the optional classification, producer, seal and seal quantity, then the
        /// mandatory cEnq, then either IPITrib or IPINT depending on CST.
        /// </summary>
        private void getIPI(XmlDocument doc, XmlNode node, IPI p_ipi)
        {
            var nodePai = doc.CreateElement("IPI");
            node.AppendChild(nodePai);
            // The != "" checks compare with the empty string only. A null value passes the check
            // and is handed to insertIfNotEmpty.
            if (p_ipi.Enquadramento != "")
            {
                Utils.insertIfNotEmpty(doc, nodePai, "clEnq", p_ipi.Enquadramento);
            }
            if (p_ipi.CNPJ_Produtor != "")
            {
                Utils.insertIfNotEmpty(doc, nodePai, "CNPJProd", p_ipi.CNPJ_Produtor);
            }
            if (p_ipi.Codigo_Selo != "")
            {
                Utils.insertIfNotEmpty(doc, nodePai, "cSelo", p_ipi.Codigo_Selo);
            }
            // A zero seal quantity omits qSelo; other values are written with no decimals.
            if (p_ipi.Quantidade_Selo != 0)
            {
                Utils.insertIfNotEmpty(doc, nodePai, "qSelo", p_ipi.Quantidade_Selo.dec2str(0));
            }
            Utils.insertXmlElement(doc, nodePai, "cEnq", p_ipi.Codigo_Enquadramento);
            XmlElement nodeIPI;
            // The four taxed CSTs produce IPITrib with base, rate and value. Every other CST falls
            // to IPINT, which carries only the CST.
            switch (p_ipi.CST)
            {
                case eCST_IPI.EntradaRecuperacaoCredito:
                case eCST_IPI.OutrasEntradas:
                case eCST_IPI.SaidaTributada:
                case eCST_IPI.OutrasSaidas:
                    nodeIPI = doc.CreateElement("IPITrib");
                    nodePai.AppendChild(nodeIPI);
                    // The "0#" format pads the code to two digits, e.g. 5 becomes "05".
                    Utils.insertXmlElement(doc, nodeIPI, "CST", ((int)p_ipi.CST).ToString("0#"));
                    // A zero base is written as the literal "0" instead of going through dec2str.
                    Utils.insertXmlElement(doc, nodeIPI, "vBC", (p_ipi.Base_Calculo == 0) ? "0" : (p_ipi.Base_Calculo).dec2str());
                    Utils.insertXmlElement(doc, nodeIPI, "pIPI", (p_ipi.Aliquota_IPI).dec2str(2, true));
                    Utils.insertXmlElement(doc, nodeIPI, "vIPI", (p_ipi.Valor_IPI).dec2str(2, true));
                    break;
                default:
                    nodeIPI = doc.CreateElement("IPINT");
                    nodePai.AppendChild(nodeIPI);
                    Utils.insertXmlElement(doc, nodeIPI, "CST", ((int)p_ipi.CST).ToString("0#"));
                    break;
            }
        }

        /// <summary>
        /// Writes II only when the item has import tax data; all four values are written with two
        /// decimals.
        /// </summary>
        private void getII(XmlDocument doc, XmlNode node, II p_ii)
        {
            if (p_ii != null)
            {
                var nodePai = doc.CreateElement("II");
                node.AppendChild(nodePai);
                Utils.insertXmlElement(doc, nodePai, "vBC", p_ii.Base_Calculo.dec2str(2));
                Utils.insertXmlElement(doc, nodePai, "vDespAdu", p_ii.DespAdu.dec2str(2));
                Utils.insertXmlElement(doc, nodePai, "vII", p_ii.Valor.dec2str(2));
                Utils.insertXmlElement(doc, nodePai, "vIOF", p_ii.IOF.dec2str(2));
            }
        }

        /// <summary>
        /// A CST with integer value 0 is changed on the caller's PIS object to
        /// SemIncidenciaContribuicao, so it is written as PISNT. setPIS returns a PIS with no CST
        /// bound when the source has no group, so that object reaches this path.
        /// </summary>
        private void getPIS(XmlDocument doc, XmlNode node, PIS p_pis)
        {
            if ((int) p_pis.CST == 0)
            {
                p_pis.CST = eCST_PIS.SemIncidenciaContribuicao;
            }
            var nodePai = doc.CreateElement("PIS");
            node.AppendChild(nodePai);
            XmlElement nodePIS = null;
            // Rate-based CSTs give PISAliq and the quantity-based one gives PISQtde. The listed
            // non-taxed CSTs give PISNT, and every other value, including ones not named in the
            // enum, gives PISOutr.
            switch (p_pis.CST)
            {
                case eCST_PIS.AliquotaNormal:
                case eCST_PIS.AliquotaDiferenciada:
                    nodePIS = doc.CreateElement("PISAliq");
                    Utils.insertXmlElement(doc, nodePIS, "CST", ((int)p_pis.CST).int2str(2));
                    Utils.insertXmlElement(doc, nodePIS, "vBC", p_pis.Base_Calculo.dec2str());
                    Utils.insertXmlElement(doc, nodePIS, "pPIS", p_pis.Aliquota.dec2str());
                    Utils.insertXmlElement(doc, nodePIS, "vPIS", p_pis.Valor.dec2str());
                    break;
                // The quantity group writes quantity and rate in currency with four decimals.
                case eCST_PIS.OperacaoTributavel:
                    nodePIS = doc.CreateElement("PISQtde");
                    Utils.insertXmlElement(doc, nodePIS, "CST", ((int)p_pis.CST).int2str(2));
                    Utils.insertXmlElement(doc, nodePIS, "qBCProd", p_pis.Quantidade.dec2str(4));
                    Utils.insertXmlElement(doc, nodePIS, "vAliqProd", p_pis.Aliquota_Reais.dec2str(4));
                    Utils.insertXmlElement(doc, nodePIS, "vPIS", p_pis.Valor.dec2str());
                    break;
                // The non-taxed group carries only the CST.
                case eCST_PIS.AliquotaZeroMono:
                case eCST_PIS.SubstituicaoTributaria:
                case eCST_PIS.AliquotaZero:
                case eCST_PIS.IsentaContribuicao:
                case eCST_PIS.SemIncidenciaContribuicao:
                case eCST_PIS.SuspensaoContribuicao:
                    nodePIS = doc.CreateElement("PISNT");
                    Utils.insertXmlElement(doc, nodePIS, "CST", ((int)p_pis.CST).int2str(2));
                    break;
                // PISOutr always writes base, rate and value as mandatory two-decimal numbers.
                default:
                    nodePIS = doc.CreateElement("PISOutr");
                    Utils.insertXmlElement(doc, nodePIS, "CST", ((int)p_pis.CST).int2str(2));
                    Utils.insertXmlElement(doc, nodePIS, "vBC", (p_pis.Base_Calculo).dec2str(2, true));
                    Utils.insertXmlElement(doc, nodePIS, "pPIS", (p_pis.Aliquota).dec2str(2, true));
                    Utils.insertXmlElement(doc, nodePIS, "vPIS", (p_pis.Valor).dec2str(2, true));
                    break;
            }
            if (nodePIS != null)
            {
                nodePai.AppendChild(nodePIS);
            }
        }

        /// <summary>
        /// Same layout and fallbacks as getPIS, with COFINS tags. A CST of 0 is rewritten on the
        /// caller's object in the same way.
        /// </summary>
        private void getCOFINS(XmlDocument doc, XmlNode node, COFINS p_cofins)
        {
            if ((int)p_cofins.CST == 0)
            {
                p_cofins.CST = eCST_COFINS.SemIncidenciaContribuicao;
            }
            var nodePai = doc.CreateElement("COFINS");
            node.AppendChild(nodePai);
            XmlElement nodeCOFINS = null;
            switch (p_cofins.CST)
            {
                case eCST_COFINS.AliquotaNormal:
                case eCST_COFINS.AliquotaDiferenciada:
                    nodeCOFINS = doc.CreateElement("COFINSAliq");
                    Utils.insertXmlElement(doc, nodeCOFINS, "CST", ((int)p_cofins.CST).int2str(2));
                    Utils.insertXmlElement(doc, nodeCOFINS, "vBC", p_cofins.Base_Calculo.dec2str());
                    Utils.insertXmlElement(doc, nodeCOFINS, "pCOFINS", p_cofins.Aliquota.dec2str());
                    Utils.insertXmlElement(doc, nodeCOFINS, "vCOFINS", p_cofins.Valor.dec2str());
                    break;
                case eCST_COFINS.OperacaoTributavel:
                    nodeCOFINS = doc.CreateElement("COFINSQtde");
                    Utils.insertXmlElement(doc, nodeCOFINS, "CST", ((int)p_cofins.CST).int2str(2));
                    Utils.insertXmlElement(doc, nodeCOFINS, "qBCProd", p_cofins.Quantidade.dec2str(4));
                    Utils.insertXmlElement(doc, nodeCOFINS, "vAliqProd", p_cofins.Aliquota_Reais.dec2str(4));
                    Utils.insertXmlElement(doc, nodeCOFINS, "vCOFINS", p_cofins.Valor.dec2str());
                    break;
                case eCST_COFINS.AliquotaZeroMono:
                case eCST_COFINS.SubstituicaoTributaria:
                case eCST_COFINS.AliquotaZero:
                case eCST_COFINS.IsentaContribuicao:
                case eCST_COFINS.SemIncidenciaContribuicao:
                case eCST_COFINS.SuspensaoContribuicao:
                    nodeCOFINS = doc.CreateElement("COFINSNT");
                    Utils.insertXmlElement(doc, nodeCOFINS, "CST", ((int)p_cofins.CST).int2str(2));
                    break;
                default:
                    nodeCOFINS = doc.CreateElement("COFINSOutr");
                    Utils.insertXmlElement(doc, nodeCOFINS, "CST", ((int)p_cofins.CST).int2str(2));
                    Utils.insertXmlElement(doc, nodeCOFINS, "vBC", (p_cofins.Base_Calculo).dec2str(2, true));
                    Utils.insertXmlElement(doc, nodeCOFINS, "pCOFINS", (p_cofins.Aliquota).dec2str(2, true));
                    Utils.insertXmlElement(doc, nodeCOFINS, "vCOFINS", (p_cofins.Valor).dec2str(2, true));
                    break;
            }
            if (nodeCOFINS != null)
            {
                nodePai.AppendChild(nodeCOFINS);
            }
        }

        /// <summary>
        /// Writes PISST only when the item has one. Base and rate are written alongside the
        /// quantity fields, all as mandatory values.
        /// </summary>
        private void getPISST(XmlDocument doc, XmlNode node, PISST p_pis)
        {
            if (p_pis != null)
            {
                var nodePai = doc.CreateElement("PISST");
                node.AppendChild(nodePai);
                Utils.insertXmlElement(doc, nodePai, "vBC", p_pis.Base_Calculo.dec2str());
                Utils.insertXmlElement(doc, nodePai, "pPIS", p_pis.Aliquota.dec2str());
                Utils.insertXmlElement(doc, nodePai, "qBCProd", p_pis.Quantidade.dec2str(4));
                Utils.insertXmlElement(doc, nodePai, "vAliqProd", p_pis.Aliquota_Reais.dec2str(4));
                Utils.insertXmlElement(doc, nodePai, "vPIS", p_pis.Valor.dec2str());
            }
        }

        /// <summary>
        /// Writes COFINSST only when the item has one, with the same field set as getPISST.
        /// </summary>
        private void getCOFINSST(XmlDocument doc, XmlNode node, COFINSST p_cofins)
        {
            if (p_cofins != null)
            {
                var nodePai = doc.CreateElement("COFINSST");
                node.AppendChild(nodePai);
                Utils.insertXmlElement(doc, nodePai, "vBC", p_cofins.Base_Calculo.dec2str());
                Utils.insertXmlElement(doc, nodePai, "pCOFINS", p_cofins.Aliquota.dec2str());
                Utils.insertXmlElement(doc, nodePai, "qBCProd", p_cofins.Quantidade.dec2str(4));
                Utils.insertXmlElement(doc, nodePai, "vAliqProd", p_cofins.Aliquota_Reais.dec2str(4));
                Utils.insertXmlElement(doc, nodePai, "vCOFINS", p_cofins.Valor.dec2str());
            }
        }

        /// <summary>
        /// Writes ISSQN for a service item; getItemNFe calls this instead of the ICMS/IPI pair.
        /// </summary>
        private void getISSQN(XmlDocument doc, XmlNode node, ISSQN p_iss)
        {
            if (p_iss != null)
            {
                var nodeISSQN = doc.CreateElement("ISSQN");
                node.AppendChild(nodeISSQN);
                Utils.insertXmlElement(doc, nodeISSQN, "vBC", p_iss.Base_Calculo.dec2str());
                Utils.insertXmlElement(doc, nodeISSQN, "vAliq", p_iss.Aliquota.dec2str());
                Utils.insertXmlElement(doc, nodeISSQN, "vISSQN", p_iss.Valor.dec2str());
                Utils.insertXmlElement(doc, nodeISSQN, "cMunFG", p_iss.Codidgo_municipio.ToString());
                // The format "#0##" pads to at least three digits, e.g. 7 becomes "007" and 1401
                // stays "1401".
                Utils.insertXmlElement(doc, nodeISSQN, "cListServ", p_iss.Codigo_LS.ToString("#0##"));
                Utils.insertXmlElement(doc, nodeISSQN, "cSitTrib", p_iss.Trib_ISS);
                // The deduction, discount, withholding, service and incentive fields exist only in
                // the 3.10 layout.
                if (_versao == "3.10")
                {
                    Utils.insertXmlElement(doc, nodeISSQN, "vDeducao", p_iss.Deducao.dec2str());
                    Utils.insertXmlElement(doc, nodeISSQN, "vOutro", p_iss.Outro.dec2str());
                    Utils.insertXmlElement(doc, nodeISSQN, "vDescIncond", p_iss.DescIncond.dec2str());
                    Utils.insertXmlElement(doc, nodeISSQN, "vDescCond", p_iss.DescCond.dec2str());
                    Utils.insertXmlElement(doc, nodeISSQN, "vISSRet", p_iss.ISSRet.dec2str());
                    Utils.insertXmlElement(doc, nodeISSQN, "indISS", p_iss.indISS.ToString());
                    Utils.insertXmlElement(doc, nodeISSQN, "cServico", p_iss.Codigo_Servico);
                    Utils.insertXmlElement(doc, nodeISSQN, "cMun", p_iss.Codidgo_municipio.ToString());
                    Utils.insertXmlElement(doc, nodeISSQN, "cPais", p_iss.Codigo_pais.ToString());
                    Utils.insertXmlElement(doc, nodeISSQN, "nProcesso", p_iss.Processo);
                    // The incentive flag maps true to "1" and false to "2".
                    Utils.insertXmlElement(doc, nodeISSQN, "indIncentivo", p_iss.Ind_Incentivo ? "1" : "2");
                }
            }
        }

        /// <summary>
        /// infAdProd is written only when the item has text; it is appended to det, after imposto.
        /// </summary>
        private void getInfoAdic(XmlDocument doc, XmlNode node, InformacoesAdicionaisProd p_info)
        {
            if (p_info != null && p_info.Informacoes != "")
            {
                var nodeInfo = doc.CreateElement("infAdProd");
                nodeInfo.InnerText = p_info.Informacoes;
                node.AppendChild(nodeInfo);
            }
        }

        /// <summary>
        /// Writes ICMSTot with the version-dependent fields placed where each layout expects them.
        /// </summary>
        private void getICMSTotal(XmlDocument doc, XmlNode node, ICMSTotal icms)
        {
            var nodeICMS = doc.CreateElement("ICMSTot");
            node.AppendChild(nodeICMS);
            Utils.insertXmlElement(doc, nodeICMS, "vBC", icms.Base_Calculo.dec2str(2, true));
            Utils.insertXmlElement(doc, nodeICMS, "vICMS", icms.Valor_ICMS.dec2str(2, true));
            // 3.10 inserts vICMSDeson and the optional interstate destination totals right after
            // vICMS and before vBCST.
            if (_versao == "3.10")
            {
                Utils.insertXmlElement(doc, nodeICMS, "vICMSDeson", icms.ICMSDeson.dec2str(2, true));
                //3.10: nova TAG
                Utils.insertIfNotEmpty(doc, nodeICMS, "vFCPUFDest", icms.Valor_ICMS_FCP_UF_Destino.dec2str(2, false));
                Utils.insertIfNotEmpty(doc, nodeICMS, "vICMSUFDest", icms.Valor_ICMS_UF_Destino.dec2str(2, false));
                Utils.insertIfNotEmpty(doc, nodeICMS, "vICMSUFRemet", icms.Valor_ICMS_UF_Remetente.dec2str(2, false));

            }
            Utils.insertXmlElement(doc, nodeICMS, "vBCST", icms.Base_Calculo_ST.dec2str(2, true));
            Utils.insertXmlElement(doc, nodeICMS, "vST", icms.Valor_ST.dec2str(2, true));
            Utils.insertXmlElement(doc, nodeICMS, "vProd", icms.Total_Produtos_Servicos.dec2str(2, true));
            Utils.insertXmlElement(doc, nodeICMS, "vFrete", icms.Frete.dec2str(2, true));
            Utils.insertXmlElement(doc, nodeICMS, "vSeg", icms.Seguro.dec2str(2, true));
            Utils.insertXmlElement(doc, nodeICMS, "vDesc", icms.Desconto.dec2str(2, true));
            Utils.insertXmlElement(doc, nodeICMS, "vII", icms.Imposto_Importacao.dec2str(2, true));
            Utils.insertXmlElement(doc, nodeICMS, "vIPI", icms.IPI.dec2str(2, true));
            Utils.insertXmlElement(doc, nodeICMS, "vPIS", icms.PIS.dec2str(2, true));
            Utils.insertXmlElement(doc, nodeICMS, "vCOFINS", icms.COFINS.dec2str(2, true));
            Utils.insertXmlElement(doc, nodeICMS, "vOutro", icms.Outro.dec2str(2, true));

            Utils.insertXmlElement(doc, nodeICMS, "vNF", icms.Total_NF.dec2str(2, true));
            // vTotTrib is written for 3.10 with a positive total, and also whenever no certificate
            // was supplied, regardless of version or amount.
            if ((_versao == "3.10" && icms.TotTrib >0) || _certificate == null)
            {
                Utils.insertXmlElement(doc, nodeICMS, "vTotTrib", icms.TotTrib.dec2str(2, true));
            }
        }

        /// <summary>
        /// Writes ISSQNtot. Only vServ is mandatory; the rest are attached through
        /// insertIfNotEmpty.
        /// </summary>
        private void getISSQNTotal(XmlDocument doc, XmlNode node, ISSQNTotal iss)
        {
            var nodeTotal = doc.CreateElement("ISSQNtot");
            doc.appendChild(node, nodeTotal);
            Utils.insertXmlElement(doc, nodeTotal, "vServ", iss.Servico.dec2str());
            Utils.insertIfNotEmpty(doc, nodeTotal, "vBC", iss.Base_Calculo.dec2str());
            Utils.insertIfNotEmpty(doc, nodeTotal, "vISS", iss.ISS.dec2str());
            Utils.insertIfNotEmpty(doc, nodeTotal, "vPIS", iss.PIS.dec2str());
            Utils.insertIfNotEmpty(doc, nodeTotal, "vCOFINS", iss.COFINS.dec2str());
            if (_versao == "3.10")
            {
                // The competence date and the extra deduction and discount totals belong to the
                // 3.10 layout.
                Utils.insertIfNotEmpty(doc, nodeTotal, "dCompet", iss.Data_prestacao.date2str());
                Utils.insertIfNotEmpty(doc, nodeTotal, "vDeducao", iss.Deducao.dec2str());
                Utils.insertIfNotEmpty(doc, nodeTotal, "vOutro", iss.Outro.dec2str());
                Utils.insertIfNotEmpty(doc, nodeTotal, "vDescIncond", iss.Descincond.dec2str());
                Utils.insertIfNotEmpty(doc, nodeTotal, "vDescCond", iss.Desccond.dec2str());
                Utils.insertIfNotEmpty(doc, nodeTotal, "vISSRet", iss.Issret.dec2str());
                // A zero regime is passed as an empty string, so insertIfNotEmpty is given nothing
                // to write for cRegTrib.
                Utils.insertIfNotEmpty(doc, nodeTotal, "cRegTrib", iss.Regtrib == 0 ? "" : iss.Regtrib.ToString());
            }
        }

        /// <summary>
        /// Builds retTrib detached and attaches it only if at least one withholding child was
        /// added, so an all-empty RetencoesTrib leaves no trace.
        /// </summary>
        private void getRetencoes(XmlDocument doc, XmlNode node, RetencoesTrib ret)
        {
            var nodeTotAux = doc.CreateElement("retTrib");
            Utils.insertIfNotEmpty(doc, nodeTotAux, "vRetPIS", ret.PIS.dec2str());
            Utils.insertIfNotEmpty(doc, nodeTotAux, "vRetCOFINS", ret.COFINS.dec2str());
            Utils.insertIfNotEmpty(doc, nodeTotAux, "vRetCSLL", ret.CSLL.dec2str());
            Utils.insertIfNotEmpty(doc, nodeTotAux, "vBCIRRF", ret.Base_Calculo_IRRF.dec2str());
            Utils.insertIfNotEmpty(doc, nodeTotAux, "vIRRF", ret.IRRF.dec2str());
            Utils.insertIfNotEmpty(doc, nodeTotAux, "vBCRetPrev", ret.Base_INSS.dec2str());
            Utils.insertIfNotEmpty(doc, nodeTotAux, "vRetPrev", ret.INSS.dec2str());
            if (nodeTotAux.ChildNodes.Count > 0)
            {
                doc.appendChild(node, nodeTotAux);
            }
        }

        /// <summary>
        /// Written only when the carrier has a CNPJ or CPF; getTransporte checks that before
        /// calling.
        /// </summary>
        private void getTransportador(XmlDocument doc, XmlNode node, Transportador trans)
        {
            var transportador = doc.CreateElement("transporta");
            doc.appendChild(node, transportador);
            Utils.insertIfNotEmpty(doc, transportador, "CNPJ", trans.CNPJ);
            Utils.insertIfNotEmpty(doc, transportador, "CPF", trans.CPF);
            Utils.insertIfNotEmpty(doc, transportador, "xNome", trans.Nome);
            Utils.insertIfNotEmpty(doc, transportador, "IE", trans.IE);
            Utils.insertIfNotEmpty(doc, transportador, "xEnder", trans.Endereco);
            Utils.insertIfNotEmpty(doc, transportador, "xMun", trans.Municipio);
            Utils.insertIfNotEmpty(doc, transportador, "UF", trans.UF);
        }

        /// <summary>
        /// Transport withholding overload of getRetencoes. Like the tax one, it builds detached and
        /// attaches only if a child was added.
        /// </summary>
        private void getRetencoes(XmlDocument doc, XmlNode node, RetencaoTransp ret)
        {
            var retTransp = doc.CreateElement("retTransp");
            Utils.insertIfNotEmpty(doc, retTransp, "vServ", ret.Servico.dec2str());
            Utils.insertIfNotEmpty(doc, retTransp, "vBCRet", ret.Base_ICMS.dec2str());
            Utils.insertIfNotEmpty(doc, retTransp, "pICMSRet", ret.Aliquota_ICMS.dec2str());
            Utils.insertIfNotEmpty(doc, retTransp, "vICMSRet", ret.ICMS.dec2str());
            Utils.insertIfNotEmpty(doc, retTransp, "CFOP", ret.CFOP);
            // Only codes above 999999, i.e. seven digits or more, are written. For example,
            // 1234567 is written and 123456 is left out.
            if (ret.Codigo_Municipio > 999999)
            {
                Utils.insertIfNotEmpty(doc, retTransp, "cMunFG", ret.Codigo_Municipio.ToString());
            }
            if (retTransp.ChildNodes.Count > 0)
            {
                doc.appendChild(node, retTransp);
            }
        }

        /// <summary>
        /// Shared by veicTransp and reboque, which use the same three children.
        /// </summary>
        private void getVeiculos(XmlDocument doc, XmlNode node, VeiculosTransp veic)
        {
            Utils.insertIfNotEmpty(doc, node, "placa", veic.Placa);
            Utils.insertIfNotEmpty(doc, node, "UF", veic.UF);
            Utils.insertIfNotEmpty(doc, node, "RNTC", veic.RNTC);
        }

        /// <summary>
        /// The vehicle element is attached only when plate, UF or RNTC produced a child.
        /// </summary>
        private void getVeiculoTransp(XmlDocument doc, XmlNode node, VeiculoTransp veic)
        {
            var veicTransp = doc.CreateElement("veicTransp");
            getVeiculos(doc, veicTransp, veic);
            if (veicTransp.ChildNodes.Count > 0)
            {
                doc.appendChild(node, veicTransp);
            }
        }

        /// <summary>
        /// Called once per trailer; each non-empty trailer becomes its own reboque element.
        /// </summary>
        private void getReboque(XmlDocument doc, XmlNode node, Reboque reboque)
        {
            var nodeReboque = doc.CreateElement("reboque");
            getVeiculos(doc, nodeReboque, reboque);
            if (nodeReboque.ChildNodes.Count > 0)
            {
                doc.appendChild(node, nodeReboque);
            }
        }

        /// <summary>
        /// Builds one vol element and attaches it only if some field produced a child.
        /// </summary>
        private void getVolume(XmlDocument doc, XmlNode node, Volume vol)
        {
            var nodeVol = doc.CreateElement("vol");
            // A zero or negative quantity leaves qVol out.
            if (vol.Quantidade > 0)
            {
                Utils.insertIfNotEmpty(doc, nodeVol, "qVol", vol.Quantidade.ToString());
            }
            Utils.insertIfNotEmpty(doc, nodeVol, "esp", vol.Especie);
            Utils.insertIfNotEmpty(doc, nodeVol, "marca", vol.Marca);
            Utils.insertIfNotEmpty(doc, nodeVol, "nVol", vol.Numeracao);
            Utils.insertIfNotEmpty(doc, nodeVol, "pesoL", vol.Peso_Liquido.dec2str(3, false));
            Utils.insertIfNotEmpty(doc, nodeVol, "pesoB", vol.Peso_Bruto.dec2str(3, false));
            // The Count check only guards the loop; an empty list adds no lacres.
            if (vol.Lacres.Count > 0)
            {
                // Each seal goes in its own lacres element, which holds a single nLacre.
                foreach (var lacre in vol.Lacres)
                {
                    var lacres = doc.CreateElement("lacres");
                    nodeVol.AppendChild(lacres);
                    Utils.insertIfNotEmpty(doc, lacres, "nLacre", lacre);
                }
            }
            // A volume with all fields empty and no seals is dropped.
            if (nodeVol.ChildNodes.Count > 0)
            {
                doc.appendChild(node, nodeVol);
            }
        }

        /// <summary>
        /// Builds the NFe root and its infNFe, then either signs it or stores it as it is. In both
        /// paths, an emitter UF of "MT" passes the text through RemoverAcentos first.
        /// </summary>
        private void nfeSerialize()
        {
            var doc = new XmlDocument();
            doc.PreserveWhitespace = false;
            XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            XmlElement raiz = doc.CreateElement("NFe");
            // The namespace is set as a plain xmlns attribute on a root created without one.
            // Signing and validation both work from the serialized text (InnerXml), where the
            // attribute appears as a namespace declaration.
            raiz.SetAttribute("xmlns", NFe.NFeNamespace);
            doc.AppendChild(xmldecl);
            doc.AppendChild(raiz);

            // Besides writing XML, this sets Chave and Digito_Verificador on the model and
            // renumbers items. The model is therefore changed by serialization.
            getInfoNFe(doc, raiz);
           
            //assina somente se houver certificad e estiver previamente preenchido
            if (_certificate != null)
            {
                //fora do MT assina com o texto original; no MT assina sem acentos e caracteres especiais
                if (_nfe.InfoNfe.Identificacao.Uf != "MT")
                {
                    // The signer gets the document text and the "infNFe" element name. Document
                    // becomes the signed document it returns, and _msg its result message.
                    var ass = new AssinaturaDigital();
                    ass.Assinar(doc.InnerXml, "infNFe", _certificate);
                    _msg = ass.mensagemResultado;
                    _document = ass.XMLDocAssinado;
                }
                else
                {
                    //vai enviar sem os acentos que estavam sendo rejeitados no MT
                    var ass = new AssinaturaDigital();
                    // The accent-stripped text is reloaded into a second document before signing,
                    // so the original doc is left unchanged.
                    var doc2 = new XmlDocument();
                    doc2.PreserveWhitespace = false;
                    doc2.LoadXml(Utils.RemoverAcentos(doc.InnerXml));
                    ass.Assinar(doc2.InnerXml, "infNFe", _certificate);
                    _msg = ass.mensagemResultado;
                    _document = ass.XMLDocAssinado;
                }
            }
            else
            {
                // Unsigned output follows the same MT rule, so a signed and an unsigned build hold
                // the same text apart from the signature.
                if (_nfe.InfoNfe.Identificacao.Uf != "MT")
                    _document = doc;
                else
                {
                    var doc2 = new XmlDocument();
                    doc2.PreserveWhitespace = false;
                    doc2.LoadXml(Utils.RemoverAcentos(doc.InnerXml));
                    _document = doc2;
                }
            }
        }

        /// <summary>
        /// Writes infNFe with its versao and Id attributes, then every section in a fixed order.
        /// That order becomes the element order that Validate checks against the schemas.
        /// </summary>
        private void getInfoNFe(XmlDocument doc, XmlNode node)
        {
            var infNFe = doc.CreateElement("infNFe");
            var attVersao = doc.CreateAttribute("versao");
            var attId = doc.CreateAttribute("Id");
            infNFe.Attributes.Append(attVersao);
            infNFe.Attributes.Append(attId);
            // infNFe is attached before its attributes get their text, which is fine because the
            // attribute objects are already appended.
            doc.appendChild(node, infNFe);
            attVersao.InnerText = _versao;
            // The key must be computed before getIdentificacao runs, because ide's cDV reads the
            // Digito_Verificador this call sets.
            attId.InnerText = string.Format("NFe{0}", calcChaveNfe(_nfe.InfoNfe, _versao,_geraCodigoBarra));
            getIdentificacao(doc, infNFe);
            getEmitente(doc, infNFe);
            getDestinatario(doc, infNFe);
            getRetirada(doc, infNFe);
            getEntrega(doc, infNFe);
            //BA
            if (_nfe.InfoNfe.Emitente.Endereco.Uf == "BA")
            {
                // Only for an emitter in "BA", an autXML element holding a fixed CNPJ is added
                // after entrega.
                getContador(doc, infNFe);
            }
            // Items are renumbered from 1 in list order, overwriting any N_Item already on the
            // model.
            int contProd = 1;
            foreach (var item in _nfe.InfoNfe.Produtos)
            {
                item.N_Item = contProd++;
                getItemNFe(doc, infNFe, item);
            }
            // Totals come after every det, followed by transport, billing, purchase, additional
            // info, export and protocol.
            getTotal(doc, infNFe);
            getTransporte(doc, infNFe);
            getCobranca(doc, infNFe);
            getCompra(doc, infNFe);
            getInfoAdicional(doc, infNFe);
            getExporta(doc, infNFe);
            // When the model holds a protocol, infProt is written inside infNFe. setInfoNFe's
            // first infProt path reads it back from there.
            getProtocolo(doc, infNFe);
        }

        /// <summary>
        /// Builds ide detached and appends it at the end. The version decides date formats,
        /// 3.10-only tags, and where NFref goes.
        /// </summary>
        private void getIdentificacao(XmlDocument doc, XmlNode node)
        {
            var nodeIde = doc.CreateElement("ide");
            Utils.insertXmlElement(doc, nodeIde, "cUF", Extensions.uf2codIBGE(_nfe.InfoNfe.Identificacao.Uf)); //Código da UF do emitente do Documento Fiscal
            // The "0#######" format pads to at least eight digits, e.g. 1234 becomes "00001234".
            Utils.insertXmlElement(doc, nodeIde, "cNF", _nfe.InfoNfe.Identificacao.Codigo.ToString("0#######")); //Código Numérico que compõe a Chave de Acesso
            Utils.insertXmlElement(doc, nodeIde, "natOp", _nfe.InfoNfe.Identificacao.NatOp); //Descrição da Natureza da Operação
            Utils.insertXmlElement(doc, nodeIde, "indPag", ((int)_nfe.InfoNfe.Identificacao.Pgto).ToString()); //Indicador da forma de pagamento --- alterado na V1.12 para opcional
            // Model padded to two digits; series and number are written unpadded.
            Utils.insertXmlElement(doc, nodeIde, "mod", (_nfe.InfoNfe.Identificacao.Modelo.ToString("0#"))); //Código do modelong do Documento Fiscal
            Utils.insertXmlElement(doc, nodeIde, "serie", (_nfe.InfoNfe.Identificacao.Serie).ToString()); //Série do Documento Fiscal
            Utils.insertXmlElement(doc, nodeIde, "nNF", (_nfe.InfoNfe.Identificacao.Numero).ToString()); // Numeração do DANFE.
            if (_versao == "3.10")
            {
                // 3.10 uses a single date-time with the UTC offset (zzz, e.g. -03:00). Older
                // layouts write the date alone.
                Utils.insertXmlElement(doc, nodeIde, "dhEmi", _nfe.InfoNfe.Identificacao.Emissao.ToString("yyyy-MM-ddTHH:mm:sszzz")); 
            }
            else
            {
                Utils.insertXmlElement(doc, nodeIde, "dEmi", _nfe.InfoNfe.Identificacao.Emissao.ToString("yyyy-MM-dd")); 
            }

            //Efetua a inserção somente se a data de entrada for superior a 01/08/2009
            if (_versao == "3.10")
            {
                // A default DateTime is earlier than the cutoff, so an exit date that was never
                // set leaves the tag out in every version.
                if (_nfe.InfoNfe.Identificacao.Saida_entrada > DateTime.Parse("2009-08-01"))
                {
                    Utils.insertXmlElement(doc, nodeIde, "dhSaiEnt", _nfe.InfoNfe.Identificacao.Saida_entrada.ToString("yyyy-MM-ddTHH:mm:sszzz"));
                }
            }
            else
            {
                if (_nfe.InfoNfe.Identificacao.Saida_entrada > DateTime.Parse("2009-08-01"))
                {
                    Utils.insertXmlElement(doc, nodeIde, "dSaiEnt", _nfe.InfoNfe.Identificacao.Saida_entrada.ToString("yyyy-MM-dd")); //Data de Entrada ou Saída
                    Utils.insertXmlElement(doc, nodeIde, "hSaiEnt", _nfe.InfoNfe.Identificacao.Saida_entrada.ToString("HH:mm:ss")); //Data de Entrada ou Saída
                }
            }
            Utils.insertXmlElement(doc, nodeIde, "tpNF", ((int)_nfe.InfoNfe.Identificacao.Tipo).ToString()); //Tipo de Operação
            if (_versao == "3.10")
            {
                // Same UF for emitter and recipient gives 1. Otherwise a recipient UF of "EX"
                // gives 3, and anything else gives 2.
                var idDest = (_nfe.InfoNfe.Emitente.Endereco.Uf == _nfe.InfoNfe.Destinatario.Endereco.Uf)
                                 ? 1
                                 : (_nfe.InfoNfe.Destinatario.Endereco.Uf == "EX" ? 3 : 2);  //Identificador de local de destino da operação (1-interno, 2-interestadual, 3-exterior)
                Utils.insertXmlElement(doc, nodeIde, "idDest", idDest.ToString()); //Identificador de Local de Destino da Operação
            }
            // The "0######" format pads the municipality code to seven digits.
            Utils.insertXmlElement(doc, nodeIde, "cMunFG", _nfe.InfoNfe.Identificacao.Codigo_Municipio.ToString("0######")); //Código do Município de ocorrência do Fato Gerador (utilizar as tabelas do IBGE)
            // Before 3.10, NFref sits after cMunFG; in 3.10 it moves after verProc.
            if (_versao != "3.10")
            {
                getReferencia(doc, nodeIde);
            }
            Utils.insertXmlElement(doc, nodeIde, "tpImp", ((int)_nfe.InfoNfe.Identificacao.Formato_impressao).ToString()); //Formato de Impressao do DANFE - Passando os valores: 1-Retrato 2-Paisagem
            Utils.insertXmlElement(doc, nodeIde, "tpEmis", ((int)_nfe.InfoNfe.Identificacao.Forma_emissao).ToString()); //Forma de Emissao da NF-e - Passando os valores 1-Normal ou 2-Contigência FS ou 5-Contingência DPEC
            Utils.insertXmlElement(doc, nodeIde, "cDV", (_nfe.InfoNfe.Identificacao.Digito_Verificador).ToString()); //Dígito Verificador da Chave de Acesso
            Utils.insertXmlElement(doc, nodeIde, "tpAmb", ((int)_nfe.InfoNfe.Identificacao.Ambiente).ToString()); //Ambiente onde será transmitida a NF-e - Passando os valores 1-Produção ou 2-Homologação        
            Utils.insertXmlElement(doc, nodeIde, "finNFe", ((int)_nfe.InfoNfe.Identificacao.Finalidade).ToString()); //Finalidade do DANFE - Passando os valores 1-NF-e normal ou 2- NF-e complementar ou 3- NF-e de ajuste
            if (_versao == "3.10")
            {
                Utils.insertXmlElement(doc, nodeIde, "indFinal", ((int)_nfe.InfoNfe.Identificacao.Consumidor).ToString());
                Utils.insertXmlElement(doc, nodeIde, "indPres", ((int)_nfe.InfoNfe.Identificacao.PresencaConsumidor).ToString()); 
            }
            Utils.insertXmlElement(doc, nodeIde, "procEmi", ((int)_nfe.InfoNfe.Identificacao.Processo).ToString());
            // verProc is always the literal "0.1".
            Utils.insertXmlElement(doc, nodeIde, "verProc", "0.1");
            if (_versao == "3.10")
            {
                getReferencia(doc, nodeIde);
            }
            // Appended only after all children are written, so ide ends up where getInfoNFe
            // expects it.
            node.AppendChild(nodeIde);
        }

        private void getReferencia(XmlDocument doc, XmlElement ide)
        {
            // All refNFe entries are written before the refNF groups. In 1.10 they share one NFref
            // element; from 2.00 on each gets its own. Nothing is written when both lists are empty.
            if (_nfe.InfoNfe.Identificacao.Referencia_nfe.Count > 0 || _nfe.InfoNfe.Identificacao.Referencia_nf.Count > 0)
            {
                var nodeNF = doc.CreateElement("NFref");
                ide.AppendChild(nodeNF);
                foreach (var nfe in _nfe.InfoNfe.Identificacao.Referencia_nfe)
                {
                    // The first entry reuses the NFref created above because it is still empty.
                    // For example, in 2.00 two refNFe entries and one refNF give three NFref
                    // elements, while 1.10 puts all three in one.
                    if (_versao != "1.10" && nodeNF.HasChildNodes) ide.AppendChild(nodeNF = doc.CreateElement("NFref"));
                    Utils.insertXmlElement(doc, nodeNF, "refNFe", nfe.ToString());
                }
                foreach (var notaRef in _nfe.InfoNfe.Identificacao.Referencia_nf)
                {
                    if (_versao != "1.10" && nodeNF.HasChildNodes) ide.AppendChild(nodeNF = doc.CreateElement("NFref"));
                    var nodeRef = doc.CreateElement("refNF");
                    nodeNF.AppendChild(nodeRef);
                    Utils.insertXmlElement(doc, nodeRef, "cUF", notaRef.Uf.uf2codIBGE());
                    // The "0###" format pads year-month to four digits.
                    Utils.insertXmlElement(doc, nodeRef, "AAMM", notaRef.Ano_mes.ToString("0###"));
                    Utils.insertXmlElement(doc, nodeRef, "CNPJ", notaRef.Cnpj);
                    Utils.insertXmlElement(doc, nodeRef, "mod", notaRef.Modelo);
                    Utils.insertXmlElement(doc, nodeRef, "serie", notaRef.Serie.ToString());
                    // The referenced number is padded to nine digits, while the series is written
                    // unpadded.
                    Utils.insertXmlElement(doc, nodeRef, "nNF", notaRef.Numero.int2str(9));
                }
            }
        }

        /// <summary>
        /// The emitter gets identity, trade name and enderEmit through getPessoa, then IE and its
        /// optional registrations.
        /// </summary>
        private void getEmitente(XmlDocument doc, XmlNode node)
        {
            var nodeEmit = doc.CreateElement("emit");
            node.AppendChild(nodeEmit);
            getPessoa(doc, nodeEmit, _nfe.InfoNfe.Emitente, "enderEmit", true); //CNPJ //CPF //xNome //enderEmit
            Utils.insertXmlElement(doc, nodeEmit, "IE", _nfe.InfoNfe.Emitente.IE); //IE
            Utils.insertIfNotEmpty(doc, nodeEmit, "IEST", _nfe.InfoNfe.Emitente.IE_ST); //IE do Substituto Tributario
            Utils.insertIfNotEmpty(doc, nodeEmit, "IM", _nfe.InfoNfe.Emitente.IM); //Inscrição Municipal
            Utils.insertIfNotEmpty(doc, nodeEmit, "CNAE", _nfe.InfoNfe.Emitente.CNAE); //CNAE Fiscal
            if (_versao != "1.10")
            {
                // CRT is mandatory from 2.00 on and absent in 1.10.
                Utils.insertXmlElement(doc, nodeEmit, "CRT", _nfe.InfoNfe.Emitente.CRT.ToString());
            }
        }

        /// <summary>
        /// Writes a single autXML with a fixed CNPJ. getInfoNFe calls it only for emitters in "BA".
        /// </summary>
        private void getContador(XmlDocument doc, XmlNode node)
        {
            var nodeEmit = doc.CreateElement("autXML");
            node.AppendChild(nodeEmit);
            Utils.insertXmlElement(doc, nodeEmit, "CNPJ", "00000000000191");
        }

        /// <summary>
        /// The recipient never gets a trade name, because getPessoa is called with false.
        /// </summary>
        private void getDestinatario(XmlDocument doc, XmlNode node)
        {
            var nodeDest = doc.CreateElement("dest");
            node.AppendChild(nodeDest);
            getPessoa(doc, nodeDest, _nfe.InfoNfe.Destinatario, "enderDest", false);
            if (_versao == "3.10")
            {
                // indIEDest is written as the raw Contribuinte text and exists only in 3.10.
                Utils.insertXmlElement(doc, nodeDest, "indIEDest",_nfe.InfoNfe.Destinatario.Contribuinte); 
            }
            // IE is left out only when it equals the empty string.
            if (_nfe.InfoNfe.Destinatario.IE != "")
            {
                Utils.insertXmlElement(doc, nodeDest, "IE", _nfe.InfoNfe.Destinatario.IE);
            }
            Utils.insertIfNotEmpty(doc, nodeDest, "ISUF", _nfe.InfoNfe.Destinatario.Suframa);
            if (_versao != "1.10")
            {
                Utils.insertIfNotEmpty(doc, nodeDest, "email", _nfe.InfoNfe.Destinatario.Email);
            }
            // In 3.10, the recipient's municipal registration is written only when the totals hold
            // a positive ISSQN service value.
            if (_versao == "3.10" && _nfe.InfoNfe.Totais.ISSQN != null && _nfe.InfoNfe.Totais.ISSQN.Servico > 0)
            {
                Utils.insertIfNotEmpty(doc, nodeDest, "IM", _nfe.InfoNfe.Destinatario.IM);
            }
        }

        /// <summary>
        /// The retirada element is built detached and attached only if getLocal wrote something; a
        /// place with an empty street is dropped.
        /// </summary>
        private void getRetirada(XmlDocument doc, XmlNode node)
        {
            if (_nfe.InfoNfe.Retirada != null)
            {
                var nodeRetirada = doc.CreateElement("retirada");
                getLocal(doc, nodeRetirada, _nfe.InfoNfe.Retirada);
                if (nodeRetirada.ChildNodes.Count > 0)
                {
                    doc.appendChild(node, nodeRetirada);
                }
            }
        }

        /// <summary>
        /// Same rule as getRetirada, for the delivery place.
        /// </summary>
        private void getEntrega(XmlDocument doc, XmlNode node)
        {
            if (_nfe.InfoNfe.Entrega != null)
            {
                var nodeEntrega = doc.CreateElement("entrega");
                getLocal(doc, nodeEntrega, _nfe.InfoNfe.Entrega);
                if (nodeEntrega.ChildNodes.Count > 0)
                {
                    doc.appendChild(node, nodeEntrega);
                }
            }
        }

        /// <summary>
        /// Writes billing as either an invoice (fat) or a list of instalments (dup), never both.
        /// </summary>
        private void getCobranca(XmlDocument doc, XmlNode node)
        {
            var nodeCobr = doc.CreateElement("cobr");
            // A positive gross value selects the invoice form and ignores Duplicatas. setCobranca
            // mirrors this by reading fat first.
            if (_nfe.InfoNfe.Cobranca.Valor_Bruto > 0)
            {
                var nodeFat = doc.CreateElement("fat");
                Utils.insertXmlElement(doc, nodeFat, "nFat", _nfe.InfoNfe.Cobranca.Numero);
                Utils.insertXmlElement(doc, nodeFat, "vOrig", _nfe.InfoNfe.Cobranca.Valor_Bruto.dec2str(2, true));
                // The discount is written only when positive.
                if (_nfe.InfoNfe.Cobranca.Desconto > 0)
                {
                    Utils.insertXmlElement(doc, nodeFat, "vDesc", _nfe.InfoNfe.Cobranca.Desconto.dec2str(2, true));
                }
                Utils.insertXmlElement(doc, nodeFat, "vLiq", _nfe.InfoNfe.Cobranca.Valor_Liquido.dec2str(2, true));
                nodeCobr.AppendChild(nodeFat);
            }
            else
            {
                // Runs only when there is no gross value. Each instalment writes nDup only when
                // its number is not the empty string.
                foreach (var dup in _nfe.InfoNfe.Cobranca.Duplicatas)
                {
                    var nodeDup = doc.CreateElement("dup");
                    if (dup.Numero != "")
                    {
                        Utils.insertXmlElement(doc, nodeDup, "nDup", dup.Numero);
                    }
                    Utils.insertXmlElement(doc, nodeDup, "dVenc", dup.Vencimento.ToString("yyyy-MM-dd"));
                    Utils.insertXmlElement(doc, nodeDup, "vDup", dup.Valor.dec2str(2, true));
                    nodeCobr.AppendChild(nodeDup);
                }
            }
            // cobr is attached only when it received fat or at least one dup.
            if (nodeCobr.ChildNodes.Count > 0)
            {
                doc.appendChild(node, nodeCobr);
            }
        }

        /// <summary>
        /// Writes one det with nItem, prod, imposto and optional infAdProd. Inside imposto the
        /// order is vTotTrib, then ICMS with IPI or ISSQN, then II, PIS, PISST, COFINS, COFINSST
        /// and ICMSUFDest.
        /// </summary>
        private void getItemNFe(XmlDocument doc, XmlNode node, ItemNFe p_item)
        {
            var nodeDet = doc.CreateElement("det");
            var nodeImposto = doc.CreateElement("imposto");
            var attNItem = doc.CreateAttribute("nItem");
            attNItem.InnerText = p_item.N_Item.ToString();
            nodeDet.Attributes.Append(attNItem);
            doc.appendChild(node, nodeDet);
            getProduto(doc, nodeDet, p_item.Produto);
            // imposto is appended after prod and before infAdProd.
            nodeDet.AppendChild(nodeImposto);

            // The item-level vTotTrib is written only in 3.10 and only when positive.
            if (_versao == "3.10" && p_item.Produto.TotTrib>0)
            {
                Utils.insertXmlElement(doc, nodeImposto, "vTotTrib", p_item.Produto.TotTrib.dec2str(2, true));
            }

            // An item is either a product, with ICMS and optional IPI, or a service, with ISSQN.
            if (p_item.ISSQN == null)
            {
                getICMS(doc, nodeImposto, p_item.ICMS);
                if (p_item.IPI != null)
                {
                    getIPI(doc, nodeImposto, p_item.IPI);
                }
            }
            else
            {
                getISSQN(doc, nodeImposto, p_item.ISSQN);
            }
            if (p_item.II != null)
            {
                getII(doc, nodeImposto, p_item.II);
            }
            // PIS and COFINS are always written. getPISST and getCOFINSST skip null values on
            // their own.
            getPIS(doc, nodeImposto, p_item.PIS);
            getPISST(doc, nodeImposto, p_item.PIS_ST);
            getCOFINS(doc, nodeImposto, p_item.COFINS);
            getCOFINSST(doc, nodeImposto, p_item.COFINS_ST);

            // The interstate destination group comes last inside imposto.
            if (p_item.ICMSInter != null)
            {
                getICMSINTERESTAUAL(doc, nodeImposto, p_item.ICMSInter);
            }

            // infAdProd goes under det after imposto.
            getInfoAdic(doc, nodeDet, p_item.Informacao_Adic);
        }

        /// <summary>
        /// total is always written. Its children depend on which totals exist, and ISSQNtot appears
        /// only for a positive service value.
        /// </summary>
        private void getTotal(XmlDocument doc, XmlNode node)
        {
            var total = _nfe.InfoNfe.Totais;
            var nodeTotal = doc.CreateElement("total");
            doc.appendChild(node, nodeTotal);
            if (total.ICMS != null)
            {
                getICMSTotal(doc, nodeTotal, total.ICMS);
            }
            if (total.ISSQN != null && total.ISSQN.Servico > 0)
            {
                getISSQNTotal(doc, nodeTotal, total.ISSQN);
            }
            if (total.Retencoes != null)
            {
                getRetencoes(doc, nodeTotal, total.Retencoes);
            }
        }

        /// <summary>
        /// transp always gets modFrete. Carrier, withholding, vehicle, trailers and volumes follow
        /// in that order when present.
        /// </summary>
        private void getTransporte(XmlDocument doc, XmlNode node)
        {
            var transporte = _nfe.InfoNfe.Transporte;
            var nodeTransporte = doc.CreateElement("transp");
            doc.appendChild(node, nodeTransporte);
            Utils.insertXmlElement(doc, nodeTransporte, "modFrete", ((int)transporte.Modalidade).ToString()); //9-Sem Frete
            if (transporte.Transportador != null)
            {
                // A carrier with both CNPJ and CPF equal to the empty string is skipped entirely.
                if (transporte.Transportador.CNPJ != "" || transporte.Transportador.CPF != "")
                {
                    getTransportador(doc, nodeTransporte, transporte.Transportador);
                }
            }
            if (transporte.Retencao != null)
            {
                getRetencoes(doc, nodeTransporte, transporte.Retencao);
            }
            if (transporte.Veiculo != null)
            {
                getVeiculoTransp(doc, nodeTransporte, transporte.Veiculo);
            }
            if (transporte.Reboque != null)
            {
                // Each trailer and then each volume produces its own element, in list order.
                foreach (var reboque in transporte.Reboque)
                {
                    getReboque(doc, nodeTransporte, reboque);
                }
            }
            if (transporte.Volume != null)
            {
                foreach (var vol in transporte.Volume)
                {
                    getVolume(doc, nodeTransporte, vol);
                }
            }
        }

        /// <summary>
        /// compra is attached when the model has one, even if all three texts are empty.
        /// </summary>
        private void getCompra(XmlDocument doc, XmlNode node)
        {
            var compra = _nfe.InfoNfe.Compra;
            if (compra != null)
            {
                var nodeCompra = doc.CreateElement("compra");
                doc.appendChild(node, nodeCompra);
                Utils.insertIfNotEmpty(doc, nodeCompra, "xNEmp", compra.Info_Empenho);
                Utils.insertIfNotEmpty(doc, nodeCompra, "xPed", compra.Info_Pedido);
                Utils.insertIfNotEmpty(doc, nodeCompra, "xCont", compra.Info_Contrato);
            }
        }

        /// <summary>
        /// infAdic is attached whenever the model has one, even if both texts end up empty.
        /// </summary>
        private void getInfoAdicional(XmlDocument doc, XmlNode node)
        {
            var adic = _nfe.InfoNfe.Informacoes_Adicionais;
            if (adic != null)
            {
                var nodeInfo = doc.CreateElement("infAdic");
                doc.appendChild(node, nodeInfo);
                // Fiscal and taxpayer texts go through MaxLenght with limits 256 and 5000, then
                // through Clear, before being written.
                Utils.insertIfNotEmpty(doc, nodeInfo, "infAdFisco", adic.Info_Fisco.MaxLenght(256).Clear());
                Utils.insertIfNotEmpty(doc, nodeInfo, "infCpl", adic.Info_Contribuinte.MaxLenght(5000).Clear());
            }
        }

        /// <summary>
        /// Export data is version-specific. For 2.00 and 3.10 it writes their tags; for any other
        /// version the exporta element stays empty.
        /// </summary>
        private void getExporta(XmlDocument doc, XmlNode node)
        {
            var exporta = _nfe.InfoNfe.Exportacao;
            if (exporta != null)
            {
                var nodeExporta = doc.CreateElement("exporta");
                doc.appendChild(node, nodeExporta);
                // 2.00 uses UFEmbarq and xLocEmbarq, both with a limit of 60.
                if (_versao == "2.00")
                {
                    Utils.insertIfNotEmpty(doc, nodeExporta, "UFEmbarq", exporta.Uf_Embarq.MaxLenght(60).Clear());
                    Utils.insertIfNotEmpty(doc, nodeExporta, "xLocEmbarq", exporta.Local_Embarq.MaxLenght(60).Clear());
                }
                else if (_versao == "3.10")
                {
                    // 3.10 renames the tags and limits the UF to 2 characters; it also adds
                    // xLocDespacho.
                    Utils.insertIfNotEmpty(doc, nodeExporta, "UFSaidaPais", exporta.Uf_Embarq.MaxLenght(2).Clear());
                    Utils.insertIfNotEmpty(doc, nodeExporta, "xLocExporta", exporta.Local_Embarq.MaxLenght(60).Clear());
                    Utils.insertIfNotEmpty(doc, nodeExporta, "xLocDespacho", exporta.Local_Despacho.MaxLenght(60).Clear()); 
                }
            }
        }

        /// <summary>
        /// Writes the authorization data inside infNFe, so a re-serialized parsed invoice keeps its
        /// protocol. Each field goes through insertIfNotEmpty.
        /// </summary>
        private void getProtocolo(XmlDocument doc, XmlNode node)
        {
            var proto = _nfe.InfoNfe.Protocolo;
            if (proto != null)
            {
                var nodeProto = doc.CreateElement("infProt");
                doc.appendChild(node, nodeProto);
                Utils.insertIfNotEmpty(doc, nodeProto, "tpAmb", ((int)proto.Ambiente).ToString());
                Utils.insertIfNotEmpty(doc, nodeProto, "verAplic", proto.VersaoAplic);
                Utils.insertIfNotEmpty(doc, nodeProto, "chNFe", proto.Chave);
                Utils.insertIfNotEmpty(doc, nodeProto, "dhRecbto", proto.Data_Autorizada.ToString("yyyy-MM-ddTHH:mm:ss"));
                Utils.insertIfNotEmpty(doc, nodeProto, "nProt", proto.Numero_Protocolo);
                Utils.insertIfNotEmpty(doc, nodeProto, "digVal", proto.DigValue);
                Utils.insertIfNotEmpty(doc, nodeProto, "cStat", proto.Status_Protocolo.ToString());
                Utils.insertIfNotEmpty(doc, nodeProto, "xMotivo", proto.Motivo_Protocolo);
            }
        }

        #endregion classe serializers

        #region classe deserializers

        /// <summary>
        ///     Carrega os dados de um item da NFe
        /// </summary>
        /// <param name="item">
        ///     <det>
        ///         nodo que representa um item da NFe
        ///     </det>
        /// </param>
        /// <returns></returns>
        private Produto setProduto(XmlNode item)
        {
            // Fills a new Produto from the det's prod element; item is the det node, not prod.
            Produto prod = new Produto();
            // Every binder below is rooted at prod, so its paths are relative to it.
            XmlNode prodItem = item.SelectSingleNode("./nfe:prod", _nsmgr);
            XmlBinder xml = new XmlBinder(prodItem, _nsmgr, prod);
            // indTot is read as text, and only "1" counts as true.
            string cIndTt = Utils.getElementText(prodItem, _nsmgr, "./nfe:indTot");
            prod.IndTotal = cIndTt == "1";
            xml.SetValue("./nfe:cProd", "Codigo");
            xml.SetValue("./nfe:cEAN", "EAN");
            xml.SetValue("./nfe:xProd", "Descricao");
            xml.SetValue("./nfe:NCM", "NCM");
            xml.SetValue("./nfe:EXTIPI", "Ex_tipi");
            // Tags that a given layout lacks, such as genero outside 1.10, are simply not present
            // in the XML.
            xml.SetValue("./nfe:genero", "Genero");
            xml.SetValue("./nfe:CFOP", "CFOP");
            xml.SetValue("./nfe:uCom", "Unidade");
            xml.SetValue("./nfe:qCom", "Quantidade");
            xml.SetValue("./nfe:vUnCom", "Valor_unitario");
            xml.SetValue("./nfe:cEANTrib", "EAN_Tributario");
            xml.SetValue("./nfe:uTrib", "Unidade_Tributaria");
            xml.SetValue("./nfe:qTrib", "Qtd_Tributaria");
            xml.SetValue("./nfe:vUnTrib", "Valor_Unit_tributaria");
            xml.SetValue("./nfe:vFrete", "Frete");
            xml.SetValue("./nfe:vSeg", "Seguro");
            xml.SetValue("./nfe:vDesc", "Desconto");
            xml.SetValue("./nfe:vOutro", "OutrasDesp");
            xml.SetValue("./nfe:xPed", "NumPedido");
            xml.SetValue("./nfe:nItemPed", "NumItemPedido");
            xml.SetValue("./nfe:nFCI", "NumFCI");
            // nRECOPI is read into NumRECOPI, though getProduto never writes that tag.
            xml.SetValue("./nfe:nRECOPI", "NumRECOPI");
            // Each DI element becomes a DeclaracaoImportacao with its adi children, added in
            // document order.
            foreach (XmlNode nodeDI in prodItem.SelectNodes("./nfe:DI", _nsmgr))
            {
                var di = new DeclaracaoImportacao();
                XmlBinder xmlDI = new XmlBinder(nodeDI, _nsmgr, di);
                xmlDI.SetValue("./nfe:nDI", "Numero");
                xmlDI.SetValue("./nfe:dDI", "Data");
                xmlDI.SetValue("./nfe:xLocDesemb", "Local_Desembaraco");
                xmlDI.SetValue("./nfe:UFDesemb", "UF_Desembaraco");
                xmlDI.SetValue("./nfe:dDesemb", "Data_Desembaraco");
                xmlDI.SetValue("./nfe:tpViaTransp", "Via_Transporte");
                xmlDI.SetValue("./nfe:vAFRMM", "AFRMM");
                xmlDI.SetValue("./nfe:tpIntermedio", "TipoIntermedio");
                xmlDI.SetValue("./nfe:cExportador", "Codigo_Exportador");
                // Third-party CNPJ and UF are mapped to the properties that getDI writes them
                // from.
                xmlDI.SetValue("./nfe:CNPJ", "CNPJTerceito");
                xmlDI.SetValue("./nfe:UFTerceiro", "UFTerceito");
                //Adições
                foreach (XmlNode nodeAdic in nodeDI.SelectNodes("./nfe:adi", _nsmgr))
                {
                    var adic = new Adicao();
                    XmlBinder xmlAdic = new XmlBinder(nodeAdic, _nsmgr, adic);
                    xmlAdic.SetValue("./nfe:nAdicao", "Numero");
                    xmlAdic.SetValue("./nfe:nSeqAdic", "Sequencia");
                    xmlAdic.SetValue("./nfe:cFabricante", "CodigoFabricante");
                    xmlAdic.SetValue("./nfe:vDescDI","ValorDesconto");
                    di.Adicoes.Add(adic);
                }
                prod.DI.Add(di);
            }
            return prod;
        }

        /// <summary>
        ///     Carrega os dados do ICMS do item da NFe
        /// </summary>
        /// <param name="item">
        ///     <det>
        ///         nodo que representa um item da NFe
        ///     </det>
        /// </param>
        /// <returns></returns>
        private ICMS setICMS(XmlNode item)
        {
            // Takes the first child of ICMS, which is the ICMSnn or ICMSSNnnn group, and binds
            // every known field against it. Fields that the group lacks are not found by their
            // paths.
            XmlNode icmsItem = item.SelectSingleNode("./nfe:imposto/nfe:ICMS", _nsmgr).ChildNodes[0];
            ICMS icms = new ICMS();
            XmlBinder xml = new XmlBinder(icmsItem, _nsmgr, icms);
            xml.SetValue("./nfe:orig", "Origem");
            xml.SetValue("./nfe:CST", "CST");
            xml.SetValue("./nfe:modBC", "Modalidade");
            xml.SetValue("./nfe:pRedBC", "Perc_Reducao_Base");
            xml.SetValue("./nfe:vBC", "Base_ICMS");
            xml.SetValue("./nfe:pICMS", "Aliquota_ICMS");
            xml.SetValue("./nfe:vICMS", "Valor_ICMS");
            xml.SetValue("./nfe:modBCST", "Modalidade_ST");
            xml.SetValue("./nfe:pMVAST", "IVA");
            xml.SetValue("./nfe:pRedBCST", "Perc_Reducao_Base_ST");
            xml.SetValue("./nfe:vBCST", "Valor_Base_ST");
            xml.SetValue("./nfe:pICMSST", "Aliquota_ICMS_ST");
            xml.SetValue("./nfe:vICMSST", "Valor_ICMS_ST");
            xml.SetValue("./nfe:motDesICMS", "MotivoDesoneracao");
            xml.SetValue("./nfe:CSOSN", "CSOSN"); //usado simples nacional
            xml.SetValue("./nfe:pCredSN", "Aliquota_Credito_SN"); //usado simples nacional
            xml.SetValue("./nfe:vCredICMSSN", "Valor_Credito_ICMSSN"); //usado simples nacional
            xml.SetValue("./nfe:vBCSTRet", "Valor_Base_ICMS_ST_Ret");
            xml.SetValue("./nfe:vICMSSTRet", "Valor_ICMS_ST_Ret");
            //v3.10
            xml.SetValue("./nfe:vICMSOp", "ICMS_Operacao");
            xml.SetValue("./nfe:pDif", "Percen_Dif");
            xml.SetValue("./nfe:vICMSDif", "ICMS_Diferido");
            //SIMPLES NACIONAL
            if (icms.CSOSN > 0)
            {
                // getICMS switches on this cast value, so a parsed CSOSN reaches its SN_ branch
                // only if the enum member's number equals the code.
                icms.CST = (eTributacaoICMS) icms.CSOSN;
            }
            return icms;
        }

        /// <summary>
        ///     Carrega os dados do IPI do item da NFe
        /// </summary>
        /// <param name="item">
        ///     <det>
        ///         nodo que representa um item da NFe
        ///     </det>
        /// </param>
        /// <returns></returns>
        private IPI setIPI(XmlNode item)
        {
            // IPI holds common fields directly, plus one inner group whose tag begins with "IPI".
            XmlNode ipiItem = item.SelectSingleNode("./nfe:imposto/nfe:IPI", _nsmgr);
            IPI ipi = new IPI();
            XmlBinder xml = new XmlBinder(ipiItem, _nsmgr, ipi);
            xml.SetValue("./nfe:clEnq", "Enquadramento");
            xml.SetValue("./nfe:CNPJProd", "CNPJ_Produtor");
            xml.SetValue("./nfe:cSelo", "Codigo_Selo");
            xml.SetValue("./nfe:qSelo", "Quantidade_Selo");
            xml.SetValue("./nfe:cEnq", "Codigo_Enquadramento");
            // The inner IPITrib or IPINT is found by name prefix. Its fields go to the same IPI
            // object through a second binder.
            foreach (XmlNode node in ipiItem.ChildNodes)
            {
                if (node.Name.StartsWith("IPI"))
                {
                    XmlBinder _ipi = new XmlBinder(node, _nsmgr, ipi);
                    _ipi.SetValue("./nfe:CST", "CST");
                    _ipi.SetValue("./nfe:vBC", "Base_Calculo");
                    _ipi.SetValue("./nfe:pIPI", "Aliquota_IPI");
                    _ipi.SetValue("./nfe:qUnid", "Quantidade");
                    _ipi.SetValue("./nfe:vUnid", "Valor");
                    _ipi.SetValue("./nfe:vIPI", "Valor_IPI");
                }
            }
            return ipi;
        }

        /// <summary>
        ///     Carrega os dados do II do item da NFe
        /// </summary>
        /// <param name="item">
        ///     <det>
        ///         nodo que representa um item da NFe
        ///     </det>
        /// </param>
        /// <returns></returns>
        private II setII(XmlNode item)
        {
            // Binds the four II values directly under the II element.
            XmlNode iiItem = item.SelectSingleNode("./nfe:imposto/nfe:II", _nsmgr);
            II ii = new II();
            XmlBinder xml = new XmlBinder(iiItem, _nsmgr, ii);
            xml.SetValue("./nfe:vBC", "Base_Calculo");
            xml.SetValue("./nfe:vDespAdu", "DespAdu");
            xml.SetValue("./nfe:vII", "Valor");
            xml.SetValue("./nfe:vIOF", "IOF");
            return ii;
        }

        /// <summary>
        ///     Carrega os dados do PIS do item da NFe
        /// </summary>
        /// <param name="item">
        ///     <det>
        ///         nodo que representa um item da NFe
        ///     </det>
        /// </param>
        /// <returns></returns>
        private PIS setPIS(XmlNode item)
        {
            // Takes the first child of PIS, i.e. PISAliq, PISQtde, PISNT or PISOutr. An empty PIS
            // element yields null here.
            XmlNode pisItem = item.SelectSingleNode("./nfe:imposto/nfe:PIS", _nsmgr).ChildNodes[0];
            if (pisItem != null)
            {
                PIS pis = new PIS();
                XmlBinder xml = new XmlBinder(pisItem, _nsmgr, pis);
                xml.SetValue("./nfe:CST", "CST");
                xml.SetValue("./nfe:vBC", "Base_Calculo");
                xml.SetValue("./nfe:pPIS", "Aliquota");
                xml.SetValue("./nfe:qBCProd", "Quantidade");
                xml.SetValue("./nfe:vAliqProd", "Aliquota_Reais");
                xml.SetValue("./nfe:vPIS", "Valor");
                return pis;
            }
            else
            {
                // With no inner group, a blank PIS is returned; getPIS will later treat its zero
                // CST as SemIncidenciaContribuicao.
                return new PIS();
            }
        }

        /// <summary>
        ///     Carrega os dados do COFINS do item da NFe
        /// </summary>
        /// <param name="item">
        ///     <det>
        ///         nodo que representa um item da NFe
        ///     </det>
        /// </param>
        /// <returns></returns>
        private COFINS setCOFINS(XmlNode item)
        {
            // Same approach as setPIS for the COFINS group.
            XmlNode cofinsNode = item.SelectSingleNode("./nfe:imposto/nfe:COFINS", _nsmgr).ChildNodes[0];
            if (cofinsNode != null)
            {
                COFINS cofins = new COFINS();
                XmlBinder xml = new XmlBinder(cofinsNode, _nsmgr, cofins);
                xml.SetValue("./nfe:CST", "CST");
                xml.SetValue("./nfe:vBC", "Base_Calculo");
                xml.SetValue("./nfe:pCOFINS", "Aliquota");
                xml.SetValue("./nfe:qBCProd", "Quantidade");
                xml.SetValue("./nfe:vAliqProd", "Aliquota_Reais");
                xml.SetValue("./nfe:vCOFINS", "Valor");
                return cofins;
            }
            else
            {
                // A blank COFINS is returned when COFINS has no inner group.
                return new COFINS();
            }
        }

        /// <summary>
        ///     Carrega os dados do PIS ST do item da NFe
        /// </summary>
        /// <param name="item">
        ///     <det>
        ///         nodo que representa um item da NFe
        ///     </det>
        /// </param>
        /// <returns></returns>
        private PISST setPISST(XmlNode item)
        {
            // PISST carries its fields directly, with no inner group.
            XmlNode pisItem = item.SelectSingleNode("./nfe:imposto/nfe:PISST", _nsmgr);
            PISST pis = new PISST();
            XmlBinder xml = new XmlBinder(pisItem, _nsmgr, pis);
            xml.SetValue("./nfe:vBC", "Base_Calculo");
            xml.SetValue("./nfe:pPIS", "Aliquota");
            xml.SetValue("./nfe:qBCProd", "Quantidade");
            xml.SetValue("./nfe:vAliqProd", "Aliquota_Reais");
            xml.SetValue("./nfe:vPIS", "Valor");
            return pis;
        }

        /// <summary>
        ///     Carrega os dados do COFINS ST do item da NFe
        /// </summary>
        /// <param name="item">
        ///     <det>
        ///         nodo que representa um item da NFe
        ///     </det>
        /// </param>
        /// <returns></returns>
        private COFINSST setCOFINSST(XmlNode item)
        {
            // COFINSST carries its fields directly, like PISST.
            XmlNode cofinsNode = item.SelectSingleNode("./nfe:imposto/nfe:COFINSST", _nsmgr);
            COFINSST cofins = new COFINSST();
            XmlBinder xml = new XmlBinder(cofinsNode, _nsmgr, cofins);
            xml.SetValue("./nfe:vBC", "Base_Calculo");
            xml.SetValue("./nfe:pCOFINS", "Aliquota");
            xml.SetValue("./nfe:qBCProd", "Quantidade");
            xml.SetValue("./nfe:vAliqProd", "Aliquota_Reais");
            xml.SetValue("./nfe:vCOFINS", "Valor");
            return cofins;
        }

        /// <summary>
        ///     Carrega os dados do ICMS INTERESTAUAL do item da NFe
        /// </summary>
        /// <param name="item">
        ///     <det>
        ///         nodo que representa um item da NFe
        ///     </det>
        /// </param>
        /// <returns></returns>
        private ICMSINTERESTAUAL setICMSICMSINTERESTAUAL(XmlNode item)
        {
            // Binds the interstate destination fields from ICMSUFDest, using the same names
            // getICMSINTERESTAUAL writes.
            XmlNode cofinsNode = item.SelectSingleNode("./nfe:imposto/nfe:ICMSUFDest", _nsmgr);
            ICMSINTERESTAUAL icmsinter = new ICMSINTERESTAUAL();
            XmlBinder xml = new XmlBinder(cofinsNode, _nsmgr, icmsinter);
            xml.SetValue("./nfe:vBCUFDest", "Base_Calculo_ICMS_UF_Destino");
            xml.SetValue("./nfe:pFCPUFDest", "Perc_ICMS_FCP_UF_Destino");
            xml.SetValue("./nfe:pICMSUFDest", "Aliquota_ICMS_UF_Destino");
            xml.SetValue("./nfe:pICMSInter", "Aliquota_Inter_Envolvidas");
            xml.SetValue("./nfe:pICMSInterPart", "Perc_Prov_ICMS_Interestadual");
            xml.SetValue("./nfe:vFCPUFDest", "Valor_ICMS_FCP_UF_Destino");
            xml.SetValue("./nfe:vICMSUFDest", "Valor_ICMS_UF_Destino");
            xml.SetValue("./nfe:vICMSUFRemet", "Valor_ICMS_UF_Remetente");
            return icmsinter;
        }

        /// <summary>
        ///     Carrega os dados do ISSQN do item da NFe
        /// </summary>
        /// <param name="item">
        ///     <det>
        ///         nodo que representa um item da NFe
        ///     </det>
        /// </param>
        /// <returns></returns>
        private ISSQN setISSQN(XmlNode item)
        {
            // Binds the ISSQN fields, including the 3.10-only ones; paths that are absent in older
            // layouts simply find nothing.
            XmlNode issItem = item.SelectSingleNode("./nfe:imposto/nfe:ISSQN", _nsmgr);
            ISSQN iss = new ISSQN();
            XmlBinder xml = new XmlBinder(issItem, _nsmgr, iss);
            xml.SetValue("./nfe:vBC", "Base_Calculo");
            xml.SetValue("./nfe:vAliq", "Aliquota");
            xml.SetValue("./nfe:vISSQN", "Valor");
            xml.SetValue("./nfe:cMunFG", "Codidgo_municipio");
            xml.SetValue("./nfe:cListServ", "Codigo_LS");
            xml.SetValue("./nfe:cSitTrib", "Trib_ISS");
            xml.SetValue("./nfe:vDeducao", "Deducao");
            xml.SetValue("./nfe:vOutro", "Outro");
            xml.SetValue("./nfe:vDescIncond", "DescIncond");
            xml.SetValue("./nfe:vDescCond", "DescCond");
            xml.SetValue("./nfe:vISSRet", "ISSRet");
            xml.SetValue("./nfe:indISS", "indISS");
            xml.SetValue("./nfe:cServico", "Codigo_Servico");
            // cMun is mapped to the same property as cMunFG above.
            xml.SetValue("./nfe:cMun", "Codidgo_municipio");
            xml.SetValue("./nfe:cPais", "Codigo_pais");
            xml.SetValue("./nfe:nProcesso", "Processo");
            // Only "1" counts as an incentive, matching getISSQN, which writes "1" or "2".
            iss.Ind_Incentivo = Utils.getElementText(issItem, _nsmgr, "./nfe:indIncentivo") == "1";
            return iss;
        }

        /// <summary>
        /// Replaces Totais.Retencoes with values taken from total/retTrib; setTotal calls it only
        /// when retTrib exists.
        /// </summary>
        private void setRetTrib(XmlNode total)
        {
            _nfe.InfoNfe.Totais.Retencoes = new RetencoesTrib();
            XmlBinder xml = new XmlBinder(total, _nsmgr, _nfe.InfoNfe.Totais.Retencoes);
            xml.SetValue("./nfe:retTrib/nfe:vRetPIS", "PIS");
            xml.SetValue("./nfe:retTrib/nfe:vRetCOFINS", "COFINS");
            xml.SetValue("./nfe:retTrib/nfe:vRetCSLL", "CSLL");
            xml.SetValue("./nfe:retTrib/nfe:vBCIRRF", "Base_Calculo_IRRF");
            xml.SetValue("./nfe:retTrib/nfe:vIRRF", "IRRF");
            xml.SetValue("./nfe:retTrib/nfe:vBCRetPrev", "Base_INSS");
            xml.SetValue("./nfe:retTrib/nfe:vRetPrev", "INSS");
        }

        /// <summary>
        /// Replaces Totais.ISSQN with values taken from total/ISSQNtot.
        /// </summary>
        private void setISSTot(XmlNode total)
        {
            _nfe.InfoNfe.Totais.ISSQN = new ISSQNTotal();
            XmlBinder xml = new XmlBinder(total, _nsmgr, _nfe.InfoNfe.Totais.ISSQN);
            xml.SetValue("./nfe:ISSQNtot/nfe:vServ", "Servico");
            xml.SetValue("./nfe:ISSQNtot/nfe:vBC", "Base_Calculo");
            xml.SetValue("./nfe:ISSQNtot/nfe:vISS", "ISS");
            xml.SetValue("./nfe:ISSQNtot/nfe:vPIS", "PIS");
            xml.SetValue("./nfe:ISSQNtot/nfe:vCOFINS", "COFINS");
            xml.SetValue("./nfe:ISSQNtot/nfe:dCompet", "Data_prestacao");
            xml.SetValue("./nfe:ISSQNtot/nfe:vDeducao", "Deducao");
            xml.SetValue("./nfe:ISSQNtot/nfe:vOutro", "Outro");
            xml.SetValue("./nfe:ISSQNtot/nfe:vDescIncond", "Descincond");
            xml.SetValue("./nfe:ISSQNtot/nfe:vDescCond", "Desccond");
            xml.SetValue("./nfe:ISSQNtot/nfe:vISSRet", "Issret");
            xml.SetValue("./nfe:ISSQNtot/nfe:cRegTrib", "Regtrib");
        }

        /// <summary>
        /// Replaces Totais.ICMS with values taken from total/ICMSTot, including the 3.10
        /// destination totals when present.
        /// </summary>
        private void setICMSTot(XmlNode total)
        {
            _nfe.InfoNfe.Totais.ICMS = new ICMSTotal();
            XmlBinder xml = new XmlBinder(total, _nsmgr, _nfe.InfoNfe.Totais.ICMS);
                xml.SetValue("./nfe:ICMSTot/nfe:vBC", "Base_Calculo");
                xml.SetValue("./nfe:ICMSTot/nfe:vICMS", "Valor_ICMS");
                xml.SetValue("./nfe:ICMSTot/nfe:vICMSDeson", "ICMSDeson");
                xml.SetValue("./nfe:ICMSTot/nfe:vBCST", "Base_Calculo_ST");
                xml.SetValue("./nfe:ICMSTot/nfe:vST", "Valor_ST");
                xml.SetValue("./nfe:ICMSTot/nfe:vProd", "Total_Produtos_Servicos");
                xml.SetValue("./nfe:ICMSTot/nfe:vFrete", "Frete");
                xml.SetValue("./nfe:ICMSTot/nfe:vSeg", "Seguro");
                xml.SetValue("./nfe:ICMSTot/nfe:vDesc", "Desconto");
                xml.SetValue("./nfe:ICMSTot/nfe:vII", "Imposto_Importacao");
                xml.SetValue("./nfe:ICMSTot/nfe:vIPI", "IPI");
                xml.SetValue("./nfe:ICMSTot/nfe:vPIS", "PIS");
                xml.SetValue("./nfe:ICMSTot/nfe:vCOFINS", "COFINS");
                xml.SetValue("./nfe:ICMSTot/nfe:vOutro", "Outro");
                xml.SetValue("./nfe:ICMSTot/nfe:vICMSDeson", "ICMSDeson");
                xml.SetValue("./nfe:ICMSTot/nfe:vNF", "Total_NF");
                xml.SetValue("./nfe:ICMSTot/nfe:vTotTrib", "TotTrib");
                //v3.10
                xml.SetValue("./nfe:ICMSTot/nfe:vFCPUFDest", "Valor_ICMS_FCP_UF_Destino");
                xml.SetValue("./nfe:ICMSTot/nfe:vICMSUFDest", "Valor_ICMS_UF_Destino");
                xml.SetValue("./nfe:ICMSTot/nfe:vICMSUFRemet", "Valor_ICMS_UF_Remetente");
        }

        /// <summary> Carrega os dados dos volumes do transporte da NFe
        /// </summary>
        /// <param name="transporte">
        ///     <transp>
        ///         nodo que representa o transporte da NFe
        ///     </transp>
        /// </param>
        private void setVolumes(XmlNode transporte)
        {
            // The list is replaced even when there are no vol elements, so after parsing Volume is
            // empty rather than null.
            _nfe.InfoNfe.Transporte.Volume = new List<Volume>();
            foreach (XmlNode nodeVol in transporte.SelectNodes("./nfe:vol", _nsmgr))
            {
                var vol = new Volume();
                XmlBinder xml = new XmlBinder(nodeVol, _nsmgr, vol);
                xml.SetValue("./nfe:qVol", "Quantidade");
                xml.SetValue("./nfe:esp", "Especie");
                xml.SetValue("./nfe:marca", "Marca");
                xml.SetValue("./nfe:nVol", "Numeracao");
                xml.SetValue("./nfe:pesoL", "Peso_Liquido");
                xml.SetValue("./nfe:pesoB", "Peso_Bruto");
                // Each lacres element contributes its nLacre text, mirroring getVolume's
                // one-seal-per-lacres output.
                foreach (XmlNode lacre in nodeVol.SelectNodes("./nfe:lacres", _nsmgr))
                {
                    vol.Lacres.Add(Utils.getElementText(lacre, _nsmgr, "./nfe:nLacre"));
                }
                _nfe.InfoNfe.Transporte.Volume.Add(vol);
            }
        }

        /// <summary>
        /// Reboque is replaced by a new list with one entry per reboque element, possibly empty.
        /// </summary>
        private void setReboques(XmlNode transporte)
        {
            _nfe.InfoNfe.Transporte.Reboque = new List<Reboque>();
            foreach (XmlNode nodeRebq in transporte.SelectNodes("./nfe:reboque", _nsmgr))
            {
                var rebq = new Reboque
                               {
                                   Placa = Utils.getElementText(nodeRebq, _nsmgr, "./nfe:placa"),
                                   UF = Utils.getElementText(nodeRebq, _nsmgr, "./nfe:UF"),
                                   RNTC = Utils.getElementText(nodeRebq, _nsmgr, "./nfe:RNTC"),
                               };
                _nfe.InfoNfe.Transporte.Reboque.Add(rebq);
            }
        }

        /// <summary>
        /// Reads the vehicle through paths rooted at transp; setTransporte calls this only when
        /// veicTransp exists.
        /// </summary>
        private void setVeiculo(XmlNode transporte)
        {
            _nfe.InfoNfe.Transporte.Veiculo = new VeiculoTransp
                                                  {
                                                      Placa =
                                                          Utils.getElementText(transporte, _nsmgr,
                                                                               "./nfe:veicTransp/nfe:placa"),
                                                      UF =
                                                          Utils.getElementText(transporte, _nsmgr,
                                                                               "./nfe:veicTransp/nfe:UF"),
                                                      RNTC =
                                                          Utils.getElementText(transporte, _nsmgr,
                                                                               "./nfe:veicTransp/nfe:RNTC"),
                                                  };
        }

        /// <summary>
        /// Reads transport withholding through paths rooted at transp into a new RetencaoTransp.
        /// </summary>
        private void setRetencao(XmlNode transporte)
        {
            _nfe.InfoNfe.Transporte.Retencao = new RetencaoTransp();
            XmlBinder xml = new XmlBinder(transporte, _nsmgr, _nfe.InfoNfe.Transporte.Retencao);
            xml.SetValue("./nfe:retTransp/nfe:vServ", "Servico");
            xml.SetValue("./nfe:retTransp/nfe:vBCRet", "Base_ICMS");
            xml.SetValue("./nfe:retTransp/nfe:pICMSRet", "Aliquota_ICMS");
            xml.SetValue("./nfe:retTransp/nfe:vICMSRet", "ICMS");
            xml.SetValue("./nfe:retTransp/nfe:CFOP", "CFOP");
            xml.SetValue("./nfe:retTransp/nfe:cMunFG", "Codigo_Municipio");
        }

        /// <summary>
        ///     Recupera o primeiro nó encontrado dentre os caminhos informados
        /// </summary>
        private XmlNode getXmlNode(string[] xPaths)
        {
            // Tries each path in order and returns the first match, or null if none match.
            XmlNode node = null;
            foreach (string xpath in xPaths)
            {
                node = _document.SelectSingleNode(xpath, _nsmgr);
                if (node != null)
                    return node;
            }
            return node;
        }

        /// <summary>
        ///     Carrega as informações da NFe do documento XML carregado
        /// </summary>
        private void setInfoNFe()
        {
            // Stays empty when infNFe has no Id attribute; setIdentificacao then skips deriving
            // code and digit.
            string chave = "";
            // Accepts a bare NFe, an nfeProc root without a namespace, or an nfeProc in the NFe
            // namespace, in that order of preference.
            XmlNode infNFe = getXmlNode(new[]{"/nfe:NFe/nfe:infNFe","/nfeProc/nfe:NFe/nfe:infNFe", "/nfe:nfeProc/nfe:NFe/nfe:infNFe"});
            if (infNFe == null)
                throw new Exception("O documento xml não corresponde ao formato esperado!");
            
            // infNFe must carry versao. If it is missing, GetNamedItem returns null and this line
            // throws.
            _versao = infNFe.Attributes.GetNamedItem("versao").InnerText;
            _nfe = new NFe();
            _nfe.InfoNfe = new InfoNFe();
            foreach (XmlAttribute att in infNFe.Attributes)
            {
                if (att.Name == "Id")
                {
                    // Strips the "NFe" prefix from the Id, e.g. "NFe" followed by 44 digits leaves
                    // the 44-digit key.
                    chave = att.InnerText.Replace("NFe", "");
                    break;
                }
            }
            // The protocol is looked for inside infNFe (as getProtocolo writes it) or under
            // nfeProc/protNFe, with or without the namespace.
            XmlNode infProt = getXmlNode(new[]{"/nfe:NFe/nfe:infNFe/nfe:infProt", "/nfeProc/protNFe/nfe:infProt", "/nfe:nfeProc/nfe:protNFe/nfe:infProt"});
            //Se houver o nó do protocolo identifica as nota com 100% de sucesso no envio
            if (infProt != null)
            {
                try
                {
                    var protocolo = new Protocolo(infProt, _nsmgr);
                    // A status of 100 or higher counts as accepted; the protocol is kept and the
                    // document is marked as a distribution file.
                    if (protocolo.Status_Protocolo >= 100)
                    {
                        _nfe.InfoNfe.Protocolo = protocolo;
                        _distribuicao = true;
                    }
                }
                catch
                {
                    // A protocol node that cannot be turned into a Protocolo is ignored, and
                    // parsing continues.
                    _distribuicao = false;
                }
            }
            // Identificacao comes first and replaces any previous one; the other sections each
            // fill their own part of the new InfoNFe.
            setIdentificacao(infNFe, chave);
            setEmitente(infNFe);
            setDestinatario(infNFe);
            setRetirada(infNFe);
            setEntrega(infNFe);
            setItensNFe(infNFe);
            setTotal(infNFe);
            setTransporte(infNFe);
            setCobranca(infNFe);
            setCompra(infNFe);
            setInformacaoAdicional(infNFe);
            setExportacao(infNFe);
        }

        /// <summary>
        /// Reads ide into a new Identificacao. Integer codes are cast straight to their enums, and
        /// dates follow the version's tags.
        /// </summary>
        private void setIdentificacao(XmlNode infNFe, string chave)
        {
            XmlNode ideNFe = infNFe.SelectSingleNode("./nfe:ide", _nsmgr);
            if (ideNFe !=null)
            {
                // Each value comes from Utils.getElementText's out overload, whether or not the
                // tag exists, e.g. indFinal and indPres before 3.10.
                int n_pg, n_niVenda, cUF, formImp, forEmi, niAmbiente, finEmi, auEmi, modelo, serie, nnf, cmun, n_consFinal, n_indPres;
                Utils.getElementText(ideNFe, _nsmgr, "./nfe:indPag", out n_pg);
                Utils.getElementText(ideNFe, _nsmgr, "./nfe:tpNF", out n_niVenda);
                Utils.getElementText(ideNFe, _nsmgr, "./nfe:cUF", out cUF);

                Utils.getElementText(ideNFe, _nsmgr, "./nfe:tpImp", out formImp);
                Utils.getElementText(ideNFe, _nsmgr, "./nfe:tpEmis", out forEmi);
                Utils.getElementText(ideNFe, _nsmgr, "./nfe:tpAmb", out niAmbiente);
                Utils.getElementText(ideNFe, _nsmgr, "./nfe:finNFe", out finEmi);
                Utils.getElementText(ideNFe, _nsmgr, "./nfe:procEmi", out auEmi);
                Utils.getElementText(ideNFe, _nsmgr, "./nfe:mod", out modelo);
                Utils.getElementText(ideNFe, _nsmgr, "./nfe:serie", out serie);
                Utils.getElementText(ideNFe, _nsmgr, "./nfe:nNF", out nnf);
                Utils.getElementText(ideNFe, _nsmgr, "./nfe:cMunFG", out cmun);
                Utils.getElementText(ideNFe, _nsmgr, "./nfe:indFinal", out n_consFinal);
                Utils.getElementText(ideNFe, _nsmgr, "./nfe:indPres", out n_indPres);

                DateTime dEmi, dSaiEnt;
                // 3.10 stores one date-time per event. Older layouts split exit date and time,
                // which are recombined below.
                if (_versao == "3.10")
                {
                    Utils.getElementText(ideNFe, _nsmgr, "./nfe:dhEmi",out dEmi);
                    Utils.getElementText(ideNFe, _nsmgr, "./nfe:dhSaiEnt", out dSaiEnt);
                }
                else
                {
                    Utils.getElementText(ideNFe, _nsmgr, "./nfe:dEmi", out dEmi);
                    Utils.getElementText(ideNFe, _nsmgr, "./nfe:dSaiEnt", out dSaiEnt);
                    // The time is added only when hSaiEnt exists, so a file with only dSaiEnt
                    // keeps the time at midnight.
                    if (ideNFe.SelectSingleNode("./nfe:hSaiEnt", _nsmgr) != null)
                    {
                        TimeSpan hSaiEnt;
                        Utils.getElementText(ideNFe, _nsmgr, "./nfe:hSaiEnt", out hSaiEnt);
                        dSaiEnt = dSaiEnt.Add(hSaiEnt);
                    }
                }
                // The constructor receives the version attribute of infNFe again, not the _versao
                // field, though both come from the same attribute.
                _nfe.InfoNfe.Identificacao = new Identificacao(infNFe.Attributes.GetNamedItem("versao").InnerText)
                                                 {
                                                     Pgto = (eTipoPgto)n_pg,
                                                     Tipo = (eTipoDocumento)n_niVenda,
                                                     Uf = cUF.codIBGE2uf(),
                                                     Formato_impressao = (eFormatoImpressao)formImp,
                                                     Forma_emissao = (eFormaEmissao)forEmi,
                                                     Ambiente = (eAmbiente)niAmbiente,
                                                     Finalidade = (eFinalidade)finEmi,
                                                     Processo = (eProcesso)auEmi,
                                                     Modelo = modelo,
                                                     Serie = serie,
                                                     Numero = nnf,
                                                     Emissao = dEmi,
                                                     Saida_entrada = dSaiEnt,
                                                     Codigo_Municipio = cmun,
                                                     NatOp = Utils.getElementText(ideNFe, _nsmgr, "./nfe:natOp"),
                                                     Chave = chave,
                                                     Consumidor = (eConsumidorFinal)n_consFinal,
                                                     PresencaConsumidor = (ePresencaConsumidor)n_indPres,
                                                 };
                // Every refNFe and refNF group is taken, whether under one NFref or one NFref each.
                foreach (XmlNode nfRef in ideNFe.SelectNodes("./nfe:NFref/nfe:refNFe", _nsmgr))
                {
                    _nfe.InfoNfe.Identificacao.Referencia_nfe.Add(nfRef.InnerText);
                }
                // Each refNF becomes a NotaReferenciada; the UF code is converted back to an
                // abbreviation before the other fields are bound.
                foreach (XmlNode nodeRef in ideNFe.SelectNodes("./nfe:NFref/nfe:refNF", _nsmgr))
                {
                    int cUFRef;
                    Utils.getElementText(nodeRef, _nsmgr, "./nfe:cUF", out cUFRef);
                    var notaRef = new NotaReferenciada { Uf = cUFRef.codIBGE2uf() };
                    XmlBinder xmlRef = new XmlBinder(nodeRef, _nsmgr, notaRef);
                    xmlRef.SetValue("./nfe:AAMM", "Ano_mes");
                    xmlRef.SetValue("./nfe:CNPJ", "Cnpj");
                    xmlRef.SetValue("./nfe:mod", "Modelo");
                    xmlRef.SetValue("./nfe:serie", "Serie");
                    xmlRef.SetValue("./nfe:nNF", "Numero");
                    _nfe.InfoNfe.Identificacao.Referencia_nf.Add(notaRef);
                }
                //Identificação doCódigo e verfificador são gerados com base na chave
                if(!String.IsNullOrEmpty(chave))
                {
                    // Mirrors calcChaveNfe's layout. In 1.10 the code is the 9 characters at 34 to
                    // 42; later versions skip tpEmis at 34 and take 8 characters at 35 to 42. A
                    // key shorter than these positions makes Substring throw.
                    _nfe.InfoNfe.Identificacao.Codigo = int.Parse(_versao == "1.10" ? chave.Substring(34, 9) : chave.Substring(35, 8));
                    // The check digit is everything from position 43 on, which is one character
                    // for a 44-character key.
                    _nfe.InfoNfe.Identificacao.Digito_Verificador = int.Parse(chave.Substring(43));
                }
            }
        }

        /// <summary>
        /// Rebuilds the emitter with its enderEmit address. Numeric fields come from the out
        /// overloads, text fields from the plain one.
        /// </summary>
        private void setEmitente(XmlNode infNFe)
        {
            XmlNode emiNFe = infNFe.SelectSingleNode("./nfe:emit", _nsmgr);
            if (emiNFe != null)
            {
                int IBGE, codPais, CRT;
                // Municipality, country and CRT are read as integers before the object initializer
                // uses them.
                Utils.getElementText(emiNFe, _nsmgr, "./nfe:enderEmit/nfe:cMun", out IBGE);
                Utils.getElementText(emiNFe, _nsmgr, "./nfe:enderEmit/nfe:cPais", out codPais);
                Utils.getElementText(emiNFe, _nsmgr, "./nfe:CRT", out CRT);
                _nfe.InfoNfe.Emitente = new Emitente
                                            {
                                                Cnpj = Utils.getElementText(emiNFe, _nsmgr, "./nfe:CNPJ"),
                                                Cpf = Utils.getElementText(emiNFe, _nsmgr, "./nfe:CPF"),
                                                Nome = Utils.getElementText(emiNFe, _nsmgr, "./nfe:xNome"),
                                                Fantasia = Utils.getElementText(emiNFe, _nsmgr, "./nfe:xFant"),
                                                IE = Utils.getElementText(emiNFe, _nsmgr, "./nfe:IE"),
                                                IE_ST = Utils.getElementText(emiNFe, _nsmgr, "./nfe:IEST"),
                                                IM = Utils.getElementText(emiNFe, _nsmgr, "./nfe:IM"),
                                                CNAE = Utils.getElementText(emiNFe, _nsmgr, "./nfe:CNAE"),
                                                CRT = CRT,
                                                Endereco = new Endereco
                                                               {
                                                                   Logradouro =
                                                                       Utils.getElementText(emiNFe, _nsmgr,
                                                                                            "./nfe:enderEmit/nfe:xLgr"),
                                                                   Numero =
                                                                       Utils.getElementText(emiNFe, _nsmgr,
                                                                                            "./nfe:enderEmit/nfe:nro"),
                                                                   Complemento = Utils.getElementText(emiNFe, _nsmgr, "./nfe:enderEmit/nfe:xCpl"),
                                                                   Bairro =
                                                                       Utils.getElementText(emiNFe, _nsmgr,
                                                                                            "./nfe:enderEmit/nfe:xBairro"),
                                                                   Codigo_municipio = IBGE,
                                                                   Municipio =
                                                                       Utils.getElementText(emiNFe, _nsmgr,
                                                                                            "./nfe:enderEmit/nfe:xMun"),
                                                                   Uf =
                                                                       Utils.getElementText(emiNFe, _nsmgr,
                                                                                            "./nfe:enderEmit/nfe:UF"),
                                                                   Cep =
                                                                       Utils.getElementText(emiNFe, _nsmgr,
                                                                                            "./nfe:enderEmit/nfe:CEP"),
                                                                   Codigo_pais = codPais,
                                                                   Pais =
                                                                       Utils.getElementText(emiNFe, _nsmgr,
                                                                                            "./nfe:enderEmit/nfe:xPais"),
                                                                   Fone =
                                                                       Utils.getElementText(emiNFe, _nsmgr,
                                                                                            "./nfe:enderEmit/nfe:fone"),
                                                               },
                                            };
            }
        }

        /// <summary>
        /// Rebuilds the recipient and its enderDest address, including the 3.10 fields
        /// idEstrangeiro, indIEDest and IM.
        /// </summary>
        private void setDestinatario(XmlNode infNFe)
        {
            XmlNode destNFe = infNFe.SelectSingleNode("./nfe:dest", _nsmgr);
            if (destNFe != null)
            {
                int IBGE, codPais;
                Utils.getElementText(destNFe, _nsmgr, "./nfe:enderDest/nfe:cMun", out IBGE);
                Utils.getElementText(destNFe, _nsmgr, "./nfe:enderDest/nfe:cPais", out codPais);
                _nfe.InfoNfe.Destinatario = new Destinatario
                                                {
                                                    Cnpj = Utils.getElementText(destNFe, _nsmgr, "./nfe:CNPJ"),
                                                    Cpf = Utils.getElementText(destNFe, _nsmgr, "./nfe:CPF"),
                                                    Nome = Utils.getElementText(destNFe, _nsmgr, "./nfe:xNome"),
                                                    Fantasia = Utils.getElementText(destNFe, _nsmgr, "./nfe:xFant"),
                                                    IE = Utils.getElementText(destNFe, _nsmgr, "./nfe:IE"),
                                                    Email = Utils.getElementText(destNFe, _nsmgr, "./nfe:email"),
                                                    IdEstrangeiro = Utils.getElementText(destNFe, _nsmgr, "./nfe:idEstrangeiro"),
                                                    IM = Utils.getElementText(destNFe, _nsmgr, "./nfe:IM"),
                                                    Contribuinte = Utils.getElementText(destNFe, _nsmgr, "./nfe:indIEDest"),
                                                    Suframa = Utils.getElementText(destNFe, _nsmgr, "./nfe:ISUF"),
                                                    Endereco = new Endereco
                                                                   {
                                                                       Logradouro =
                                                                           Utils.getElementText(destNFe, _nsmgr,
                                                                                                "./nfe:enderDest/nfe:xLgr"),
                                                                       Numero =
                                                                           Utils.getElementText(destNFe, _nsmgr,
                                                                                                "./nfe:enderDest/nfe:nro"),
                                                                       Complemento = Utils.getElementText(destNFe, _nsmgr, "./nfe:enderDest/nfe:xCpl"),
                                                                       Bairro =
                                                                           Utils.getElementText(destNFe, _nsmgr,
                                                                                                "./nfe:enderDest/nfe:xBairro"),
                                                                       Codigo_municipio = IBGE,
                                                                       Municipio =
                                                                           Utils.getElementText(destNFe, _nsmgr,
                                                                                                "./nfe:enderDest/nfe:xMun"),
                                                                       Uf =
                                                                           Utils.getElementText(destNFe, _nsmgr,
                                                                                                "./nfe:enderDest/nfe:UF"),
                                                                       Cep =
                                                                           Utils.getElementText(destNFe, _nsmgr,
                                                                                                "./nfe:enderDest/nfe:CEP"),
                                                                       Codigo_pais = codPais,
                                                                       Pais =
                                                                           Utils.getElementText(destNFe, _nsmgr,
                                                                                                "./nfe:enderDest/nfe:xPais"),
                                                                       Fone =
                                                                           Utils.getElementText(destNFe, _nsmgr,
                                                                                                "./nfe:enderDest/nfe:fone"),
                                                                   },
                                                };
                // Restores the "S/N" that getEndereco writes for an empty number, so a parse and
                // reserialize round trip keeps it.
                if (_nfe.InfoNfe.Destinatario.Endereco.Numero == "")
                    _nfe.InfoNfe.Destinatario.Endereco.Numero = "S/N";
            }
        }

        /// <summary>
        /// Reads the pickup place into a Local. The exterior flag is not set, so a place abroad
        /// keeps whatever codes the XML held.
        /// </summary>
        private void setRetirada(XmlNode infNFe)
        {
            XmlNode retNFe = infNFe.SelectSingleNode("./nfe:retirada", _nsmgr);
            if (retNFe != null)
            {
                int IBGE;
                Utils.getElementText(retNFe, _nsmgr, "./nfe:cMun", out IBGE);
                _nfe.InfoNfe.Retirada = new Local
                                            {
                                                Cnpj = Utils.getElementText(retNFe, _nsmgr, "./nfe:CNPJ"),
                                                CPF = Utils.getElementText(retNFe, _nsmgr, "./nfe:CPF"),
                                                Logradouro = Utils.getElementText(retNFe, _nsmgr, "./nfe:xLgr"),
                                                Numero = Utils.getElementText(retNFe, _nsmgr, "./nfe:nro"),
                                                Complemento = Utils.getElementText(retNFe, _nsmgr, "./nfe:xCpl"),
                                                Bairro = Utils.getElementText(retNFe, _nsmgr, "./nfe:xBairro"),
                                                Codigo_municipio = IBGE,
                                                Municipio = Utils.getElementText(retNFe, _nsmgr, "./nfe:xMun"),
                                                Uf = Utils.getElementText(retNFe, _nsmgr, "./nfe:UF"),
                                            };
            }
        }

        /// <summary>
        /// Same mapping as setRetirada, for the delivery place.
        /// </summary>
        private void setEntrega(XmlNode infNFe)
        {
            XmlNode retNFe = infNFe.SelectSingleNode("./nfe:entrega", _nsmgr);
            if (retNFe != null)
            {
                int IBGE;
                Utils.getElementText(retNFe, _nsmgr, "./nfe:cMun", out IBGE);
                _nfe.InfoNfe.Entrega = new Local
                {
                    Cnpj = Utils.getElementText(retNFe, _nsmgr, "./nfe:CNPJ"),
                    CPF = Utils.getElementText(retNFe, _nsmgr, "./nfe:CPF"),
                    Logradouro = Utils.getElementText(retNFe, _nsmgr, "./nfe:xLgr"),
                    Numero = Utils.getElementText(retNFe, _nsmgr, "./nfe:nro"),
                    Complemento = Utils.getElementText(retNFe, _nsmgr, "./nfe:xCpl"),
                    Bairro = Utils.getElementText(retNFe, _nsmgr, "./nfe:xBairro"),
                    Codigo_municipio = IBGE,
                    Municipio = Utils.getElementText(retNFe, _nsmgr, "./nfe:xMun"),
                    Uf = Utils.getElementText(retNFe, _nsmgr, "./nfe:UF"),
                };
            }
        }

        /// <summary>
        /// Reads fat when present; otherwise builds the instalment list, matching getCobranca's
        /// either-or output.
        /// </summary>
        private void setCobranca(XmlNode infNFe)
        {
            //busca a fatura
            XmlNode fatura = infNFe.SelectSingleNode("./nfe:cobr/nfe:fat", _nsmgr);
            if (fatura != null)
            {
                decimal valor, valorOrigem, desconto;
                // Going by the paths, valor holds vOrig and valorOrigem holds vLiq, which become
                // Valor_Bruto and Valor_Liquido.
                Utils.getElementText(fatura, _nsmgr, "./nfe:vOrig", out valor);
                Utils.getElementText(fatura, _nsmgr, "./nfe:vLiq", out valorOrigem);
                Utils.getElementText(fatura, _nsmgr, "./nfe:vDesc", out desconto);
                _nfe.InfoNfe.Cobranca = new Cobranca
                                            {
                                                Numero = Utils.getElementText(fatura, _nsmgr, "./nfe:nFat"),
                                                Desconto = desconto,
                                                Valor_Bruto = valor,
                                                Valor_Liquido = valorOrigem,
                                            };
            }
            else
            {
                //busca os vencimentos
                XmlNodeList vencimentos = infNFe.SelectNodes("./nfe:cobr/nfe:dup", _nsmgr);
                // SelectNodes returns a list, possibly empty, so a Cobranca with an empty
                // Duplicatas list is created even when cobr is absent.
                if (vencimentos != null)
                {
                    _nfe.InfoNfe.Cobranca = new Cobranca();
                    _nfe.InfoNfe.Cobranca.Duplicatas = new List<Duplicata>();
                    foreach (XmlNode nodedup in vencimentos)
                    {
                        DateTime dvenc;
                        Utils.getElementText(nodedup, _nsmgr, "./nfe:dVenc", out dvenc);
                        decimal valor;
                        Utils.getElementText(nodedup, _nsmgr, "./nfe:vDup", out valor);
                        Duplicata dup = new Duplicata
                                            {
                                                Numero = Utils.getElementText(nodedup, _nsmgr, "./nfe:nDup"),
                                                Vencimento = dvenc,
                                                Valor = valor,
                                            };
                        _nfe.InfoNfe.Cobranca.Duplicatas.Add(dup);
                    }
                }
            }
        }

        /// <summary>
        ///     Carrega os dados dos itens da NFe
        /// </summary>
        /// <param name="infNFe">
        ///     <infNFe>
        ///         nodo que representa as informações da NFe
        ///     </infNFe>
        /// </param>
        private void setItensNFe(XmlNode infNFe)
        {
            // Replaces Produtos with one ItemNFe per det, in document order; N_Item is not read
            // back.
            XmlNodeList detNFe = infNFe.SelectNodes("./nfe:det", _nsmgr);
            if (detNFe != null)
            {
                _nfe.InfoNfe.Produtos = new List<ItemNFe>();
                foreach (XmlNode det in detNFe)
                {
                    ItemNFe det_item = new ItemNFe();
                    if (det.SelectSingleNode("./nfe:prod", _nsmgr) != null)
                    {
                        det_item.Produto = setProduto(det);
                    }
                    // SelectNodes returns a list even when empty, so this block runs for every det
                    // and assigns to Produto whatever the out overload gives.
                    if (det.SelectNodes("./nfe:imposto/nfe:vTotTrib", _nsmgr) != null)
                    {
                        decimal vTotTrib;
                        Utils.getElementText(det, _nsmgr, "./nfe:imposto/nfe:vTotTrib", out vTotTrib);
                        det_item.Produto.TotTrib = vTotTrib;
                    }
                    // Each tax is parsed only when its element exists; the others stay as the new
                    // ItemNFe left them.
                    if (det.SelectSingleNode("./nfe:imposto/nfe:ICMS", _nsmgr) != null)
                        det_item.ICMS = setICMS(det);
                    if (det.SelectSingleNode("./nfe:imposto/nfe:ICMSUFDest", _nsmgr) != null)
                        det_item.ICMSInter = setICMSICMSINTERESTAUAL(det);
                    if (det.SelectSingleNode("./nfe:imposto/nfe:IPI", _nsmgr) != null)
                        det_item.IPI = setIPI(det);
                    if (det.SelectSingleNode("./nfe:imposto/nfe:II", _nsmgr) != null)
                        det_item.II = setII(det);
                    if (det.SelectSingleNode("./nfe:imposto/nfe:PIS", _nsmgr) != null)
                        det_item.PIS = setPIS(det);
                    if (det.SelectSingleNode("./nfe:imposto/nfe:PISST", _nsmgr) != null)
                        det_item.PIS_ST = setPISST(det);
                    if (det.SelectSingleNode("./nfe:imposto/nfe:COFINS", _nsmgr) != null)
                        det_item.COFINS = setCOFINS(det);
                    if (det.SelectSingleNode("./nfe:imposto/nfe:COFINSST", _nsmgr) != null)
                        det_item.COFINS_ST = setCOFINSST(det);
                    if (det.SelectSingleNode("./nfe:imposto/nfe:ISSQN", _nsmgr) != null)
                        det_item.ISSQN = setISSQN(det);
                    // Informacao_Adic is always set, holding the infAdProd text or whatever
                    // getElementText returns when the tag is missing.
                    det_item.Informacao_Adic = new InformacoesAdicionaisProd
                                                   {
                                                       Informacoes =
                                                           Utils.getElementText(det, _nsmgr, "./nfe:infAdProd"),
                                                   };
                    _nfe.InfoNfe.Produtos.Add(det_item);
                }
            }
        }

        /// <summary>
        /// Totais is replaced only when total exists, and each sub-total only when its element is
        /// present.
        /// </summary>
        private void setTotal(XmlNode infNFe)
        {
            XmlNode total = infNFe.SelectSingleNode("./nfe:total", _nsmgr);
            if (total != null)
            {
                _nfe.InfoNfe.Totais = new Total();
                if (total.SelectSingleNode("./nfe:ICMSTot", _nsmgr) != null)
                    setICMSTot(total);
                if (total.SelectSingleNode("./nfe:ISSQNtot", _nsmgr) != null)
                    setISSTot(total);
                if (total.SelectSingleNode("./nfe:retTrib", _nsmgr) != null)
                    setRetTrib(total);
            }
        }

        /// <summary>
        /// Transportador is always created from transporta paths, even when the element is absent,
        /// so its fields then hold whatever getElementText returns for missing tags.
        /// </summary>
        private void setTransporte(XmlNode infNFe)
        {
            XmlNode transporte = infNFe.SelectSingleNode("./nfe:transp", _nsmgr);
            if (transporte != null)
            {
                int modFrete;
                Utils.getElementText(transporte, _nsmgr, "./nfe:modFrete", out modFrete);
                // modFrete is cast straight to eModalidadeFrete with no range check.
                _nfe.InfoNfe.Transporte = new Transporte
                                              {
                                                  Modalidade = (eModalidadeFrete)modFrete,
                                                  Transportador = new Transportador
                                                                      {
                                                                          CNPJ =
                                                                              Utils.getElementText(transporte, _nsmgr,
                                                                                                   "./nfe:transporta/nfe:CNPJ"),
                                                                          CPF =
                                                                              Utils.getElementText(transporte, _nsmgr,
                                                                                                   "./nfe:transporta/nfe:CPF"),
                                                                          Nome =
                                                                              Utils.getElementText(transporte, _nsmgr,
                                                                                                   "./nfe:transporta/nfe:xNome"),
                                                                          IE =
                                                                              Utils.getElementText(transporte, _nsmgr,
                                                                                                   "./nfe:transporta/nfe:IE"),
                                                                          Endereco =
                                                                              Utils.getElementText(transporte, _nsmgr,
                                                                                                   "./nfe:transporta/nfe:xEnder"),
                                                                          Municipio =
                                                                              Utils.getElementText(transporte, _nsmgr,
                                                                                                   "./nfe:transporta/nfe:xMun"),
                                                                          UF =
                                                                              Utils.getElementText(transporte, _nsmgr,
                                                                                                   "./nfe:transporta/nfe:UF"),
                                                                      },
                                              };
                if (transporte.SelectSingleNode("./nfe:retTransp", _nsmgr) != null)
                    setRetencao(transporte);
                if (transporte.SelectSingleNode("./nfe:veicTransp", _nsmgr) != null)
                    setVeiculo(transporte);
                // These SelectNodes checks always pass, so Reboque and Volume become lists,
                // possibly empty, whenever transp exists.
                if (transporte.SelectNodes("./nfe:reboque", _nsmgr) != null)
                    setReboques(transporte);
                if (transporte.SelectNodes("./nfe:vol", _nsmgr) != null)
                    setVolumes(transporte);
            }
        }

        /// <summary>
        /// Reads the three purchase references when compra exists.
        /// </summary>
        private void setCompra(XmlNode infNFe)
        {
            XmlNode compra = infNFe.SelectSingleNode("./nfe:compra", _nsmgr);
            if (compra != null)
            {
                _nfe.InfoNfe.Compra = new Compra
                                          {
                                              Info_Empenho = Utils.getElementText(compra, _nsmgr, "./nfe:xNEmp"),
                                              Info_Pedido = Utils.getElementText(compra, _nsmgr, "./nfe:xPed"),
                                              Info_Contrato = Utils.getElementText(compra, _nsmgr, "./nfe:xCont"),
                                          };
            }
        }

        /// <summary>
        /// Both texts go through Clear, as on the way out.
        /// </summary>
        private void setInformacaoAdicional(XmlNode infNFe)
        {
            XmlNode infAdic = infNFe.SelectSingleNode("./nfe:infAdic", _nsmgr);
            if (infAdic != null)
            {
                _nfe.InfoNfe.Informacoes_Adicionais = new InformacoesAdicionais
                                                          {
                                                              Info_Contribuinte = Utils.getElementText(infAdic, _nsmgr, "./nfe:infCpl").Clear(),
                                                              Info_Fisco = Utils.getElementText(infAdic, _nsmgr, "./nfe:infAdFisco").Clear(),
                                                          };
            }
        }

        /// <summary>
        /// Only 2.00 and 3.10 are read, each with its own tag names. In any other version an
        /// exporta element leaves Exportacao unset.
        /// </summary>
        private void setExportacao(XmlNode infNFe)
        {
            XmlNode exp = infNFe.SelectSingleNode("./nfe:exporta", _nsmgr);
            if (exp != null)
            {
                // 3.10's UFSaidaPais and xLocExporta are read into the same properties as 2.00's
                // UFEmbarq and xLocEmbarq.
                if (_versao == "2.00")
                {
                    _nfe.InfoNfe.Exportacao = new Exportacao
                                                  {
                                                      Uf_Embarq =
                                                          Utils.getElementText(exp, _nsmgr, "./nfe:UFEmbarq").Clear(),
                                                      Local_Embarq =
                                                          Utils.getElementText(exp, _nsmgr, "./nfe:xLocEmbarq").
                                                              Clear(),
                                                  };
                }
                else if (_versao == "3.10")
                {
                    _nfe.InfoNfe.Exportacao = new Exportacao
                    {
                        Uf_Embarq = Utils.getElementText(exp, _nsmgr, "./nfe:UFSaidaPais").Clear(),
                        Local_Embarq = Utils.getElementText(exp, _nsmgr, "./nfe:xLocExporta").Clear(),
                        Local_Despacho = Utils.getElementText(exp, _nsmgr, "./nfe:xLocDespacho").Clear(),

                    };
                }
            }
        }

        #endregion classe deserializers
    }
}

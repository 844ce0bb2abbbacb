/*
 * Builds, reads and checks correction-letter event XML in the portalfiscal NF-e namespace. The
 * object-based constructor turns a CartaCorrecao into an "evento" document and signs its infEvento
 * when a certificate is given. The XmlDocument constructor does the reverse, locating infEvento
 * and filling CC from its child elements. Validate runs the held or a given document against
 * schemas embedded as resources and collects every message. The static helpers pick a matching
 * return entry from a server reply and wrap an event and its return into the documents used for
 * distribution.
 */
using System;
using System.Xml;
using System.IO;
using System.Text;
using System.Security.Cryptography.X509Certificates;

namespace NF_e_lib.SEFAZ
{
  public class CCSerializer
  {
    #region Private Members
    private X509Certificate2 _certificate;
    private StringBuilder logErros;
    /// <summary>
    /// Set only by the XmlDocument constructor, where it maps the "nfe" prefix used by every XPath
    /// in the reading path.
    /// </summary>
    private XmlNamespaceManager _nsmgr;
    private string _versao;
    private XmlDocument _document;
    private CartaCorrecao _cc;
    /// <summary>
    /// Written as idcarta, with UF, only when it holds a non-zero value.
    /// </summary>
    private int? _idcarta;   
    #endregion

    #region Propertys
    public XmlDocument Document
    {
      get { return _document; }
      set { _document = value; }
    }

    public CartaCorrecao CC
    {
      get { return _cc; }
      set { _cc = value; }
    } 
    #endregion

    #region Construtores e Desconstrutores
    #region Gerar o arquivo da Carta de Correção
    public CCSerializer(CartaCorrecao cc, X509Certificate2 cert) : this(cc, cert, "1.00", null) {}

    /// <summary>
    /// Fields are assigned before ccSerialize because it reads the letter, version, id and
    /// certificate to build Document at once.
    /// </summary>
    public CCSerializer(CartaCorrecao cc, X509Certificate2 cert, string versao, int? idcarta)
    {
      this._cc = cc;
      this._idcarta = idcarta;
      this._certificate = cert;
      this._versao = versao;
      ccSerialize();
    }
    #endregion
    #region Validar e/ou Gravar uma carta de correção já existente
    /// <summary>
    /// setInfoCC throws when no infEvento is found, so a wrong document fails here and no instance
    /// is created.
    /// </summary>
    public CCSerializer(XmlDocument cc)
    {
      cc.PreserveWhitespace = false;
      _nsmgr = new XmlNamespaceManager(cc.NameTable);
      _nsmgr.AddNamespace("nfe", "http://www.portalfiscal.inf.br/nfe");
      _document = cc;
      setInfoCC();
    }
    
    /// <summary>
    /// Leaves Document null, so Validate() returns false until a document is assigned.
    /// </summary>
    public CCSerializer(string versao) {
      this._versao = versao;
    }
    #endregion

    /// <summary>
    /// The key and sequence are placed verbatim into the XPath, so only the infEvento whose chNFe
    /// and nSeqEvento both match is chosen; when none matches, SelectSingleNode gives null and that
    /// null goes to ProtocoloCCe.
    /// </summary>
    public static ProtocoloCCe GetProtocolo(string chave, XmlDocument proto, string codsequenciaevento, string loteid)
    {
      XmlNamespaceManager _nsmgr = new XmlNamespaceManager(proto.NameTable);
      _nsmgr.AddNamespace("nfe", "http://www.portalfiscal.inf.br/nfe");
      
      string _xnode = String.Format("/nfe:retEnvEvento/nfe:retEvento/nfe:infEvento[nfe:chNFe='{0}'][nfe:nSeqEvento='{1}']", 
        chave, codsequenciaevento);
      return new ProtocoloCCe(proto.SelectSingleNode(_xnode, _nsmgr), _nsmgr, loteid);
    }

    /// <summary>
    /// Cria o xml para distribuição
    /// </summary>
    public static XmlDocument GetCCeDistribuicao(XmlDocument cc, XmlNode protocolo)
    {
      XmlDocument _document = new XmlDocument();
      _document.PreserveWhitespace = false;
      XmlDeclaration _declaration = _document.CreateXmlDeclaration("1.0", "utf-8", null);
      XmlElement _CCeProcNode = _document.CreateElement("procEventoNFe");
      XmlElement _CancProcNode = _document.CreateElement("retEvento");

      // ImportNode with deep set to true copies each subtree into the new document, since nodes
      // owned by another document cannot be appended directly.
      XmlElement _eventoNode = (XmlElement)_document.ImportNode(cc.DocumentElement, true);
      XmlElement _protNode = (XmlElement)_document.ImportNode(protocolo, true);

      // The event root must carry a versao attribute; that value is repeated on procEventoNFe and
      // retEvento.
      string _versao = _eventoNode.Attributes.GetNamedItem("versao").InnerText;
      _document.AppendChild(_declaration);
      _document.AppendChild(_CCeProcNode);

      _CCeProcNode.SetAttribute("xmlns", "http://www.portalfiscal.inf.br/nfe");
      _CCeProcNode.SetAttribute("versao", _versao);
      _CCeProcNode.AppendChild(_eventoNode);
      _CCeProcNode.AppendChild(_CancProcNode);

      _CancProcNode.AppendChild(_protNode);
      _CancProcNode.SetAttribute("versao", _versao);

      return _document;
    }

    public static XmlDocument GetCCeDistribuicaoCancel(XmlDocument cc, XmlElement pedido, XmlElement protocolo)
    {
      XmlDocument _document = new XmlDocument();
      _document.PreserveWhitespace = false;
      XmlDeclaration _declaration = _document.CreateXmlDeclaration("1.0", "utf-8", null);
      XmlElement _nfeProcNode = _document.CreateElement("nfeProc");
      XmlElement _CancProcNode = _document.CreateElement("procCancNFe");

      XmlElement _cancNode = (XmlElement)_document.ImportNode(cc.DocumentElement, true);
      XmlElement _pedCancNode = (XmlElement)_document.ImportNode(pedido, true);
      XmlElement _protNode = (XmlElement)_document.ImportNode(protocolo, true);

      // Here the version comes from the first child of the event root, not from the root itself.
      string _versao = _cancNode.ChildNodes[0].Attributes.GetNamedItem("versao").InnerText;
      _document.AppendChild(_declaration);
      _document.AppendChild(_nfeProcNode);

      _nfeProcNode.SetAttribute("xmlns", "http://www.portalfiscal.inf.br/nfe");
      _nfeProcNode.SetAttribute("versao", _versao);
      _nfeProcNode.AppendChild(_cancNode);
      _nfeProcNode.AppendChild(_CancProcNode);

      _CancProcNode.SetAttribute("versao", _versao);
      _CancProcNode.AppendChild(_pedCancNode);
      _CancProcNode.AppendChild(_protNode);

      return _document;
    }
    #endregion

    #region Pubilc Methods
    public bool Validate()
    {
      // True only when a document is held and validation produced no message at all; an empty file
      // name means nothing is written to disk.
      return _document != null && Validate(_document, "") == "";
    }

    public string Validate(XmlDocument doc, string fileName)
    {
      // Reset on each call so the messages returned belong to this run only.
      logErros = new StringBuilder();
      XmlReader reader2 = XmlReader.Create(Properties.Resources.leiauteCCe_v1_00.ToStream());
      XmlReader reader4 = XmlReader.Create(Properties.Resources.tiposBasico_v1_03.ToStream());
      XmlReader reader6 = XmlReader.Create(Properties.Resources.xmldsig_core_schema_v1_01.ToStream());
      XmlReader xmlFile = XmlReader.Create(Properties.Resources.CCe_v1_00.ToStream());
      
      XmlReaderSettings settings = new XmlReaderSettings();
      settings.ValidationType = System.Xml.ValidationType.Schema;
      // Three schemas share the portalfiscal namespace and are added to one set so that
      // cross-schema type references resolve.
      settings.Schemas.Add("http://www.portalfiscal.inf.br/nfe",reader4);
      settings.Schemas.Add("http://www.portalfiscal.inf.br/nfe", reader2);
      settings.Schemas.Add("http://www.w3.org/2000/09/xmldsig#", reader6);
      settings.Schemas.Add("http://www.portalfiscal.inf.br/nfe", xmlFile);
      settings.ValidationEventHandler += new System.Xml.Schema.ValidationEventHandler(val_ValidationEventHandler);
      // The whole document is read to the end only so the validation handler fires for every
      // error; the read result itself is not used.
      XmlReader reader = XmlReader.Create(doc.InnerXml.ToStream(), settings);
      while (reader.Read()) ;
      // Messages are appended to the named file, keeping its earlier contents.
      if (fileName != "" && logErros.Length > 0)
      {
        StreamWriter writer = new StreamWriter(fileName, true);
        writer.Write(logErros.ToString());
        writer.Flush();
        writer.Close();
      }
      return logErros.ToString();
    }
    #endregion
    #region Private Methods
    private void val_ValidationEventHandler(object sender, System.Xml.Schema.ValidationEventArgs e)
    {
      logErros.AppendLine(e.Message);
    }
    #region Serializar os objetos
    
    #region Serializar a Carta de Correção
    private void ccSerialize()
    {
      XmlDocument _document = new XmlDocument();
      _document.PreserveWhitespace = false;
      XmlDeclaration _declaration = _document.CreateXmlDeclaration("1.0", "utf-8", null);
      XmlElement _eventoNode = _document.CreateElement("evento");

      XmlAttribute xmlAttrVersao = _document.CreateAttribute("versao");
      _eventoNode.Attributes.Append(xmlAttrVersao);
      xmlAttrVersao.InnerText = _versao;

      _eventoNode.SetAttribute("xmlns", "http://www.portalfiscal.inf.br/nfe");
      _document.AppendChild(_declaration);
      _document.AppendChild(_eventoNode);

      getInfoCC(_document, _eventoNode);

      // Without a certificate the unsigned document is kept as is; with one, the document signed
      // over infEvento replaces it.
      if (_certificate != null)
      {
        AssinaturaDigital _ad = new AssinaturaDigital();
        _ad.Assinar(_document.InnerXml, "infEvento", _certificate);
        this._document = _ad.XMLDocAssinado;
      }
      else
        this._document = _document;
    }

    private void getInfoCC(XmlDocument doc, XmlNode node)
    {
      XmlElement _generator = doc.CreateElement("infEvento");
      XmlAttribute xmlAttrID = doc.CreateAttribute("Id");
      _generator.Attributes.Append(xmlAttrID);
      // The sequence uses format "0#", so 1 becomes "01" and 12 stays "12", giving a fixed
      // two-digit tail after the event code and key.
      xmlAttrID.InnerText = String.Format("ID{0}{1}{2}", _cc.InfoCC.Evento, _cc.InfoCC.Chave, _cc.InfoCC.CodSequenciaEvento.ToString("0#"));
      Utils.appendChild(doc, node, _generator);
      Utils.insertXmlElement(doc, _generator, "cOrgao", _cc.InfoCC.Orgao.ToString());
      Utils.insertXmlElement(doc, _generator, "tpAmb", ((int)_cc.InfoCC.Ambiente).ToString());
      Utils.insertXmlElement(doc, _generator, "CNPJ", _cc.InfoCC.CNPJ.ToString());
      Utils.insertXmlElement(doc, _generator, "chNFe", _cc.InfoCC.Chave.ToString());

      // The "zzz" specifier writes the local offset as a signed hours:minutes value right after
      // the seconds.
      Utils.insertXmlElement(doc, _generator, "dhEvento", _cc.InfoCC.DataEmissao.ToString("yyyy-MM-ddTHH:mm:sszzz"));
      Utils.insertXmlElement(doc, _generator, "tpEvento", _cc.InfoCC.Evento.ToString());
      Utils.insertXmlElement(doc, _generator, "nSeqEvento", _cc.InfoCC.CodSequenciaEvento.ToString());
      Utils.insertXmlElement(doc, _generator, "verEvento", _versao);

      // A null or zero id leaves both idcarta and UF out of infEvento.
      if (_idcarta.HasValue && _idcarta.Value != 0)
      {
        Utils.insertXmlElement(doc, _generator, "idcarta", _idcarta.ToString());
        Utils.insertXmlElement(doc, _generator, "UF", _cc.InfoCC.UF);
      }

      // detEvento is built last, so it follows every infEvento field in document order.
      getCorrecao(doc, _generator);
    }

    private void getCorrecao(XmlDocument doc, XmlNode node)
    {
      XmlElement _generator = doc.CreateElement("detEvento");
      // detEvento carries the same version string as the evento root and verEvento.
      XmlAttribute _versao = doc.CreateAttribute("versao");
      _versao.InnerText = this._versao;
      _generator.Attributes.Append(_versao);
      Utils.appendChild(doc, node, _generator);
      Utils.insertXmlElement(doc, _generator, "descEvento", _cc.InfoCC.DescEvento.ToString());
      Utils.insertXmlElement(doc, _generator, "xCorrecao", _cc.InfoCC.Correcao.ToString());
      Utils.insertXmlElement(doc, _generator, "xCondUso", _cc.InfoCC.CondUso.ToString());      
      node.AppendChild(_generator);
    } 
    #endregion
    #endregion

    #region Desserializar os objetos
    #region Desserializar a Carta de Correção de uma versão pré-determinada
    /// <summary>
    /// Tries each XPath in turn and returns the first match; when none matches the result is null.
    /// </summary>
    private XmlNode getXmlNode(string[] xPaths)
    {
      XmlNode node = null;
      foreach (string xPath in xPaths)
      {
        node = _document.SelectSingleNode(xPath, _nsmgr);
        if (node != null)
          return node;
      }
      return node;
    }
    private void setInfoCC()
    {
      // Both a prefixed root and an unprefixed root are accepted, as long as infEvento itself is
      // in the portalfiscal namespace.
      XmlNode _infEvento = getXmlNode(new string[] { "/nfe:evento/nfe:infEvento", "/evento/nfe:infEvento" });
      if (_infEvento == null)
        throw new Exception("O documento xml não corresponde ao formato esperado!");
      // The root's versao attribute is required here; GetNamedItem gives null when it is absent.
      _versao = _document.DocumentElement.Attributes.GetNamedItem("versao").InnerText;

      // A fresh CartaCorrecao with an empty InfoCC is created first, so CC is non-null even when
      // setCorrecao finds no detEvento.
      _cc = new CartaCorrecao();
      _cc.InfoCC = new NF_e_lib.CartadeCorrecao.InfoCC();
      foreach (XmlAttribute item in _infEvento.Attributes)
      {
        if (item.Name == "Id")
        {
          item.InnerText.Replace("ID", "");
          break;
        }
      }

      setCorrecao(_infEvento);
    }

    private void setCorrecao(XmlNode infCC)
    {
      XmlNode _infEvento = infCC;
      XmlNode _detEvento = infCC.SelectSingleNode("./nfe:detEvento", _nsmgr);
      // InfoCC is replaced only when detEvento exists; otherwise the empty InfoCC from setInfoCC
      // stays.
      if (_infEvento != null && _detEvento != null)
      {
        int _Orgao;
        Utils.getElementText(_infEvento, _nsmgr, "./nfe:cOrgao", out _Orgao);
        int _Ambiente;
        Utils.getElementText(_infEvento, _nsmgr, "./nfe:tpAmb", out _Ambiente);
        int _codEvento;
        Utils.getElementText(_infEvento, _nsmgr, "./nfe:tpEvento", out _codEvento);
        DateTime _Emissao;
        Utils.getElementText(_infEvento, _nsmgr, "./nfe:dhEvento", out _Emissao);
        int _codSequencia;
        Utils.getElementText(_infEvento, _nsmgr, "./nfe:nSeqEvento", out _codSequencia);
        int _idcarta;
        Utils.getElementText(_infEvento, _nsmgr, "./nfe:idcarta", out _idcarta);
        // Integer and date fields come from the out-parameter reads above, while text fields,
        // including those under detEvento, are read inline in the initializer.
        _cc.InfoCC = new NF_e_lib.CartadeCorrecao.InfoCC()
        {
          Orgao = _Orgao,
          Ambiente = (eAmbiente)_Ambiente,
          CNPJ = Utils.getElementText(_infEvento, _nsmgr, "./nfe:CNPJ"),
          Chave = Utils.getElementText(_infEvento, _nsmgr, "./nfe:chNFe"),
          Evento = _codEvento,
          DataEmissao = _Emissao,
          CodSequenciaEvento = _codSequencia,
          id = _idcarta,
          UF = Utils.getElementText(_infEvento, _nsmgr, "./nfe:UF"),
          DescEvento = Utils.getElementText(_detEvento, _nsmgr, "./nfe:descEvento"),
          Correcao = Utils.getElementText(_detEvento, _nsmgr, "./nfe:xCorrecao"),
          CondUso = Utils.getElementText(_detEvento, _nsmgr, "./nfe:xCondUso"),
        };
      }
    }
    #endregion
    #endregion
    #endregion
  }
}

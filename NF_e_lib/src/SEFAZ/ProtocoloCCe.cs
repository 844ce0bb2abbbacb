/*
 * Holds the outcome of a registered event (status, reason, protocol number, registration time)
 * read from an infProt XML node. The node can be read by namespace-qualified XPath or by tag name
 * from a whole document. Both parsing constructors fill the same fields and derive Autorizada from
 * the status code, while the parameterless constructor leaves every value to the setters. Equality
 * compares only the protocol's identity fields.
 */
using System;
using System.Xml;

namespace NF_e_lib.SEFAZ
{
    [Serializable()]
    public class ProtocoloCCe
    {
        private string _chave;
        /// <summary>
        /// Starts as Homologacao, which the XPath constructor also keeps when tpAmb is absent.
        /// </summary>
        private eAmbiente _ambiente = eAmbiente.Homologacao;
        private string _seqevento;
        private string _orgao;
        private string _tpevento;
        private string _versaoAplic;
        private string _numero_protocolo;
        private int _status_protocolo;
        private string _motivo_protocolo;
        private DateTime _data_autorizada;
        private bool _autorizada;
        /// <summary>
        /// Keeps the source node as given, so callers can reach elements not copied into fields.
        /// </summary>
        private XmlNode _infProt;

        public eAmbiente Ambiente
        {
            get{return _ambiente;}
            set{_ambiente = value;}
        }

        public String Chave
        {
            get { return _chave; }
            set { _chave = value; }
        }

        public String SeqEvento
        {
            get { return _seqevento; }
            set { _seqevento = value; }
        }

        public String Orgao
        {
            get { return _orgao; }
            set { _orgao = value; }
        }

        public String tpEvento
        {
            get { return _tpevento; }
            set { _tpevento = value; }
        }

        public String VersaoAplic
        {
            get { return _versaoAplic; }
            set { _versaoAplic = value; }
        }

        public String Numero_Protocolo
        {
            get { return _numero_protocolo; }
            set { _numero_protocolo = value; }
        }

        public Int32 Status_Protocolo
        {
            get { return _status_protocolo; }
            set { _status_protocolo = value; }
        }

        public String Motivo_Protocolo
        {
            get { return _motivo_protocolo; }
            set { _motivo_protocolo = value; }
        }

        public DateTime Data_Autorizada
        {
            get { return _data_autorizada; }
            set { _data_autorizada = value; }
        }

        public bool Autorizada
        {
            get { return _autorizada; }
            set { _autorizada = value; }
        }

        public XmlNode InfProt
        {
            get { return _infProt; }
            set { _infProt = value; }
        }
        
        public ProtocoloCCe() { }
        
        /// <summary>
        /// Optional elements fall back to defaults rather than failing: a missing tpAmb gives
        /// Homologacao, a missing cStat gives 0 and a missing dhRegEvento gives DateTime.MinValue.
        /// A null node leaves every field at its initial value.
        /// </summary>
        public ProtocoloCCe(System.Xml.XmlNode infProt, XmlNamespaceManager nsmgr, string loteid)
        {
            _infProt = infProt;
            if (infProt != null)
            {
                // Present but non-numeric text still makes Int32.Parse throw. The number is cast
                // straight to eAmbiente, so an integer outside its defined members is kept as is.
                _ambiente = (getText("./nfe:tpAmb", infProt, nsmgr) == "") ? eAmbiente.Homologacao : (eAmbiente)Int32.Parse(infProt.SelectSingleNode("./nfe:tpAmb", nsmgr).InnerText);
                _versaoAplic = getText("./nfe:verAplic", infProt, nsmgr);
                _orgao = getText("./nfe:cOrgao", infProt, nsmgr);
                _status_protocolo = (getText("./nfe:cStat", infProt, nsmgr) == "") ? 0 : Int32.Parse(infProt.SelectSingleNode("./nfe:cStat", nsmgr).InnerText);
                _motivo_protocolo = getText("./nfe:xMotivo", infProt, nsmgr);
                // Only status 135 counts as authorized. For example, cStat 135 gives true, while
                // 136 or a missing cStat (0) gives false.
                _autorizada = (_status_protocolo == 135);
                _chave = getText("./nfe:chNFe", infProt, nsmgr);
                _tpevento = getText("./nfe:tpEvento", infProt, nsmgr);
                _seqevento = getText("./nfe:nSeqEvento", infProt, nsmgr);
                // DateTime.Parse uses the current culture and converts a timestamp with an offset
                // to local time.
                _data_autorizada = (getText("./nfe:dhRegEvento", infProt, nsmgr) == "") ? DateTime.MinValue : DateTime.Parse(infProt.SelectSingleNode("./nfe:dhRegEvento", nsmgr).InnerText);
                _numero_protocolo = getText("./nfe:nProt", infProt, nsmgr);
            }
        }

        /// <summary>
        /// Turns a missing node into an empty string so that callers can test for absence with a
        /// single comparison.
        /// </summary>
        string getText(string xPath, XmlNode infProt, XmlNamespaceManager nsmgr)
        {
            if (infProt.SelectSingleNode(xPath, nsmgr) != null)
                return infProt.SelectSingleNode(xPath, nsmgr).InnerText;
            else
                return "";
        }
        
        /// <summary>
        /// Takes the first element whose name is infProt anywhere in the document. An empty match
        /// list yields null, which skips all parsing.
        /// </summary>
        public ProtocoloCCe(System.Xml.XmlDocument doc, string loteid)
        {
            _infProt = doc.GetElementsByTagName("infProt")[0];
            if (_infProt != null)
            {
                System.Xml.XmlElement prot = (System.Xml.XmlElement)_infProt;

                // Unlike the XPath constructor, tpAmb and cStat have no empty-text fallback, so
                // Int32.Parse throws on text that is not a number.
                _ambiente = (eAmbiente)Int32.Parse(Utils.getElementText(prot, "tpAmb"));
                _versaoAplic = Utils.getElementText(prot, "verAplic");
                _orgao = Utils.getElementText(prot, "cOrgao");
                _status_protocolo = Int32.Parse(Utils.getElementText(prot, "cStat"));
                _motivo_protocolo = Utils.getElementText(prot, "xMotivo");
                _autorizada = (_status_protocolo == 135);
                _chave = Utils.getElementText(prot, "chNFe");
                _tpevento = Utils.getElementText(prot, "tpEvento");
                _seqevento = Utils.getElementText(prot, "nSeqEvento");
                // An empty dhRegEvento leaves the date at default(DateTime), the same value as
                // DateTime.MinValue.
                if (Utils.getElementText(prot, "dhRegEvento") != "")
                    _data_autorizada = DateTime.Parse(Utils.getElementText(prot, "dhRegEvento"));
                _numero_protocolo = Utils.getElementText(prot, "nProt");
            }
        }
        
        /// <summary>
        /// Two protocols are equal when the number, status, registration time and environment
        /// match. The key, event type, sequence and reason are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is ProtocoloCCe)
            {
                ProtocoloCCe prot = (ProtocoloCCe)obj;
                return this.Numero_Protocolo == prot.Numero_Protocolo &&
                       this.Status_Protocolo == prot.Status_Protocolo &&
                       this.Data_Autorizada == prot.Data_Autorizada &&
                       this.Ambiente == prot.Ambiente;

            }
            else
                return false;
        }
    }
}

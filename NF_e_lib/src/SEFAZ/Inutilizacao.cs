/*
 * Turns a SEFAZ retInutNFe reply into read-only properties. The constructor always reads xMotivo
 * and cStat. Only when cStat is 102 does it set Sucesso and read the number range, series, receipt
 * time, CNPJ and protocol number; otherwise those keep their defaults.
 */
using System;
using System.Xml;

namespace NF_e_lib.SEFAZ
{
    public class Inutilizacao
    {
        int _numero_inicial;
        int _numero_final;
        int _serie;
        Int32 _status;
        bool _sucesso;
        string _cnpj;
        string _motivo;
        DateTime _data;
        string _numero_protocolo;
    

        #region Propriedades

        public int Numero_Inicial
        {
            get { return _numero_inicial; }
        }

        public int Numero_Final
        {
            get { return _numero_final; }
        }

        public int Serie
        {
            get { return _serie; }
        }

        public Int32 Status
        {
            get { return _status; }
        }

        public bool Sucesso
        {
            get { return _sucesso; }
        }

        public string CNPJ
        {
            get { return _cnpj; }
        }

        public string Motivo
        {
            get { return _motivo; }
        }

        public DateTime Data
        {
            get { return _data; }
        }

        public string Numero_Protocolo
        {
            get { return _numero_protocolo; }
        }

        public XmlDocument Protocolo
        {
            get; set;
        }

        #endregion

        /// <summary>
        /// The XPath queries bind the nfe prefix to the portal namespace because the reply's
        /// elements live in that default namespace; unprefixed paths would match nothing. Example:
        /// cStat 215 sets Status to 215 and Motivo from xMotivo, and leaves Sucesso false, both
        /// numbers at 0 and Data at DateTime.MinValue. Protocolo is not filled here.
        /// </summary>
        public Inutilizacao(string protocolo)
        {
            var doc = new XmlDocument();
            doc.LoadXml(protocolo);
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("nfe", "http://www.portalfiscal.inf.br/nfe");

            _motivo = Utils.getElementText(doc.DocumentElement, ns, "/nfe:retInutNFe/nfe:infInut/nfe:xMotivo");
            Utils.getElementText(doc.DocumentElement, ns, "/nfe:retInutNFe/nfe:infInut/nfe:cStat", out _status);
            if (_status == 102)
            {
                _sucesso = true;
                Utils.getElementText(doc.DocumentElement, ns, "/nfe:retInutNFe/nfe:infInut/nfe:nNFIni", out _numero_inicial);
                Utils.getElementText(doc.DocumentElement, ns, "/nfe:retInutNFe/nfe:infInut/nfe:nNFFin", out _numero_final);
                Utils.getElementText(doc.DocumentElement, ns, "/nfe:retInutNFe/nfe:infInut/nfe:serie", out _serie);
                Utils.getElementText(doc.DocumentElement, ns, "/nfe:retInutNFe/nfe:infInut/nfe:dhRecbto", out _data);
                _cnpj = Utils.getElementText(doc.DocumentElement, ns, "/nfe:retInutNFe/nfe:infInut/nfe:CNPJ");
                _numero_protocolo = Utils.getElementText(doc.DocumentElement, ns, "/nfe:retInutNFe/nfe:infInut/nfe:nProt");
            }
        }
    }
}

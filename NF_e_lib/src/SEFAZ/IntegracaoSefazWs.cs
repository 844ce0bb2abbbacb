/*
 * Wraps the SEFAZ NF-e SOAP clients behind the ISefazWS interface. For each operation it picks a
 * client class by the configured layout version, and for batch authorization and its receipt query
 * also by the UF's IBGE code. Each operation gets its endpoint from GetUrl, which caches URLs per
 * environment, version, UF and operation in a static dictionary shared by all instances, or from
 * getUrlAN for the national environment. Node-based clients receive a header object with cUF and
 * versaoDados plus the request parsed by getNode, while the "1.10" clients take header and body as
 * raw strings. Every client gets _certificate attached, so Certificate has to be assigned before
 * any operation is called.
 */
using System;
using System.Collections.Generic;

using System.Xml;
using System.Security.Cryptography.X509Certificates;
using NF_e_lib.br.gov.fazenda.nfe.status2;
using NF_e_lib.br.gov.fazenda.nfe.envio2;
using NF_e_lib.br.gov.fazenda.nfe.retorno2;
using NF_e_lib.br.gov.fazenda.nfe.consulta2;
using NF_e_lib.br.gov.fazenda.nfe.cancelamento2;
using NF_e_lib.br.gov.fazenda.nfe.inutilizacao2;
using NF_e_lib.br.gov.pr.fazenda.nfe.Autorizacao;
using NF_e_lib.br.gov.pr.fazenda.nfe.retAutorizacao;
using NF_e_lib.br.gov.sp.fazenda.nfe.Autorizacao;
using NF_e_lib.br.gov.sp.fazenda.nfe.retAutorizacao;
using NF_e_lib.br.gov.fazenda.nfe.nfeDownloadNF;
using NF_e_lib.br.gov.fazenda.nfe.distribuicaoDFe;

namespace NF_e_lib.SEFAZ
{
    public class IntegracaoSefazWs : ISefazWS
    {
        
        /// <summary>
        /// Time of the last full cache wipe. It starts at DateTime.MinValue, so the first GetUrl
        /// call always counts as expired. Being static, it is shared across instances and is read
        /// and written only inside the lock on _urls.
        /// </summary>
        private static DateTime _idadeCache = DateTime.MinValue;

        /// <summary>
        /// A static Dictionary shared by all instances. GetUrl locks on it for every read, write
        /// and clear.
        /// </summary>
        private static Dictionary<string, string> _urls = new Dictionary<string, string>();

        private eAmbiente _ambiente;
        private string _versao;
        private string _uf;
        private string _ufparaAN;

        private System.Security.Cryptography.X509Certificates.X509Certificate2 _certificate;

        public IntegracaoSefazWs(eAmbiente ambiente, string versao, string uf)
        {
            this._ambiente = ambiente;
            this._versao = versao;
            // Uppercasing makes "sp" and "SP" produce the same cache key in GetUrl.
            this._uf = uf.ToUpper();
        }

        /// <summary>
        /// Construtor para web service de DistribuicaoDFe
        /// </summary>
        /// <param name="ambiente">Ambiente de emissão</param>
        /// <param name="versao">Versão da NFe</param>
        /// <param name="uf">Unidade Federativa que receberá o evento</param>
        /// <param name="ufparaAN">Unidade Federativa que receberá o evento somente quando a UF é detentora do WS (PR, SP, PE e RS)</param>
        public IntegracaoSefazWs(eAmbiente ambiente, string versao, string uf, string ufparaAN)
        {
            this._ambiente = ambiente;
            this._versao = versao;
            this._uf = uf.ToUpper();
            this._ufparaAN = ufparaAN.ToUpper();
        }

        /// <summary>
        /// Client certificate added to every SOAP client that an operation creates; replacing it
        /// affects only later calls.
        /// </summary>
        public System.Security.Cryptography.X509Certificates.X509Certificate2 Certificate
        {
            get { return _certificate; }
            set { _certificate = value; }
        }

        /// <summary>
        /// Returns the endpoint for one operation ("status", "envio", "retorno" and so on) under
        /// this instance's environment, version and UF, checking the shared cache first. The whole
        /// lookup runs under one lock, so instances cannot clear and refill the dictionary at the
        /// same time, and cache misses call SefazUrl.GetSefazUrl one at a time.
        /// </summary>
        public string GetUrl(string funcao)
        {
            lock (_urls)
            {
            //Verifica se a cache esta valida
            if (_idadeCache < DateTime.Now.AddHours(-12))
            {
                //Realiza uma limpeza de toda as URL em cache
                _urls.Clear();
                //Atualiza a data da ultima limpeza
                _idadeCache = DateTime.Now;
            }

            //Gera uma chave de seleção para a url
            string c_strChave = string.Format("{0}-{1}-{2}-{3}", this._ambiente, this._versao, this._uf, funcao);

            //Verifica se esta ULR já esta em cache
            if (_urls.ContainsKey(c_strChave) && !string.IsNullOrEmpty(_urls[c_strChave]))
                return _urls[c_strChave];

            string url = SefazUrl.GetSefazUrl(this._ambiente, this._versao, this._uf, funcao);
            // An unsupported combination throws a plain Exception listing all four inputs. Nothing
            // is cached for it, so each later call repeats the lookup.
            if (string.IsNullOrEmpty(url))
            {
                throw new Exception(string.Format("Tipo de emissão de NF-e não suportada.\nDetalhes:\nAmbiente:{0}\nVersão:{1}\nUF:{2}\nFunção:{3}", this._ambiente, this._versao, this._uf, funcao));
            }

            //Atualiza cache
            if (_urls.ContainsKey(c_strChave))
                _urls[c_strChave] = url;
            else
                _urls.Add(c_strChave, url);

            return url;
            }
        }      

        /// <summary>
        /// Resolves national-environment endpoints with the UF fixed to "AN" and the version fixed
        /// to "3.10", whatever this instance was built with. Results bypass the cache, and the
        /// error message reports the instance's own version and UF.
        /// </summary>
        private string getUrlAN(string funcao)
        {
            string url = SefazUrl.GetSefazUrl(this._ambiente, "3.10", "AN", funcao);
            if (url == string.Empty)
            {
                throw new Exception(string.Format("Tipo de emissão de NF-e não suportada.\nDetalhes:\nAmbiente:{0}\nVersão:{1}\nUF:{2}\nFunção:{3}", this._ambiente, this._versao, this._uf, funcao));
            }

            return url;
        }     

        /// <summary>
        /// Parses a request string and returns its root element, which the node-based clients take
        /// as their body; malformed XML surfaces as an XmlException from LoadXml.
        /// </summary>
        private XmlNode getNode(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);

            return doc.DocumentElement;
        }

        #region ISefazWS Members

        /// <summary>
        /// Sends a cancellation. Any version except "1.10" uses the cancelamento2 client with a
        /// header object built from the UF's IBGE code and this version, and returns the reply
        /// element's OuterXml. "1.10" passes the caller's header and body strings straight through
        /// and returns the string reply.
        /// </summary>
        public string Cancelamento(string cabecalho, string xml)
        {
            try
            {
                string funcao = "cancelamento";

                if (this._versao != "1.10")
                {
                    NfeCancelamento2 cancel = new NfeCancelamento2();
                    cancel.Url = this.GetUrl(funcao);
                    cancel.nfeCabecMsgValue = new NF_e_lib.br.gov.fazenda.nfe.cancelamento2.nfeCabecMsg();
                    cancel.nfeCabecMsgValue.cUF = this._uf.uf2codIBGE();
                    cancel.nfeCabecMsgValue.versaoDados = this._versao;
                    cancel.ClientCertificates.Add(this._certificate);
                    // On this path the header travels in nfeCabecMsgValue, so the cabecalho
                    // argument plays no part.
                    return cancel.nfeCancelamentoNF2(this.getNode(xml)).OuterXml;
                }
                else
                {
                    NF_e_lib.br.gov.fazenda.nfe.cancelamento.NfeCancelamento cancel = new NF_e_lib.br.gov.fazenda.nfe.cancelamento.NfeCancelamento();
                    cancel.Url = this.GetUrl(funcao);
                    cancel.ClientCertificates.Add(this._certificate);
                    return cancel.nfeCancelamentoNF(cabecalho, xml);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Queries the situation of one NF-e. It uses the same split as Cancelamento: parsed node
        /// plus header object for any version but "1.10", raw strings for "1.10".
        /// </summary>
        public string Consulta(string cabecalho, string xml)
        {
            try
            {
                string funcao = "consulta";

                if (this._versao != "1.10")
                {
                    NfeConsulta2 consulta = new NfeConsulta2();
                    consulta.Url = GetUrl(funcao);
                    consulta.nfeCabecMsgValue = new NF_e_lib.br.gov.fazenda.nfe.consulta2.nfeCabecMsg();
                    consulta.nfeCabecMsgValue.cUF = _uf.uf2codIBGE();
                    consulta.nfeCabecMsgValue.versaoDados = _versao;
                    consulta.ClientCertificates.Add(this._certificate);
                    return consulta.nfeConsultaNF2(this.getNode(xml)).OuterXml;
                }
                else
                {
                    NF_e_lib.br.gov.fazenda.nfe.consulta.NfeConsulta consulta = new NF_e_lib.br.gov.fazenda.nfe.consulta.NfeConsulta();
                    consulta.Url = GetUrl(funcao);
                    consulta.ClientCertificates.Add(this._certificate);
                    return consulta.nfeConsultaNF(cabecalho, xml);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sends a numbering-voiding request against the "inutilizacao" endpoint, with the same
        /// version split as Cancelamento.
        /// </summary>
        public string Inutilizacao(string cabecalho, string xml)
        {
            try
            {
                string funcao = "inutilizacao";

                // Any version except "1.10" takes the node-based client, so "3.10" also goes here.
                if (this._versao != "1.10")
                {
                    NfeInutilizacao2 ws = new NfeInutilizacao2();
                    ws.Url = GetUrl(funcao);
                    ws.nfeCabecMsgValue = new NF_e_lib.br.gov.fazenda.nfe.inutilizacao2.nfeCabecMsg();
                    ws.nfeCabecMsgValue.cUF = _uf.uf2codIBGE();
                    ws.nfeCabecMsgValue.versaoDados = this._versao;
                    ws.ClientCertificates.Add(this._certificate);
                    return ws.nfeInutilizacaoNF2(this.getNode(xml)).OuterXml;
                }
                else
                {
                    NF_e_lib.br.gov.fazenda.nfe.inutilizacao.NfeInutilizacao ws = new NF_e_lib.br.gov.fazenda.nfe.inutilizacao.NfeInutilizacao();
                    ws.Url = GetUrl(funcao);
                    ws.ClientCertificates.Add(this._certificate);
                    return ws.nfeInutilizacaoNF(cabecalho, xml);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sends an NF-e batch. Unlike the other operations it splits three ways: "2.00", "3.10"
        /// and everything else. It does not throw from the service call: any exception inside the
        /// try becomes a returned string, so callers have to tell an XML reply from that error
        /// text.
        /// </summary>
        public string RecepcaoLote(string cabecalho, string xml)
        {
            var servico = "envio";
            var retorno = string.Empty;
            // This is resolved before the try, so an unsupported combination throws out of this
            // method instead of becoming the error string. The branches call GetUrl again, and
            // that call is served from the cache.
            var url = GetUrl(servico);
            try
            {
                if (this._versao == "2.00")
                {
                    NfeRecepcao2 recepcao = new NfeRecepcao2();
                    recepcao.Url = url;
                    recepcao.nfeCabecMsgValue = new NF_e_lib.br.gov.fazenda.nfe.envio2.nfeCabecMsg();
                    recepcao.nfeCabecMsgValue.cUF = _uf.uf2codIBGE();
                    recepcao.nfeCabecMsgValue.versaoDados = this._versao;
                    recepcao.ClientCertificates.Add(this._certificate);
                    retorno = recepcao.nfeRecepcaoLote2(this.getNode(xml)).OuterXml;
                }
                else if (this._versao == "3.10")
                {
                    // The IBGE code "41" selects the client from the pr namespace; every other
                    // code uses the one from the sp namespace. Both call nfeAutorizacaoLote.
                    if (_uf.uf2codIBGE() != "41")
                    {
                        br.gov.sp.fazenda.nfe.Autorizacao.NfeAutorizacao recepcao = new NF_e_lib.br.gov.sp.fazenda.nfe.Autorizacao.NfeAutorizacao();
                        recepcao.Url = GetUrl(servico);
                        recepcao.nfeCabecMsgValue = new NF_e_lib.br.gov.sp.fazenda.nfe.Autorizacao.nfeCabecMsg();
                        recepcao.nfeCabecMsgValue.cUF = _uf.uf2codIBGE();
                        recepcao.nfeCabecMsgValue.versaoDados = this._versao;
                        recepcao.ClientCertificates.Add(this._certificate);
                        retorno = recepcao.nfeAutorizacaoLote(this.getNode(xml)).OuterXml;
                    }
                    else
                    {
                        br.gov.pr.fazenda.nfe.Autorizacao.NfeAutorizacao3 recepcao = new NF_e_lib.br.gov.pr.fazenda.nfe.Autorizacao.NfeAutorizacao3();
                        recepcao.Url = GetUrl(servico);
                        recepcao.nfeCabecMsgValue = new NF_e_lib.br.gov.pr.fazenda.nfe.Autorizacao.nfeCabecMsg();
                        recepcao.nfeCabecMsgValue.cUF = _uf.uf2codIBGE();
                        recepcao.nfeCabecMsgValue.versaoDados = this._versao;
                        recepcao.ClientCertificates.Add(this._certificate);
                        retorno = recepcao.nfeAutorizacaoLote(this.getNode(xml)).OuterXml;
                    }
                }
                else
                {
                    // Reached by any version that is neither "2.00" nor "3.10", including "1.10";
                    // this legacy client takes header and body as strings.
                    NF_e_lib.br.gov.fazenda.nfe.envio.NfeRecepcao recepcao = new NF_e_lib.br.gov.fazenda.nfe.envio.NfeRecepcao();
                    recepcao.Url = this.GetUrl(servico);
                    recepcao.ClientCertificates.Add(this._certificate);
                    retorno = recepcao.nfeRecepcaoLote(cabecalho, xml);
                }
            }
            catch (Exception ex)
            {
                // Example: a timeout whose message is "The operation has timed out" yields "The
                // operation has timed out ERRO_2701" followed by a newline.
                retorno = string.Format("{0} ERRO_2701\n", ex.Message, url);
            }

            return retorno;
        }

        /// <summary>
        /// Checks service availability, with the same two-way split on "1.10" as Cancelamento.
        /// </summary>
        public string StatusServico(string cabecalho, string xml)
        {
            try
            {
                string funcao = "status";

                if (this._versao != "1.10")
                {
                    NfeStatusServico2 status = new NfeStatusServico2();
                    status.Url = this.GetUrl(funcao);
                    status.nfeCabecMsgValue = new NF_e_lib.br.gov.fazenda.nfe.status2.nfeCabecMsg();
                    status.nfeCabecMsgValue.cUF = _uf.uf2codIBGE();
                    status.nfeCabecMsgValue.versaoDados = this._versao;
                    status.ClientCertificates.Add(this._certificate);
                    return status.nfeStatusServicoNF2(this.getNode(xml)).OuterXml;
                }
                else
                {
                    NF_e_lib.br.gov.fazenda.nfe.status.NfeStatusServico status = new NF_e_lib.br.gov.fazenda.nfe.status.NfeStatusServico();
                    status.Url = this.GetUrl(funcao);
                    status.ClientCertificates.Add(this._certificate);
                    return status.nfeStatusServicoNF(cabecalho, xml);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fetches the result of a submitted batch. It uses the same three-way version split as
        /// RecepcaoLote, but here exceptions propagate to the caller instead of becoming a string.
        /// </summary>
        public string RetRecepcao(string cabecalho, string xml)
        {
            try
            {
                string funcao = "retorno";

                if (this._versao == "2.00")
                {
                    NfeRetRecepcao2 retorno = new NfeRetRecepcao2();
                    retorno.Url = GetUrl(funcao);
                    retorno.nfeCabecMsgValue = new NF_e_lib.br.gov.fazenda.nfe.retorno2.nfeCabecMsg();
                    retorno.nfeCabecMsgValue.cUF = _uf.uf2codIBGE();
                    retorno.nfeCabecMsgValue.versaoDados = this._versao;
                    retorno.ClientCertificates.Add(this._certificate);
                    return retorno.nfeRetRecepcao2(this.getNode(xml)).OuterXml;
                }
                else if (this._versao == "3.10")
                {
                    // As in RecepcaoLote, code "41" takes the pr-namespace client, whose method is
                    // nfeRetAutorizacao. Other codes call nfeRetAutorizacaoLote on the
                    // sp-namespace client.
                    if (_uf.uf2codIBGE() != "41")
                    {
                        br.gov.sp.fazenda.nfe.retAutorizacao.NfeRetAutorizacao retorno = new NF_e_lib.br.gov.sp.fazenda.nfe.retAutorizacao.NfeRetAutorizacao();
                        retorno.Url = GetUrl(funcao);
                        retorno.nfeCabecMsgValue = new NF_e_lib.br.gov.sp.fazenda.nfe.retAutorizacao.nfeCabecMsg();
                        retorno.nfeCabecMsgValue.cUF = _uf.uf2codIBGE();
                        retorno.nfeCabecMsgValue.versaoDados = this._versao;
                        retorno.ClientCertificates.Add(this._certificate);
                        return retorno.nfeRetAutorizacaoLote(this.getNode(xml)).OuterXml;
                    }
                    else
                    {
                        br.gov.pr.fazenda.nfe.retAutorizacao.NfeRetAutorizacao3 retorno = new NF_e_lib.br.gov.pr.fazenda.nfe.retAutorizacao.NfeRetAutorizacao3();
                        retorno.Url = GetUrl(funcao);
                        retorno.nfeCabecMsgValue = new NF_e_lib.br.gov.pr.fazenda.nfe.retAutorizacao.nfeCabecMsg();
                        retorno.nfeCabecMsgValue.cUF = _uf.uf2codIBGE();
                        retorno.nfeCabecMsgValue.versaoDados = this._versao;
                        retorno.ClientCertificates.Add(this._certificate);
                        return retorno.nfeRetAutorizacao(this.getNode(xml)).OuterXml;
                    }
                }
                else
                {
                    NF_e_lib.br.gov.fazenda.nfe.retorno.NfeRetRecepcao retorno = new NF_e_lib.br.gov.fazenda.nfe.retorno.NfeRetRecepcao();
                    retorno.Url = GetUrl(funcao);
                    retorno.ClientCertificates.Add(this._certificate);
                    return retorno.nfeRetRecepcao(cabecalho, xml);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sends an event batch, which LoteCartaCorrecao.Enviar uses for correction letters, to the
        /// UF's "retornoEvento" endpoint. Both branches send the parsed node, so the cabecalho
        /// string is never used.
        /// </summary>
        public string RetRecepcaoEvento(string cabecalho, string xml)
        {
            try
            {
                string funcao = "retornoEvento";

                if (this._versao != "1.10")
                {
                    NF_e_lib.br.gov.fazenda.nfe.retornoEvento2.RecepcaoEvento retorno = new NF_e_lib.br.gov.fazenda.nfe.retornoEvento2.RecepcaoEvento();
                    retorno.Url = GetUrl(funcao);
                    retorno.nfeCabecMsgValue = new NF_e_lib.br.gov.fazenda.nfe.retornoEvento2.nfeCabecMsg();
                    retorno.nfeCabecMsgValue.cUF = _uf.uf2codIBGE();
                    // The header version is fixed at "1.00" for events, independent of the NF-e
                    // layout version held in _versao.
                    retorno.nfeCabecMsgValue.versaoDados = "1.00";
                    retorno.ClientCertificates.Add(this._certificate);
                    return retorno.nfeRecepcaoEvento(this.getNode(xml)).OuterXml;
                }
                else
                {
                    // The "1.10" client gets no header object but still takes the parsed node
                    // rather than strings.
                    NF_e_lib.br.gov.fazenda.nfe.retornoEvento.RecepcaoEvento retorno = new NF_e_lib.br.gov.fazenda.nfe.retornoEvento.RecepcaoEvento();
                    retorno.Url = GetUrl(funcao);
                    retorno.ClientCertificates.Add(this._certificate);
                    return retorno.nfeRecepcaoEvento(this.getNode(xml)).OuterXml;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sends an event batch to the national endpoint instead of the UF's, with no version
        /// split. cUF still carries the instance's own UF code.
        /// </summary>
        public string RetRecepcaoEventoManifesto(string cabecalho, string xml)
        {
            try
            {
                string funcao = "retornoEvento";
                var retorno = new NF_e_lib.br.gov.fazenda.nfe.retornoEvento2.RecepcaoEvento();
                retorno.Url = getUrlAN(funcao);
                retorno.nfeCabecMsgValue = new NF_e_lib.br.gov.fazenda.nfe.retornoEvento2.nfeCabecMsg();
                retorno.nfeCabecMsgValue.cUF = _uf.uf2codIBGE();
                retorno.nfeCabecMsgValue.versaoDados = "1.00";
                retorno.ClientCertificates.Add(this._certificate);
                return retorno.nfeRecepcaoEvento(this.getNode(xml)).OuterXml;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        /// <summary>
        /// Queries the distribution service with the parsed request. Unlike the other operations it
        /// sets no header object and assigns no Url through GetUrl or getUrlAN.
        /// </summary>
        public string NfeConsultaDest(string xml)
        {
            try
            {
                br.gov.fazenda.nfe.distribuicaoDFe.NFeDistribuicaoDFe ws = new br.gov.fazenda.nfe.distribuicaoDFe.NFeDistribuicaoDFe();
                ws.ClientCertificates.Add(this._certificate);
                return ws.nfeDistDFeInteresse(this.getNode(xml)).OuterXml;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Requests NF-e downloads from the national environment under the "NfeDownloadNF"
        /// function, with header version "1.00".
        /// </summary>
        public string NfeDownloadNF(string xml)
        {
            try
            {
                br.gov.fazenda.nfe.nfeDownloadNF.NfeDownloadNF ws = new br.gov.fazenda.nfe.nfeDownloadNF.NfeDownloadNF();
                ws.Url = getUrlAN("NfeDownloadNF");
                ws.nfeCabecMsgValue = new br.gov.fazenda.nfe.nfeDownloadNF.nfeCabecMsg();
                ws.nfeCabecMsgValue.cUF = _uf.uf2codIBGE();
                ws.nfeCabecMsgValue.versaoDados = "1.00";
                ws.ClientCertificates.Add(this._certificate);
                return ws.nfeDownloadNF(this.getNode(xml)).OuterXml;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

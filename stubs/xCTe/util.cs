// Stand-in for the outside CT-e transmission component xCTe (no registry serves it): the SEFAZ CT-e calls
// that telrevan makes, as SOAP 1.2 document/literal posts to the URL given (header cteCabecMsg, body
// cteDadosMsg, namespace http://www.portalfiscal.inf.br/cte/wsdl/<Servico>). Each reply is returned as text
// and saved under <PathPrincipal>\cte\retornos (HKCU\cte), where telrevan reads it.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using NFe.Certificado;

namespace xCTe
{
    /// <summary>
    /// Each public call builds or loads the request body, and enviar wraps it with the cUF and the
    /// registry VerProc (default 2.00), posts it, appends the exchange to trace.txt when trace is
    /// set, and returns the first element inside the &lt;metodo&gt;Result element, saving it when a
    /// file name is given. An HTTP error yields a text message, and an unrecognised reply is
    /// returned whole and unsaved. The serial "xxx" is passed on to certificate lookup as empty.
    /// </summary>
    public class util
    {
        const string NS = "http://www.portalfiscal.inf.br/cte";

        /// <summary>Signs the file into the sibling folder assinado as NAME-assinado.xml.</summary>
        public string AssinarXML(string pathArquivo, string noSerieCert, string tagUri)
        {
            if (!File.Exists(pathArquivo)) return "Arquivo inexistente!\r\n" + pathArquivo;
            AssinaturaDigital assDig = new AssinaturaDigital();
            if (assDig.Assinar(File.ReadAllText(pathArquivo), tagUri, certificado(noSerieCert)) == 0)
            {
                int i = pathArquivo.LastIndexOf("\\") + 1;
                File.WriteAllText(pathArquivo.Substring(0, i) + "assinado\\" + pathArquivo.Substring(i, pathArquivo.Length - 4 - i) + "-assinado.xml", assDig.XMLStringAssinado);
            }
            return assDig.mensagemResultado;
        }

        public string CTeStatusServico(string cUF, string amb, string noSerieCert, string url, bool trace)
        {
            return enviar(url, "CteStatusServico", "cteStatusServicoCT", cUF, "<consStatServCte xmlns=\"" + NS + "\" versao=\"" + versao() + "\"><tpAmb>" + amb + "</tpAmb><xServ>STATUS</xServ></consStatServCte>", noSerieCert, trace, DateTime.Now.ToString("yyyyMMddTHHmmss") + "-sta.xml");
        }

        public string CTeRecepcao(string noSerieCert, string url, string pathLote, bool trace, string cUF)
        {
            return enviar(url, "CteRecepcao", "cteRecepcaoLote", cUF, ler(pathLote).OuterXml, noSerieCert, trace, nome(pathLote).Replace("-env-lot", "") + "-rec.xml");
        }

        public string CTeRetRecepcao(string amb, string noSerieCert, string url, string nRec, bool trace, string cUF)
        {
            return enviar(url, "CteRetRecepcao", "cteRetRecepcao", cUF, "<consReciCTe xmlns=\"" + NS + "\" versao=\"" + versao() + "\"><tpAmb>" + amb + "</tpAmb><nRec>" + nRec + "</nRec></consReciCTe>", noSerieCert, trace, nRec + "-pro-rec.xml");
        }

        public string CTeConsulta(string amb, string noSerieCert, string url, string chCTe, bool trace, string cUF)
        {
            return enviar(url, "CteConsulta", "cteConsultaCT", cUF, "<consSitCTe xmlns=\"" + NS + "\" versao=\"" + versao() + "\"><tpAmb>" + amb + "</tpAmb><xServ>CONSULTAR</xServ><chCTe>" + chCTe + "</chCTe></consSitCTe>", noSerieCert, trace, chCTe + "-sit.xml");
        }

        public string CTeInutilizacao(string noSerieCert, string url, string pathXml, bool trace, string cUF)
        {
            return enviar(url, "CteInutilizacao", "cteInutilizacaoCT", cUF, ler(pathXml).OuterXml, noSerieCert, trace, nome(pathXml).Replace("-ped-inu-assinado", "") + "-inu.xml");
        }

        public string CTeCancelamento(string amb, string noSerieCert, string url, string pathXml, string chCTe, bool trace, string cUF)
        {
            return enviar(url, "CteCancelamento", "cteCancelamentoCT", cUF, ler(pathXml).OuterXml, noSerieCert, trace, chCTe + "-can.xml");
        }

        /// <summary>
        /// Sends an eventoCTe. The reply of a cancellation (110111) is saved as ret-ped-can.xml, the result
        /// element holding retEventoCTe; that of a correction letter as ret-CCe.xml, a retEnvEvento whose
        /// seventh child is retEventoCTe, after a summary of it.
        /// </summary>
        public string CCeRecepcao(string noSerieCert, string url, string pathXml, bool trace)
        {
            XmlElement evento = ler(pathXml);
            bool cancelamento = evento.GetElementsByTagName("tpEvento")[0].InnerText == "110111";
            string retorno = enviar(url, "CteRecepcaoEvento", "cteRecepcaoEvento", evento.GetElementsByTagName("cOrgao")[0].InnerText, evento.OuterXml, noSerieCert, trace, null);
            XmlDocument ret = new XmlDocument();
            try { ret.LoadXml(retorno); } catch (XmlException) { return retorno; }
            if (cancelamento)
                salvar("ret-ped-can.xml", "<cteRecepcaoEventoResult xmlns=\"" + NS + "/wsdl/CteRecepcaoEvento\">" + retorno + "</cteRecepcaoEventoResult>");
            else
            {
                StringBuilder sb = new StringBuilder("<retEnvEvento xmlns=\"" + NS + "\">");
                foreach (string tag in new string[] { "tpAmb", "verAplic", "cOrgao", "cStat", "xMotivo", "chCTe" })
                {
                    XmlNodeList l = ret.GetElementsByTagName(tag);
                    sb.Append("<" + tag + ">" + (l.Count > 0 ? l[0].InnerText : "") + "</" + tag + ">");
                }
                salvar("ret-CCe.xml", sb.Append(retorno).Append("</retEnvEvento>").ToString());
            }
            return retorno;
        }

        /// <summary>Posts the SOAP 1.2 envelope and returns the document inside its &lt;metodo&gt;Result element.</summary>
        private string enviar(string url, string servico, string metodo, string cUF, string dados, string noSerieCert, bool trace, string arqRetorno)
        {
            string ns = NS + "/wsdl/" + servico;
            string envelope = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap12:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soap12=\"http://www.w3.org/2003/05/soap-envelope\">"
                + "<soap12:Header><cteCabecMsg xmlns=\"" + ns + "\"><cUF>" + cUF + "</cUF><versaoDados>" + versao() + "</versaoDados></cteCabecMsg></soap12:Header>"
                + "<soap12:Body><cteDadosMsg xmlns=\"" + ns + "\">" + dados + "</cteDadosMsg></soap12:Body></soap12:Envelope>";
            string resposta;
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                req.Method = "POST";
                req.ContentType = "application/soap+xml; charset=utf-8; action=\"" + ns + "/" + metodo + "\"";
                req.Headers.Add("SOAPAction", "\"" + ns + "/" + metodo + "\"");
                if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase)) req.ClientCertificates.Add(certificado(noSerieCert));
                byte[] corpo = Encoding.UTF8.GetBytes(envelope);
                using (Stream s = req.GetRequestStream()) s.Write(corpo, 0, corpo.Length);
                using (WebResponse resp = req.GetResponse())
                using (StreamReader sr = new StreamReader(resp.GetResponseStream(), Encoding.UTF8)) resposta = sr.ReadToEnd();
            }
            catch (WebException ex)
            {
                resposta = ex.Response == null ? null : new StreamReader(ex.Response.GetResponseStream()).ReadToEnd();
                if (trace) salvar("trace.txt", envelope + "\r\n" + resposta, true);
                return "Erro na comunicação com " + url + ": " + ex.Message + (resposta == null ? "" : "\r\n" + resposta);
            }
            if (trace) salvar("trace.txt", envelope + "\r\n" + resposta, true);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(resposta);
            XmlNodeList result = doc.GetElementsByTagName(metodo + "Result", ns);
            if (result.Count == 0 || !(result[0].FirstChild is XmlElement)) return resposta;
            string retorno = result[0].FirstChild.OuterXml;
            if (arqRetorno != null) salvar(arqRetorno, retorno);
            return retorno;
        }

        /// <summary>Loads the file to send; the event copies telrevan writes may repeat the XML declaration.</summary>
        private static XmlElement ler(string path)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(path), @"<\?xml[^>]*\?>", ""));
            return doc.DocumentElement;
        }

        private static string nome(string path)
        {
            string n = path.Substring(Math.Max(path.LastIndexOf('\\'), path.LastIndexOf('/')) + 1);
            return n.EndsWith(".xml") ? n.Substring(0, n.Length - 4) : n;
        }

        private static void salvar(string arquivo, string xml, bool acrescentar = false)
        {
            string path = parametro("PathPrincipal", "");
            path = (path == "" ? Application.StartupPath : path) + "\\cte\\retornos\\" + arquivo;
            if (acrescentar) File.AppendAllText(path, xml + "\r\n");
            else File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + xml);
        }

        private static string versao()
        {
            return parametro("VerProc", "2.00");
        }

        private static string parametro(string nome, string padrao)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey("cte"))
            {
                object v = key == null ? null : key.GetValue(nome);
                return v == null ? padrao : v.ToString();
            }
        }

        private static System.Security.Cryptography.X509Certificates.X509Certificate2 certificado(string noSerieCert)
        {
            return new Certificado().BuscaNroSerie(noSerieCert == "xxx" ? string.Empty : noSerieCert, false, false);
        }
    }
}

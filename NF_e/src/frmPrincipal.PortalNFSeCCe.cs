/*
 * Uploads finished NF-e batches to a portal web service on a background thread, starts and stops
 * that thread together with the form's timers, checks pending NFS-e batches through the DSF
 * library, and builds and sends batches of correction letters (CCe). A correction letter batch is
 * built and validated into a `_temp\{id}` folder. When the send event fires, that folder is moved
 * to `_guarda`, and the follow-up query's return event reports each letter's protocol to `_wsNfe`.
 * `_cancelaEnvio` and `_envioPortal` are shared between `iniciaEnvio`, `paraEnvio` and the upload
 * loop. Work that changes `_guarda` or the timers calls `paraEnvio` first and `iniciaEnvio`
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;
using NF_e.ServidorNFe;
using NFSE = NF_e.ServidorNFSe.NFSE;
using LoteNFSe = NFS_e_DSF_lib.LoteNFSe;
using NF_e_lib;
using System.Xml;
using NF_e.Properties;
using NF_e.ServidorNFSe;
using System.Resources;
using NF_e_lib.SEFAZ;
using NF_e.ServidorNF2122;
using BarcodeLib;
using System.Drawing.Imaging;

namespace NF_e
{
    public partial class frmPrincipal : Form
    {
        /// <summary>
        /// Runs on the thread started by `iniciaEnvio` until `_cancelaEnvio` is set. Each pass
        /// scans every subfolder of `_guarda`, uploads its batch, then moves the folder into
        /// `_portal` so it is not scanned again. A folder whose processing throws stays in
        /// `_guarda` and is retried on the next pass.
        /// </summary>
        private void enviaLotePortal()
        {
            // The portal credential hash comes from the first emitter row, e.g. CNPJ "123" gives
            // the MD5 of "NOTA123ELETRONICA".
            string cnpj = _emitentes.Empresas.Rows[0]["cnpj"].ToString();
            string md5 = Utils.getMD5(string.Format("NOTA{0}ELETRONICA", cnpj));
            NFeLib n = new NFeLib();
            n.FindCertBySubjectName(_configuracao.config.Certificado);

            // Creating `_portal` up front gives every `Directory.Move` below an existing parent
            // folder.
            if (!Directory.Exists(_portal))
                Directory.CreateDirectory(_portal);

            while (!_cancelaEnvio)
            {
                // Opened in append mode once per pass and closed after the folder loop, so one
                // debug file collects errors from all passes.
                TextWriter tw = new StreamWriter(string.Format("{0}\\debug_envio.txt", Application.StartupPath), true);

                foreach (string f in Directory.GetDirectories(_guarda))
                {
                    // Checking the flag between folders lets `paraEnvio`'s `Join` return after the
                    // current folder instead of after the whole scan.
                    if (_cancelaEnvio) break;

                    // The folder name is the batch number, e.g. folder "1234" is expected to hold
                    // "1234.xml", "Recibo_1234.xml", "Protocolo_1234.xml" and, optionally,
                    // "Emails_1234.xml".
                    string numero = Path.GetFileName(f);
                    string fPath = string.Format("{0}\\{1}.xml", f, numero);
                    string fReciboPath = string.Format("{0}\\Recibo_{1}.xml", f, numero);
                    string fProtocoloPath = string.Format("{0}\\Protocolo_{1}.xml", f, numero);
                    string fEmailPath = string.Format("{0}\\Emails_{1}.xml", f, numero);

                    try
                    {
                        // The batch, receipt and protocol files must all exist before anything is
                        // sent; the emails file is checked separately and may be absent.
                        if (File.Exists(fPath)
                            && File.Exists(fReciboPath)
                            && File.Exists(fProtocoloPath))
                        {
                            XmlDocument docLote = new XmlDocument();
                            docLote.Load(fPath);

                            XmlDocument docProtocolos = new XmlDocument();
                            docProtocolos.Load(fProtocoloPath);

                            XmlDocument docRecibo = new XmlDocument();
                            docRecibo.Load(fReciboPath);

                            XmlDocument docEmails = new XmlDocument();

                            Lote lote = new Lote(docLote);
                            // `ProcessaProtocolo` takes the UF from the first note's emitter, so a
                            // batch with no notes is skipped, though its folder is still moved.
                            if (lote.Notas_Fiscais.Count > 0)
                            {
                                lote.ProcessaProtocolo(docProtocolos.InnerXml, ((Pessoa)(lote.Notas_Fiscais[0].InfoNfe.Emitente)).Endereco.Uf);
                                // `SetLote` returns the portal's send id; only a positive id leads
                                // to uploading the notes and emails.
                                int idEnvio = _wsPortal.SetLote(cnpj, md5, docLote, docRecibo, docProtocolos, "");
                                if (idEnvio > 0)
                                {
                                    // The notes upload uses a second hash built from the send id,
                                    // e.g. id 57 gives the MD5 of "NOTA57ELETRONICA".
                                    string md5Nota = Utils.getMD5(string.Format("NOTA{0}ELETRONICA", idEnvio));

                                    List<string> notas = new List<string>();

                                    // Each distribution document held by the batch after the
                                    // protocol was applied is sent as raw XML text in a single
                                    // `SetNota` call.
                                    foreach (string s in lote.NfeDistribuicao.Keys)
                                    {
                                        notas.Add(((XmlDocument)lote.NfeDistribuicao[s]).InnerXml);
                                    }

                                    _wsPortal.SetNota(md5Nota, idEnvio, notas.ToArray());

                                    if (File.Exists(fEmailPath))
                                    {
                                        docEmails.Load(fEmailPath);
                                        _wsPortal.SetEmails(docEmails.DocumentElement);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A folder missing any required file is still moved, under a prefixed
                            // name, e.g. "1234" becomes `_portal\INCOMPLETO_1234`.
                            numero = string.Format("INCOMPLETO_{0}", numero);
                        }

                        GC.Collect();
                        Thread.Sleep(1000);
                        // If the target folder already exists, `Move` throws and the catch below
                        // logs it, leaving the folder in `_guarda` for the next pass.
                        Directory.Move(f, string.Format("{0}\\{1}", _portal, numero));
                    }
                    catch (Exception ex)
                    {
                        #region TrataTratra
                        // Only the innermost exception's message is written, together with the
                        // folder path, so the outer wrapper messages are lost.
                        while (ex.InnerException != null)
                        {
                            ex = ex.InnerException;
                        }

                        tw.WriteLine();
                        tw.WriteLine(String.Format("{0:yyyy-MM-dd hh:mm:ss} - {1} - {2}", DateTime.Now, ex.Message, f));
                        tw.WriteLine();
                        // Pauses one second after a failure before moving on to the next folder.
                        Thread.Sleep(1000);
                        #endregion
                    }
                }

                tw.Close();
                tw.Dispose();

                if (_cancelaEnvio) break;

                // The ten-second idle wait is not interrupted by `_cancelaEnvio`, so `paraEnvio`'s
                // `Join` can block for up to this long.
                Thread.Sleep(10000);
            }
        }

        /// <summary>
        /// Starts the portal thread only when a portal folder is configured and the portal client
        /// exists. The cancel flag is reset first so a flag left by an earlier `paraEnvio` does not
        /// end the new loop at once.
        /// </summary>
        private void iniciaEnvio()
        {
            if (_configuracao.config.PortalGuarda != "" && _wsPortal != null)
            {
                _cancelaEnvio = false;
                _envioPortal = new Thread(new ThreadStart(this.enviaLotePortal));
                _envioPortal.IsBackground = true;
                _envioPortal.Start();
            }
            // The emitter's flag columns are compared as text, so only a value whose `ToString` is
            // exactly "True" turns the timer on.
            timerEnvioTab.Enabled = _emitentes.Empresas.Rows[0]["EnvioTab"].ToString() == "True";
           
            if(! _configuracao.config.IsGeracaoLoteAutomaticaNull())
                tmGeraLote.Enabled = _configuracao.config.GeracaoLoteAutomatica;

            if (_emitentes.Empresas.Rows[0]["Estacionamento"].ToString() == "True")
                tmImportaNFSe.Enabled = true;

            // The NFS-e verification timer is turned on unconditionally here, and `paraEnvio` does
            // not turn it off.
            tmVerificaNfse.Enabled = true;

        }

        /// <summary>
        /// Sets the cancel flag and blocks the calling thread in `Join` until the upload loop
        /// exits. A later call joins an already finished thread and returns at once.
        /// </summary>
        private void paraEnvio()
        {
            if (_envioPortal != null)
            {
                _cancelaEnvio = true;
                _envioPortal.Join();
            }

            if (_emitentes != null)
            {
                // Each timer is disabled only when its emitter flag is "True", mirroring how
                // `iniciaEnvio` enabled it.
                if (_emitentes.Empresas.Rows[0]["EnvioTab"].ToString() == "True")
                {
                    timerEnvioTab.Enabled = false;
                }

                if (_emitentes.Empresas.Rows[0]["Estacionamento"].ToString() == "True")
                    tmImportaNFSe.Enabled = false;
            }

            // Automatic batch generation is stopped regardless of configuration; `iniciaEnvio`
            // restores it from the config value.
            tmGeraLote.Enabled = false;
        }

        /// <summary>
        /// Strips '.', '/' and '-' from the municipal registration, e.g. "12.345/6-7" becomes
        /// "1234567". It queries the RPS sequence with city code 6291, the production environment
        /// and no certificate.
        /// </summary>
        private int consultaRps()
        {
            emitentes.EmpresasRow e = _emitentes.Empresas[0];
            string im = e.im.Replace(".", "").Replace("/", "").Replace("-", "");
            LoteNFSe lote = new LoteNFSe(6291, e.CnpjCpfCertif, e.RazaoCertif, null, NFS_e_DSF_lib.eAmbiente.Producao);

            return lote.ConsultaSequenciaRps(im);
        }

        private void tmImportaNFSe_Tick(object sender, EventArgs e)
        {
            // A new service client is created on every tick, so its URL is reassigned from
            // configuration each time.
            _wsNfseDsf = new ServNFS_e_DSF();

            if (_configuracao.config.WebserviceNFSe != null && _configuracao.config.WebserviceNFSe != "" && _wsNfseDsf != null)
            {
                _wsNfseDsf.Url = _configuracao.config.WebserviceNFSe;

                if (_wsNfseDsf.getEstacionamento(_emitentes.Empresas.Rows[0]["CNPJ"].ToString()))
                {
                    ImportaLoteNFSe();
                }

                // Once a configured URL exists, a 2-second interval is widened to one minute. The
                // short interval therefore only governs the first tick.
                if (tmImportaNFSe.Interval == 2000)
                {
                    tmImportaNFSe.Interval = 60000;
                }
            }
        }

        /// <summary>
        /// Maps a collection code case-insensitively, e.g. "r" gives "Retido na Fonte". Unknown
        /// codes give an empty string.
        /// </summary>
        string getRecolhimento(string rec)
        {
            switch (rec.ToUpper())
            {
                case "A":
                    return "A Receber";
                case "R":
                    return "Retido na Fonte";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Any letter outside the listed ones, including an empty string, falls through to
        /// "Tributável Fixo".
        /// </summary>
        string getTributacao(string trib)
        {
            switch (trib.ToUpper())
            {
                case "C":
                    return "Isentas de ISS";
                case "F":
                    return "Imune";
                case "K":
                    return "Exigibilid. Susp. Dec. J/Proc.A";
                case "T":
                    return "Tributável";
                case "H":
                    return "Tributável Simples Nacional";
                default:
                    return "Tributável Fixo";

            }
        }

        /// <summary>
        /// Runs on the BackgroundWorker thread. Handlers are attached before any query so that each
        /// `ConsultarLote` result reaches `lote_MsgRetornoNFSe`. New batches are generated only
        /// while `_gerandoLote` is set.
        /// </summary>
        private void bwVerificaNfse_DoWork(object sender, DoWorkEventArgs e)
        {
            List<LoteNFSe> lotes = getLotesVerificacao();

            lotes.ForEach(delegate (LoteNFSe l) { l.MsgRetorno += new NFS_e_DSF_lib.IntegracaoNFSeHandle(lote_MsgRetornoNFSe); });

            lotes.ForEach(delegate (LoteNFSe l) { l.ConsultarLote(); });

            if (_gerandoLote)
                GerarLoteNFSe();
        }

        /// <summary>
        /// Re-enables the timer that `tmVerificaNfse_Tick` turned off, so the next check starts
        /// only after this run has finished.
        /// </summary>
        private void bwVerificaNfse_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            tmVerificaNfse.Enabled = true;
        }

        /// <summary>
        /// Does the same work as the background worker, but on the calling thread and always
        /// followed by batch generation.
        /// </summary>
        private void verificacaoNFSE()
        {
            List<LoteNFSe> lotes = getLotesVerificacao();

            lotes.ForEach(delegate (LoteNFSe l) { l.MsgRetorno += new NFS_e_DSF_lib.IntegracaoNFSeHandle(lote_MsgRetornoNFSe); });

            lotes.ForEach(delegate (LoteNFSe l) { l.ConsultarLote(); });

            GerarLoteNFSe();
        }

        /// <summary>
        /// Also refreshes `_im` with the punctuation-free municipal registration as a side effect.
        /// If listing the pending batches fails, a message box is shown and the batches built so
        /// far are returned, possibly none.
        /// </summary>
        private List<LoteNFSe> getLotesVerificacao()
        {
            _im = _emitentes.Empresas.Rows[0]["im"].ToString().Replace(".", "").Replace("/", "").Replace("-", "");

            emitentes.EmpresasRow emitente = _emitentes.Empresas[0];
            NFeLib n = new NFeLib();
            X509Certificate2 cert = n.FindCertBySubjectName(_configuracao.config.Certificado);

            List<LoteNFSe> lotes = new List<LoteNFSe>();

            try
            {
                foreach (NFSE.tab_nfse_EnviarDeclaracaoRow l in _wsNfseDsf.getLotesPendentes().Rows)
                {
                    LoteNFSe lote = getLoteNFSe(emitente, cert, l);

                    lotes.Add(lote);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Exceção3", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return lotes;
        }

        /// <summary>
        /// Columns left null in the pending row fall back to defaults: city 6291, the emitter's
        /// certificate CNPJ and name, and the configured environment. `NumeroLote` and `EnvioId`
        /// are copied so the return handler can report against the right send id.
        /// </summary>
        private LoteNFSe getLoteNFSe(emitentes.EmpresasRow emitente, X509Certificate2 cert, NFSE.tab_nfse_EnviarDeclaracaoRow lote)
        {
            LoteNFSe l = new LoteNFSe((lote.IsCodCidadeNull() ? 6291 : lote.CodCidade)
                 , (lote.IsCpfCnpjEmitenteNull() ? emitente.CnpjCpfCertif : lote.CpfCnpjEmitente)
                 , (lote.IsRazaoSocialNull() ? emitente.RazaoCertif : lote.RazaoSocial)
                 , cert
                 , (NFS_e_DSF_lib.eAmbiente)(lote.IsAmbienteNull() ? _configuracao.config.Ambiente : lote.Ambiente)
             )
            { NumeroLote = lote.pNumeroLote, EnvioId = lote.EnviarDeclaracaoID };

            return l;
        }

        /// <summary>
        /// A result with success, authorizations or errors is forwarded through the three `send`
        /// methods. It is then recorded with its send date, which becomes null when `DataEnvioLote`
        /// is `DateTime.MinValue`. Any other result is recorded as successful, with no send date
        /// and no second timestamp.
        /// </summary>
        private void lote_MsgRetornoNFSe(object sender, NFS_e_DSF_lib.NFeEventArgs e)
        {
            LoteNFSe l = (LoteNFSe)sender;

            if (l.Sucesso || l.Autorizadas.Count > 0 || l.Erros.Count > 0)
            {
                sendRetorno(l);
                sendAlerta(l);
                sendErro(l);

                _wsNfseDsf.setRetornoLote(l.EnvioId, l.Sucesso, l.DataEnvioLote == DateTime.MinValue ? null as DateTime? : l.DataEnvioLote, DateTime.Now, DateTime.Now);
            }
            else
            {
                _wsNfseDsf.setRetornoLote(l.EnvioId, true, null, DateTime.Now, null);
            }
        }

        private void tmVerificaNfse_Tick(object sender, EventArgs e)
        {
            // The timer is stopped before `RunWorkerAsync` because starting a busy
            // BackgroundWorker throws `InvalidOperationException`.
            tmVerificaNfse.Enabled = false;
            bwVerificaNfse.RunWorkerAsync();
        }

        private void verificaNFSEToolStripMenuItem_Click(object sender, EventArgs e)
        {
            verificacaoNFSE();
        }
        
        /// <summary>
        /// Does nothing when the NF-e web service URL is empty. Otherwise it pauses the upload
        /// thread and timers for the whole run and restarts them through `iniciaEnvio` at the end.
        /// </summary>
        private void GerarLoteCCe()
        {
            if (_configuracao.config.Webservice == "")
                return;

            paraEnvio();
            lblInformacoes.Text = string.Format("Verificando Cartas de Correções em {0}", _wsNfe.Url);
            // With automatic generation on and a minimum configured, fewer pending letters than
            // the minimum means nothing is sent, e.g. minimum 5 with 3 pending.
            int qtdMinima = 1;
            if (!_configuracao.config.IsGeracaoLoteAutomaticaNull() && _configuracao.config.GeracaoLoteAutomatica)
            {
                if (!_configuracao.config.IsQuantidadeMinimaLoteNull())
                    qtdMinima = _configuracao.config.QuantidadeMinimaLote;
            }

            NFeLib n = new NFeLib();
            System.Security.Cryptography.X509Certificates.X509Certificate2 X509Cert = n.FindCertBySubjectName(_configuracao.config.Certificado);
            ServidorNFe.CartaCorrecaoCache[] cachs = _wsNfe.getCartasPendentes();
            if (X509Cert != null && cachs != null && cachs.Length >= qtdMinima)
            {
                tmGeraLote.Enabled = false;
                // The send and return handlers are attached before `Enviar` because they carry the
                // rest of the flow: folder move, query and protocol recording.
                LoteCartaCorrecao lote = PreparaEnvioCC(X509Cert, getCCes(cachs));
                lote.MsgEnvio += new IntegracaoCartaCorrecaoHandle(lote_MsgEnvioCCe);
                lote.MsgRetorno += new IntegracaoCartaCorrecaoHandle(lote_MsgRetornoCCe);

                // The expiry string is parsed with the current culture. The remaining days are
                // truncated, so 30.9 days counts as 30 and triggers the warning.
                DateTime Expira = DateTime.Parse(X509Cert.GetExpirationDateString());
                if (Expira < DateTime.Now)
                {
                    MessageBox.Show(string.Format("A T E N Ç Ã O!\n\nEmissão de NF-e cancelada.\n\nO certificado '{0}' expirou em {1:dd/MM/yyyy}, providencie a aquisição de outro o mais breve possível!\n", X509Cert.Subject, Expira), "Erro na Emissão de NF-e", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else if ((int)(Expira - DateTime.Now).TotalDays <= 30)
                {
                    MessageBox.Show(string.Format("A T E N Ç Ã O!\n\nO certificado '{0}' expirará em {1:dd/MM/yyyy}, providencie a aquisição de outro o mais breve possível!\n", X509Cert.Subject, Expira), "Alerta de Expiração de Certificado", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                
                try
                {
                    // `Enviar` runs only if at least one letter passed validation in
                    // `PreparaEnvioCC`.
                    if (lote.Cartas_Correcao.Count > 0)
                        lote.Enviar(_ambiente, lote.UF);
                }
                catch (NF_e_lib.SEFAZ.IntegrationException ex)
                {
                    MessageBox.Show(ex.Message, "Erro de Envio de Carta de Correção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                if(!_configuracao.config.IsGeracaoLoteAutomaticaNull())
                    tmGeraLote.Enabled = _configuracao.config.GeracaoLoteAutomatica;

                if (_emitentes.Empresas.Rows[0]["EnvioTab"].ToString() == "True")
                   timerEnvioTab.Enabled = true;
            }

            showConfig();

            iniciaEnvio();
        }

        

        /// <summary>
        /// The configured environment minus one is cast to the service's enum, e.g. config value 1
        /// gives enum value 0. Each returned node is imported into its own document so
        /// `CCSerializer` gets a standalone root. On any error a message is shown and an empty list
        /// is returned, so nothing is sent.
        /// </summary>
        private List<CartaCorrecao> getCCes(ServidorNFe.CartaCorrecaoCache[] cache)
        {
            try
            {
                List<CartaCorrecao> ccs = new List<CartaCorrecao>();
                foreach (XmlNode cc in _wsNfe.getCartas(cache, (ServidorNFe.eAmbiente)(_configuracao.config.Ambiente - 1), "1.00"))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.AppendChild(doc.ImportNode(cc, true));
                    CCSerializer es = new CCSerializer(doc);

                    // Duplicate removal depends on how `CartaCorrecao` defines equality for
                    // `List.Contains`.
                    if (!ccs.Contains(es.CC))
                    {
                        ccs.Add(es.CC);
                    }
                }

                return ccs;
            }
            catch(Exception ex)
            {
                MessageBox.Show("Ocorreu um erro na geração de Cartas de Correção. Verifique sua conexão e tente novamente!\n\nDetalhe do erro:\n" + ex.Message);
            }

            return new List<CartaCorrecao>();
        }

        /// <summary>
        /// Stamps every letter with the certificate and the current environment, then serializes
        /// and validates it. Valid letters join the batch and are saved under `_temp\{batch id}`.
        /// Invalid ones are saved as error files and released on the server with their validation
        /// log. The batch XML is saved even when no letter passed.
        /// </summary>
        private LoteCartaCorrecao PreparaEnvioCC(System.Security.Cryptography.X509Certificates.X509Certificate2 cert, List<CartaCorrecao> cces)
        {
            string idsOk = "";
            string idsFail = "";
            int k = 0;
            LoteCartaCorrecao lote = new LoteCartaCorrecao();
            lote.Versao = _configuracao.config.Versao;
            lote.Certificate = cert;
            // The batch id is a 15-digit timestamp down to milliseconds. It is also the folder
            // name under `_temp` and, later, under `_guarda`.
            lote.Id = DateTime.Now.ToString("yyMMddHHmmssfff");
            if(!Directory.Exists(string.Format("{0}\\{1}", _temp, lote.Id.ToString())))
                Directory.CreateDirectory(string.Format("{0}\\{1}", _temp, lote.Id.ToString()));

            foreach (CartaCorrecao cc in cces)
            {
                cc.Certificate = cert;
                cc.InfoCC.Ambiente = _ambiente;

                CCSerializer s = new CCSerializer(cc, cert, "1.00", null);

                

                if (s.Validate())
                {
                    lote.Cartas_Correcao.Add(cc);
                    idsOk += string.Format("[ ID{0} CSE{1} CHAVE{2} ]", cc.InfoCC.id, cc.InfoCC.CodSequenciaEvento, cc.InfoCC.Chave);
                    Utils.SaveXmlDocument(s.Document, string.Format("{0}\\{1}\\CCes_{2}_{3}_{4}.xml", _temp, lote.Id.ToString(), cc.InfoCC.id, cc.InfoCC.CodSequenciaEvento, cc.InfoCC.Chave));
                    k++;
                }
                else
                {
                    string erro_path = string.Format("{0}\\{1}\\DEBUG_{2}_{3}_{4}.txt", _temp, lote.Id.ToString(), cc.InfoCC.id, cc.InfoCC.CodSequenciaEvento, cc.InfoCC.Chave);

                    idsFail += string.Format("[ ID{0} CSE{1} CHAVE{2} ]", cc.InfoCC.id, cc.InfoCC.CodSequenciaEvento, cc.InfoCC.Chave);
                    Utils.SaveXmlDocument(s.Document, string.Format("{0}\\{1}\\CCe_ERRO_{2}_{3}_{4}.xml", _temp, lote.Id.ToString(), cc.InfoCC.id, cc.InfoCC.CodSequenciaEvento, cc.InfoCC.Chave));
                    // This overload writes the validation errors to `erro_path`, which must exist
                    // before it is read and sent to the server just below.
                    s.Validate(s.Document, erro_path);

                    ServidorNFe.CartaCorrecaoCache cache = new ServidorNFe.CartaCorrecaoCache();
                    cache.CNPJEmitente = formataCNPJ(cc.InfoCC.CNPJ);
                    cache.id = cc.InfoCC.id;

                    TextReader tr = new StreamReader(erro_path);
                    _wsNfe.setDesmarcaEnvioCC(cache, tr.ReadToEnd());
                    tr.Dispose();
                }
            }

            // The batch file is named after its own folder, `{id}\{id}.xml`.
            Utils.SaveXmlDocument(lote.getXmlDoc(), string.Format("{0}\\{1}\\{1}.xml", _temp, lote.Id.ToString()));

            if (idsOk != "")
                addLogEventos(string.Format("CRIADO LOTE DE CARTA DE CORREÇÃO:{0}", lote.Id), DateTime.Now, string.Format("O lote criado contém as notas: {0}", idsOk));
            if (idsFail != "")
                addLogErros(string.Format("ERRO NA GERAÇÃO DAS CARTAS DE CORREÇÃO DO LOTE:{0}", lote.Id), DateTime.Now, string.Format("As cartas de correção a seguir foram geradas com erro e retiradas do lote de envio: {0}", idsFail));

            return lote;
        }

        /// <summary>
        /// Reports every letter in the batch in one call, each carrying the batch status and the
        /// letter's own error log.
        /// </summary>
        private void marcaEnviadasCC(LoteCartaCorrecao lote)
        {
            List<ServidorNFe.CartaCorrecaoCache> caches = new List<ServidorNFe.CartaCorrecaoCache>();
            foreach (CartaCorrecao cc in lote.Cartas_Correcao)
            {
                ServidorNFe.CartaCorrecaoCache cache = new ServidorNFe.CartaCorrecaoCache();
                cache.CNPJEmitente = formataCNPJ(cc.InfoCC.CNPJ);
                cache.id = cc.InfoCC.id;
                cache.Erro = cc.LogErros.ToString();
                cache.Status = (int)lote.StatusLote;
                caches.Add(cache);
            }
            _wsNfe.setMarcaEnvioCC(caches.ToArray());
        }
        #region Funçoes de proc de lote e envio de cc
        /// <summary>
        /// For a processed batch, the protocol response is saved into `_guarda\{id}`, the folder
        /// `lote_MsgEnvioCCe` moved there. Each authorized letter has its protocol recorded on the
        /// server, and each refused one is unmarked with its status and reason. Any other status
        /// only saves the response.
        /// </summary>
        void lote_MsgRetornoCCe(object sender, NF_e_lib.CartaCorrecaoEventArgs e)
        {
            LoteCartaCorrecao lote = (LoteCartaCorrecao)sender;
            if (lote.StatusLote == NF_e_lib.SEFAZ.LoteCartaCorrecao.eStatusLote.Processado)
            {
                addLogEventos(string.Format("LOTE DE CARTA DE CORREÇÃO PROCESSADO:{0}", lote.Id), DateTime.Now, "");
                Utils.SaveXmlDocument(e.Document, string.Format("{0}\\{1}\\ProtocoloCCe_{1}.xml", _guarda, lote.Id));

                EmailClient email = new EmailClient(_configuracao.config);
                foreach (CartaCorrecao cc in lote.Cartas_Correcao)
                {

                    
                    ServidorNFe.CartaCorrecaoCache cache = new ServidorNFe.CartaCorrecaoCache();
                    cache.CNPJEmitente = formataCNPJ(cc.InfoCC.CNPJ);
                    cache.id = cc.InfoCC.id;
                    cache.Erro = cc.LogErros.ToString();
                    cache.Status = (int)lote.StatusLote;


                    if (cc.InfoCC.Protocolo.Autorizada)
                    {
                        // For an authorized letter, the protocol status replaces the batch status
                        // set just above.
                        cache.Status = cc.InfoCC.Protocolo.Status_Protocolo;
                        _wsNfe.setProtocoloEnvioCC(cache, lote.Id, cc.InfoCC.Protocolo.Numero_Protocolo, cc.InfoCC.Protocolo.Status_Protocolo,cc.InfoCC.Protocolo.Motivo_Protocolo, cc.InfoCC.Protocolo.Data_Autorizada, lote.Data_Recibo, cc.InfoCC.Protocolo.Autorizada, cc.InfoCC.Protocolo.InfProt.InnerXml, lote.Versao);
                    }
                    else
                    {
                        _wsNfe.setDesmarcaEnvioCC(cache, string.Format("ERRO CCe - {0} - {1}", cc.InfoCC.Protocolo.Status_Protocolo, cc.InfoCC.Protocolo.Motivo_Protocolo));
                    }
                }

                foreach (CartaCorrecao cc in lote.Cartas_Correcao)
                {
                    if (cc.InfoCC.Protocolo.Autorizada)
                    {
                        // Distribution documents are looked up by the letter's access key and
                        // saved both in `_xmlPath` and directly in `_guarda`, outside the batch
                        // folder.
                        XmlDocument doc = (XmlDocument)lote.CCeDistribuicao[(object)cc.InfoCC.Chave];
                        Utils.SaveXmlDocument(doc, string.Format("{0}\\CCe_{1}_{2}_{3}.xml", _xmlPath, cc.InfoCC.id, cc.InfoCC.CodSequenciaEvento, cc.InfoCC.Chave));
                        Utils.SaveXmlDocument(doc, string.Format("{0}\\CCe_{1}_{2}_{3}.xml", _guarda, cc.InfoCC.id, cc.InfoCC.CodSequenciaEvento, cc.InfoCC.Chave));
                        addLogEventos(string.Format("CARTA DE CORREÇÃO ACEITA:  [ID{0} CSE{1} CHAVE{2}]", cc.InfoCC.id, cc.InfoCC.CodSequenciaEvento, cc.InfoCC.Chave), DateTime.Now, string.Format("A carta de Correção ID {0}, CodSequenciaEvento {1} chave {2}, foi aceita!", cc.InfoCC.id, cc.InfoCC.CodSequenciaEvento, cc.InfoCC.Chave));
                    }
                    else
                    {
                        addLogEventos(string.Format("CARTA DE CORREÇÃO RECUSADA:  [ID{0} CSE{1} CHAVE{2}]", cc.InfoCC.id, cc.InfoCC.CodSequenciaEvento, cc.InfoCC.Chave), DateTime.Now, string.Format("A carta de Correçãol ID {0}, CodSequenciaEvento {1} chave {2}, foi recusada! Motivo: {3}", cc.InfoCC.id, cc.InfoCC.CodSequenciaEvento, cc.InfoCC.Chave, cc.InfoCC.Protocolo.Motivo_Protocolo));
                    }
                }

                // Restores automatic batch generation from configuration after a processed return.
                if(!_configuracao.config.IsGeracaoLoteAutomaticaNull())
                    tmGeraLote.Enabled = _configuracao.config.GeracaoLoteAutomatica;
                lote = null;
            }
            else
                Utils.SaveXmlDocument(e.Document, string.Format("{0}\\{1}\\ProtocoloCCe_{1}.xml", _guarda, lote.Id));
        }

        /// <summary>
        /// The `_temp` folder is moved to `_guarda` before the receipt is saved, because the
        /// receipt path points inside the moved folder. When the batch is received, it waits two
        /// seconds and then queries it, which raises the return event.
        /// </summary>
        void lote_MsgEnvioCCe(object sender, NF_e_lib.CartaCorrecaoEventArgs e)
        {
            LoteCartaCorrecao lote = (LoteCartaCorrecao)sender;
            Directory.Move(string.Format("{0}\\{1}", _temp, lote.Id.ToString()), string.Format("{0}\\{1}", _guarda, lote.Id.ToString()));

            Utils.SaveXmlDocument(e.Document, string.Format("{0}\\{1}\\Recibo_{1}.xml", _guarda, lote.Id.ToString()));
            
            if (lote.StatusLote == LoteCartaCorrecao.eStatusLote.LoteRecebido)
            {
                addLogEventos(string.Format("LOTE DE CARTA DE CORREÇÃO ENVIADO C/ SUCESSO:{0}", lote.Id), DateTime.Now, string.Format("O envio do lote gerou o número de recibo {0}", lote.Numero_Recibo));

                System.Threading.Thread.Sleep(2000);
                lote.ConsultarLote(_ambiente, lote.UF);
            }
        }

        private void gerarLoteDeCartaDeCorreçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GerarLoteCCe();
        }
        #endregion

        private void button1_Click(object sender, EventArgs e)
        {
            // Loads the chosen XML file and runs it through `validaCancelamentoEvento` on an empty
            // `Lote`.
            DialogResult dr = openFileDialog1.ShowDialog();
            if (dr == System.Windows.Forms.DialogResult.OK)
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(openFileDialog1.FileName);
                Lote l = new Lote();
                l.validaCancelamentoEvento(doc);
            }
        }

        private void enviarEmailDeNotaFiscalModelo2122ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Requires both the model 21/22 service URL in configuration and a client with a
            // non-empty URL; otherwise only a message is shown.
            if (_configuracao.config.WebserviceNF2122 != null && _configuracao.config.WebserviceNF2122 != "" && _wsNfe2122 != null && _wsNfe2122.Url != "")
            {
                // `DoEvents` with short sleeps lets pending window messages, such as log updates,
                // be processed before the blocking work that follows.
                Application.DoEvents();
                Thread.Sleep(100);
                paraEnvio();
                frmEnvioArquivoNF21Importado frmLoad = new frmEnvioArquivoNF21Importado(_emitentes, _wsNfe2122);
                frmLoad.ShowDialog();
                if (frmLoad._notas != null)
                {

                    addLogEventos(string.Format("NOTA MODELO 21 / 22 E-MAIL"), DateTime.Now, "Iniciando Envio de E-mail");
                    Application.DoEvents();
                    Thread.Sleep(100);

                    GC.Collect();
                    // Old files in `_tempHtml21` are removed before sending. A file that cannot be
                    // deleted is skipped, and a failure to list the folder is ignored.
                    try
                    {
                        foreach (string p in Directory.GetFiles(_tempHtml21))
                        {
                            try
                            {
                                File.Delete(p);
                            }
                            catch
                            {
                                GC.Collect();
                            }

                        }

                    }
                    catch { }

                    GC.Collect();

                    string Texto_Email = "";

                    // The email body comes from the configured text file. Without it, no email is
                    // sent and only an error is logged.
                    if (!string.IsNullOrEmpty(_configuracao.config.TextoEmailNF21) && File.Exists(_configuracao.config.TextoEmailNF21))
                    {
                        Texto_Email = new StreamReader(_configuracao.config.TextoEmailNF21).ReadToEnd();

                        List<string> notas = frmLoad._notas;
                        int controle = 1;

                        foreach (string n in notas)
                        {
                            // The second argument is true only for the last note, e.g. with 3
                            // notes it is false, false, true.
                            enviaEmailNF2122(n, controle == notas.Count, Texto_Email);
                            controle++;
                        }
                    }
                    else
                    {
                        addLogErros(string.Format("ERRO ENVIO DE EMAIL NOTA MODELO 21 / 22"), DateTime.Now, string.Format("Arquivo com Texto do E-mail da Nota Fiscal Modelo 21/22 não Selecionado, Vá em Configurações e o Selecione."));
                        Application.DoEvents();
                        Thread.Sleep(100);
                    }

                    addLogEventos(string.Format("NOTA MODELO 21 / 22 E-MAIL"), DateTime.Now, "Término do Envio de E-mail");
                    Application.DoEvents();
                    Thread.Sleep(100);

                }

                // Sending restarts whether or not any notes were chosen in the dialog.
                iniciaEnvio();

            }
            else
            {
                MessageBox.Show("URL do Webservice para Aquisição de Notas 21 / 22 / Boletos Não Configurado.");
            }
        }

        
    }
}

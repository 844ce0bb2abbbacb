/*
 * Sends model 21/22 notes by e-mail and generates model 57 CT-e batches for the main form.
 * enviaEmailNF2122 splits a pipe-delimited note record with getCampo, fetches the note's HTML from
 * _wsNfe2122, saves it as a temporary attachment and mails it with a filled-in body template,
 * logging each outcome through addLogErros or addLogEventos. GerarLoteCTe asks _wsCte for pending
 * CT-e records, checks the certificate named in the settings, seeds the per-user "cte" registry
 * key, then calls GerarCTe for each record while the generation timer is paused. GerarCTe pulls
 * each CT-e section from _wsCte, reshapes it into the arrays that telrevan.GeraCTe takes and
 * passes the result to comeca. Settings come from _configuracao.config and the first row of
 * _emitentes.Empresas.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using System.Xml.Serialization;
using System.Media;
using System.Net.Mail;
using System.Text;
using System.Runtime.InteropServices;
using RestSharp;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;
using NF_e_lib;
using NF_e.ServidorNF2122;
using NF_e.ServidorCTe;

namespace NF_e
{
    public partial class frmPrincipal : Form
    {
        #region Envio NF

        /// <summary>
        /// Mails one note. nota must hold at least eight '|' fields: recipient part one, recipient
        /// part two, number, series, key, addresses, model and note id, because getCampo indexes
        /// them directly. ultima selects a short pause after a successful send instead of the
        /// configured one. For example "a|b|123|1|K||21|45" gives recipient "a - b", number 123,
        /// model 21, id 45 and no note addresses, so only the copy addresses receive it.
        /// </summary>
        void enviaEmailNF2122(string nota, bool ultima, string body)
        {
            string[] campos = nota.Split('|');
            // Empty fields fall back to "", so a missing second part still gives "a - " with the
            // separator kept.
            string destinatario = getCampo(campos, 0, "") + " - " + getCampo(campos, 1, "");
            string numero = getCampo(campos, 2, "");
            string serie = getCampo(campos, 3, "");
            string chave = getCampo(campos, 4, "");
            string email = getCampo(campos, 5, "");
            // An empty model field becomes "0", while non-numeric text throws out of the method
            // before anything is logged.
            int Tipo = int.Parse(getCampo(campos, 6, "0"));

            string link = "";
            // The link form depends on the company's TipoNF21 setting. Any value other than the
            // two cases leaves link empty, so [LINK] in the body is replaced with nothing.
            switch (_emitentes.Empresas.Rows[0]["TipoNF21"].ToString())
            {
                case "Tormenix":
                    // The service URL is lowercased before the Replace, so ".../ServNF2122.asmx"
                    // also matches. The asmx path is swapped for the note page and the note id
                    // from field 7 is appended.
                    link = _wsNfe2122.Url.ToLower().Replace("/servnf2122.asmx", "/NotaFiscal21/nf21.aspx?id=") + getCampo(campos, 7, "");
                    break;
                case "Importada":
                    // Same page, with the importada flag added to the query string.
                    link = _wsNfe2122.Url.ToLower().Replace("/servnf2122.asmx", "/NotaFiscal21/nf21.aspx?importada=true&id=") + getCampo(campos, 7, "");
                    break;
            }

            // Only 21 selects the communication label. Any other model, including the 0 default,
            // gets the model 22 label, which also feeds the subject and the attachment name.
            var tipoNota = Tipo == 21 ? "NF-e MODELO 21 COMUNICAÇÃO" : "NF-e MODELO 22 TELECOMUNICAÇÃO";
            // Sending needs a sender address in the settings. Otherwise the else branch logs the
            // missing account, and nothing is fetched or written.
            if (!_configuracao.config.IsEmailNull() && _configuracao.config.Email != "")
            {
                EmailClient emailClient = new EmailClient(_configuracao.config);
                MailMessage mail = new MailMessage();

                if (email != "")
                {
                    // Commas are treated like semicolons and empty entries are dropped, so
                    // "x,y;;z" yields three candidates.
                    foreach (string email1 in email.Replace(',', ';').Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        try
                        {
                            // A malformed address throws in MailAddress. It is logged and skipped,
                            // and the remaining addresses are still added.
                            mail.To.Add(new MailAddress(email1));
                        }
                        catch
                        {
                            addLogErros(string.Format("ERRO ENVIO DE EMAIL NOTA MODELO 21 / 22"), DateTime.Now, string.Format("A nota fiscal modelo 21 / 22 N{0} S{1} CHAVE{2} não foi enviada motivo: {3}.", numero, serie, chave, "Email Inválido : " + email1));
                            // DoEvents processes pending window messages so the form can repaint
                            // between the blocking sleeps that follow each log entry.
                            Application.DoEvents();
                            Thread.Sleep(100);
                        }
                    }
                }
                // The configured copy addresses go into the same To list, not Cc, with the same
                // splitting and per-address logging.
                foreach (string email1 in _configuracao.config.EmailCopia.Replace(',', ';').Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    try
                    {
                        mail.To.Add(new MailAddress(email1));
                    }
                    catch
                    {
                        addLogErros(string.Format("ERRO ENVIO DE EMAIL NOTA MODELO 21 / 22"), DateTime.Now, string.Format("A nota fiscal modelo 21 / 22 N{0} S{1} CHAVE{2} não foi enviada motivo: {3}.", numero, serie, chave, "Email Copia Inválido : " + email1));
                        Application.DoEvents();
                        Thread.Sleep(100);
                    }
                }

                string html = "";
                try
                {
                    // The second argument is true only for the "Tormenix" type. The id must be
                    // numeric; a parse failure is caught here and reported as a network problem.
                    html = _wsNfe2122.getHTMLNota21(int.Parse(getCampo(campos, 7, "0")), _emitentes.Empresas.Rows[0]["TipoNF21"].ToString() == "Tormenix");
                }
                catch (Exception exv)
                {
                    // The inner exception and message are appended to the log text. The method
                    // then returns, so no file is written and no mail is sent for this note.
                    addLogErros(string.Format("ERRO ENVIO DE EMAIL NOTA MODELO 21 / 22"), DateTime.Now, string.Format("A nota fiscal modelo 21 / 22 N {0} S {1} CHAVE {2} não foi enviada motivo: {3}.", numero, serie, chave, "Não foi possivel recuperar a nota! Por favor confira a sua conexão de rede." + '\n' + exv.InnerException + '\n' + exv.Message));
                    Application.DoEvents();
                    Thread.Sleep(100);
                    return;
                }
                GC.Collect();
                // The name combines the current time, the note number and the label with spaces
                // turned into underscores. For example, note 123 of model 21 gives
                // "<time>_123_NF-e_MODELO_21_COMUNICAÇÃO.html" inside _tempHtml21.
                string sArquivoTemp = _tempHtml21 + "\\" + DateTime.Now.ToString("yyyyMMddhhmmsstt") + "_" + numero + "_" + tipoNota.Replace(" ", "_") + ".html";

                if (File.Exists(sArquivoTemp))
                {
                    File.Delete(sArquivoTemp);
                }

                // The Attachment below reads from this file, so the file must exist until the send
                // finishes.
                File.WriteAllText(sArquivoTemp, html, System.Text.Encoding.UTF8);

                GC.Collect();
                // From uses the configured address and display name. MailAddress throws if that
                // address is malformed, and this line is outside any try, so the exception leaves
                // the method.
                mail.From = new MailAddress(_configuracao.config.Email, _configuracao.config.NomeEmail);
                mail.Subject = "Envio de " + tipoNota + " N°. " + numero;
                mail.Attachments.Add(new Attachment(sArquivoTemp));
                mail.IsBodyHtml = true;
                // Placeholders are replaced literally and case-sensitively. Placeholders absent
                // from the template are ignored, and unknown ones stay in the text.
                mail.Body = body
                                .Replace("[DESTINATARIO]", destinatario)
                                .Replace("[NUMERO]", numero)
                                .Replace("[SERIE]", serie)
                                .Replace("[CHAVE]", chave)
                                .Replace("[LINK]", link)
                                .Replace("[REMETENTE]", _configuracao.config.NomeEmail)
                                .Replace("[FONEREMETENTE]", _configuracao.config.TextoEmailFone);
                try
                {
                    emailClient.Send(mail);
                    // The log names only the note's own addresses from field 5, not the copy
                    // addresses.
                    addLogEventos(string.Format("NOTA MODELO 21 / 22 ENVIADA POR E-MAIL"), DateTime.Now, string.Format("A nota fiscal modelo 21 / 22 N {0} S {1} CHAVE {2} foi enviada para o e-mail {3}!", numero, serie, chave, email));
                    Application.DoEvents();
                    // TempoEmail is in seconds: a value of 5 gives a 5000 ms pause between mails,
                    // while the last note of a run waits only 100 ms.
                    var tmpEmail = _configuracao.config.TempoEmail * 1000;
                    Thread.Sleep(ultima ? 100 : tmpEmail);
                    GC.Collect();
                    // The temporary file is removed only after a successful send. A failure to
                    // delete it is ignored, so the send still counts as done.
                    try
                    {
                        if (File.Exists(sArquivoTemp))
                        {
                            File.Delete(sArquivoTemp);
                        }
                    }
                    catch
                    {
                    }
                    Application.DoEvents();
                    Thread.Sleep(100);
                    GC.Collect();
                }
                catch (Exception ex)
                {
                    // A send failure is logged with the network hint and the exception text, and
                    // the method then ends normally.
                    addLogErros(string.Format("ERRO ENVIO DE EMAIL NOTA MODELO 21 / 22"), DateTime.Now, string.Format("A nota fiscal modelo 21 / 22 N {0} S {1} CHAVE {2} não foi enviada motivo: {3}.", numero, serie, chave, "Falha no envio de e-mail! Por favor confira a sua conexão de rede." + '\n' + ex.InnerException + '\n' + ex.Message));
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
            }
            else
            {
                addLogErros(string.Format("ERRO ENVIO DE EMAIL NOTA MODELO 21 / 22"), DateTime.Now, string.Format("A nota fiscal modelo 21 / 22 N {0} S {1} CHAVE {2} não foi enviada motivo: {3}.", numero, serie, chave, "A conta para envio de e-mail não foi configurada! Por favor entre em contato com o nosso suporte técnico."));
                Application.DoEvents();
                Thread.Sleep(100);
            }
        }
        /// <summary>
        /// Returns the trimmed field, or the trimmed default when the field is null or empty. index
        /// must be below campos.Length, otherwise IndexOutOfRangeException is thrown. A field of
        /// only spaces is not empty, so it yields "" rather than the default.
        /// </summary>
        string getCampo(string[] campos, int index, string padrao)
        {
            string s = campos[index];
            return (!string.IsNullOrEmpty(s) ? s.Trim() : padrao.Trim());
        }
        #endregion

        #region 57 Conhecimento de Transporte
        /// <summary>
        /// Menu handler that runs one batch generation on the UI thread.
        /// </summary>
        private void geraLoteDeCTeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GerarLoteCTe();}
        /// <summary>
        /// Runs one CT-e batch. It does nothing when no CT-e service address is configured. When
        /// the certificate is not found or there are no pending records, it stops after the
        /// lookups, so the registry and timers stay untouched.
        /// </summary>
        void GerarLoteCTe()
        {

            if (_configuracao.config.WebserviceCTe == "")
                return;

            NFeLib nfeLib = new NFeLib();
            // The certificate is looked up by the subject name from the settings, and a null
            // result stops the batch silently.
            X509Certificate2 cert = nfeLib.FindCertBySubjectName(_configuracao.config.Certificado);
            // The pending list is fetched before the certificate check, so this service call
            // happens even when the certificate is missing.
            ServidorCTe.CTeInfo[] Dados = _wsCte.getCTPendentes();
            if (cert != null && Dados != null && Dados.Length > 0)
            {
                //Verifica se o certificado esta expirado:
                DateTime dtValidCert = DateTime.Parse(cert.GetExpirationDateString());
                // An expired certificate shows an error and ends the batch before any registry
                // write or generation.
                if (dtValidCert < DateTime.Now)
                {
                    MessageBox.Show(string.Format("A T E N Ç Ã O!\n\nEmissão de NF-e cancelada.\n\nO certificado '{0}' expirou em {1:dd/MM/yyyy}, providencie a aquisição de outro o mais breve possível!\n", cert.Subject, dtValidCert), "Erro na Emissão de NF-e", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else if (((int)(dtValidCert - DateTime.Now).TotalDays) <= 30)
                {
                    // The day count is truncated toward zero: 30.9 days left gives 30 and shows
                    // this warning, while 31.2 gives 31 and shows nothing. After the warning, the
                    // batch continues.
                    MessageBox.Show(string.Format("A T E N Ç Ã O!\n\nO certificado '{0}' expirará em {1:dd/MM/yyyy}, providencie a aquisição de outro o mais breve possível!\n", cert.Subject, dtValidCert), "Alerta de Expiração de Certificado", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                //Preenchendo os Registry Keys caso nao estejam preenchidos (ou v. esteja utilizando dll em outro pc, ou mds.)
                try
                {
                    // OpenSubKey returns null when the key is absent. If the key exists,
                    // CreateSubKey reopens it writable and only the certificate serial is
                    // refreshed, keeping every value seeded earlier.
                    if (Registry.CurrentUser.OpenSubKey("cte") != null)
                    {
                        RegistryKey key1 = Registry.CurrentUser.CreateSubKey("cte");
                        key1.SetValue("NoSerieCertificado", cert.SerialNumber);
                        key1.Close();
                    }
                    else
                    {
                        // First run for this user: the full set of values is seeded, taking the
                        // environment and mail settings from the configuration and fixed text for
                        // the rest.
                        RegistryKey key = Registry.CurrentUser.CreateSubKey("cte");
                        key.SetValue("Ambiente", _configuracao.config.Ambiente);
                        key.SetValue("AtivaTrace", "0");
                        key.SetValue("AvisoCertificado", "30");
                        key.SetValue("CNPJ", "11.222.333/0001-81");
                        key.SetValue("CondicoesGerais", "");
                        // Ambiente 2 selects the homologacao hosts for every service entry, and
                        // any other value selects the other host. In both branches,
                        // CteConsultaProtocolo points at the same service as CteConsulta.
                        if (_configuracao.config.Ambiente == 2)
                        {
                            key.SetValue("CteCancelamento", "https://homologacao.nfe.fazenda.sp.gov.br/cteWEB/services/cteCancelamento.asmx");
                            key.SetValue("CteConsulta", "https://homologacao.nfe.fazenda.sp.gov.br/cteWEB/services/cteConsulta.asmx");
                            key.SetValue("CteConsultaProtocolo", "https://homologacao.nfe.fazenda.sp.gov.br/cteWEB/services/cteConsulta.asmx");
                            key.SetValue("CteInutilizacao", "https://homologacao.nfe.fazenda.sp.gov.br/cteWEB/services/cteInutilizacao.asmx");
                            key.SetValue("CteRecepcao", "https://homologacao.nfe.fazenda.sp.gov.br/cteWEB/services/cteRecepcao.asmx");
                            key.SetValue("CteRecepcaoEvento", "https://homologacao.nfe.fazenda.sp.gov.br/cteWEB/services/cteRecepcaoEvento.asmx");
                            key.SetValue("CteRetRecepcao", "https://homologacao.nfe.fazenda.sp.gov.br/cteWEB/services/cteRetRecepcao.asmx");
                            key.SetValue("CteStatusServico", "https://homologacao.nfe.fazenda.sp.gov.br/cteWEB/services/cteStatusServico.asmx");
                        }
                        else
                        {
                            key.SetValue("CteCancelamento", "https://nfe.fazenda.sp.gov.br/cteWEB/services/cteCancelamento.asmx");
                            key.SetValue("CteConsulta", "https://nfe.fazenda.sp.gov.br/cteWEB/services/cteConsulta.asmx");
                            key.SetValue("CteConsultaProtocolo", "https://nfe.fazenda.sp.gov.br/cteWEB/services/cteConsulta.asmx");
                            key.SetValue("CteInutilizacao", "https://nfe.fazenda.sp.gov.br/cteWEB/services/cteInutilizacao.asmx");
                            key.SetValue("CteRecepcao", "https://nfe.fazenda.sp.gov.br/cteWEB/services/cteRecepcao.asmx");
                            key.SetValue("CteRecepcaoEvento", "https://nfe.fazenda.sp.gov.br/cteweb/services/cteRecepcaoEvento.asmx");
                            key.SetValue("CteRetRecepcao", "https://nfe.fazenda.sp.gov.br/cteWEB/services/cteRetRecepcao.asmx");
                            key.SetValue("CteStatusServico", "https://nfe.fazenda.sp.gov.br/cteWEB/services/cteStatusServico.asmx");
                        }
                        // Paths are rooted at the executable's folder, so a program started from
                        // D:\App gets D:\App\cte\logo.jpg. DataPacket and DataPacket-FS hold the
                        // same file here.
                        key.SetValue("DacteLogo", string.Format("{0}\\cte\\logo.jpg", Application.StartupPath));
                        key.SetValue("DataPacket", string.Format("{0}\\cte\\CteDtPkt.xtr", Application.StartupPath));
                        key.SetValue("DataPacket-FS", string.Format("{0}\\cte\\CteDtPkt.xtr", Application.StartupPath));
                        key.SetValue("IE", "123.456.789.110");
                        key.SetValue("Modelo", "57");
                        key.SetValue("NoSerieCertificado", cert.SerialNumber);
                        key.SetValue("PathPrincipal", string.Format("{0}\\", Application.StartupPath));
                        key.SetValue("Schemas", string.Format("{0}\\cte\\Schemas\\", Application.StartupPath));
                        key.SetValue("Serie", "1");
                        key.SetValue("UnidadeFederada", "SP");
                        key.SetValue("UnidadeFederadaCodigo", "35");
                        key.SetValue("val-ASS", "Å´ÃÛ’ÖÚØÚÒåÅ¶¿Ç¶èµ¿µ´Ã»ÇµåØ×ÙØÒÙÖØ×Óåûþ»ÄÓË¦Õ¤ÖÐ£×¥¥§ÐÖ×§ÒÐÏÑÏÐÒÔÓ¥¢ÒÕÒ¥¢¦Øûþ");
                        key.SetValue("val-MD5", "<LICENSE_MD5>");
                        key.SetValue("VerProc", "2.00");
                        // Mail settings go into an "eMail" subkey. The address and display name
                        // both take the configured user, and SSL is stored as "1" or "0". Any
                        // registry error in this block is swallowed, so generation proceeds even
                        // when seeding fails.
                        RegistryKey eMail = key.CreateSubKey("eMail");
                        eMail.SetValue("eMail", _configuracao.config.Usuario);
                        eMail.SetValue("NomeExibicao", _configuracao.config.Usuario);
                        eMail.SetValue("Porta", _configuracao.config.EmailPorta);
                        eMail.SetValue("Senha", _configuracao.config.Senha);
                        eMail.SetValue("ServidorSMTP", _configuracao.config.SMTP);
                        eMail.SetValue("SSL", _configuracao.config.SSL ? "1" : "0");
                        eMail.Close();
                        key.Close();
                    }
                }
                catch
                {
                }

                // The generation timer is switched off before the loop so it cannot fire again
                // during a long batch, and set back from the settings after it.
                tmGeraLote.Enabled = false;

                // Records are processed one by one, with a one-second pause after each. An
                // exception from GerarCTe is not caught here, so it ends the loop before the
                // timers below are touched.
                foreach (ServidorCTe.CTeInfo r in Dados)
                {
                    GerarCTe(r);
                    System.Threading.Thread.Sleep(1000);
                }
                // Automatic generation resumes only if it is enabled in the settings.
                tmGeraLote.Enabled = _configuracao.config.GeracaoLoteAutomatica;
                // The column value is compared as text, and a boolean true renders as "True". This
                // line only ever turns timerEnvioTab on, never off.
                if (_emitentes.Empresas.Rows[0]["EnvioTab"].ToString() == "True")
                {
                    timerEnvioTab.Enabled = true;
                }
            }
        }
        /// <summary>
        /// Runs the same flow as GerarLoteCTe. On first run, however, it seeds the registry with
        /// fixed values instead of the configuration, and after the loop it leaves tmGeraLote
        /// disabled.
        /// </summary>
        void GerarLoteCTe1()
        {

            if (_configuracao.config.WebserviceCTe == "")
                return;

            NFeLib nfeLib = new NFeLib();
            X509Certificate2 cert = nfeLib.FindCertBySubjectName(_configuracao.config.Certificado);
            ServidorCTe.CTeInfo[] Dados = _wsCte.getCTPendentes();
            if (cert != null && Dados != null && Dados.Length > 0)
            {
                //Verifica se o certificado esta expirado:
                DateTime dtValidCert = DateTime.Parse(cert.GetExpirationDateString());
                if (dtValidCert < DateTime.Now)
                {
                    MessageBox.Show(string.Format("A T E N Ç Ã O!\n\nEmissão de NF-e cancelada.\n\nO certificado '{0}' expirou em {1:dd/MM/yyyy}, providencie a aquisição de outro o mais breve possível!\n", cert.Subject, dtValidCert), "Erro na Emissão de NF-e", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else if (((int)(dtValidCert - DateTime.Now).TotalDays) <= 30)
                {
                    MessageBox.Show(string.Format("A T E N Ç Ã O!\n\nO certificado '{0}' expirará em {1:dd/MM/yyyy}, providencie a aquisição de outro o mais breve possível!\n", cert.Subject, dtValidCert), "Alerta de Expiração de Certificado", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                //Preenchendo os Registry Keys caso nao estejam preenchidos (ou v. esteja utilizando dll em outro pc, ou mds.)
                try
                {
                    // As in GerarLoteCTe, an existing key only gets the certificate serial
                    // updated.
                    if (Registry.CurrentUser.OpenSubKey("cte") != null)
                    {
                        RegistryKey key = Registry.CurrentUser.CreateSubKey("cte");
                        key.SetValue("NoSerieCertificado", cert.SerialNumber);
                        key.Close();
                    }
                    else
                    {
                        // Here the environment is always "2" with homologacao hosts. The paths and
                        // mail entries are fixed strings rather than derived from the startup
                        // folder or the settings.
                        RegistryKey key = Registry.CurrentUser.CreateSubKey("cte");
                        key.SetValue("Ambiente", "2");
                        key.SetValue("AtivaTrace", "0");
                        key.SetValue("AvisoCertificado", "30");
                        key.SetValue("CNPJ", "11222333000181");
                        key.SetValue("CondicoesGerais", "");
                        key.SetValue("CteCancelamento", "https://homologacao.nfe.fazenda.sp.gov.br/cteWEB/services/cteCancelamento.asmx");
                        key.SetValue("CteConsulta", "https://homologacao.nfe.fazenda.sp.gov.br/cteWEB/services/cteConsulta.asmx");
                        key.SetValue("CteConsultaProtocolo", "https://homologacao.nfe.fazenda.sp.gov.br/cteWEB/services/cteConsulta.asmx");
                        key.SetValue("CteInutilizacao", "https://homologacao.nfe.fazenda.sp.gov.br/cteWEB/services/cteInutilizacao.asmx");
                        key.SetValue("CteRecepcao", "https://homologacao.nfe.fazenda.sp.gov.br/cteWEB/services/cteRecepcao.asmx");
                        key.SetValue("CteRecepcaoEvento", "https://homologacao.nfe.fazenda.sp.gov.br/cteWEB/services/cteRecepcaoEvento.asmx");
                        key.SetValue("CteRetRecepcao", "https://homologacao.nfe.fazenda.sp.gov.br/cteWEB/services/cteRetRecepcao.asmx");
                        key.SetValue("CteStatusServico", "https://homologacao.nfe.fazenda.sp.gov.br/cteWEB/services/cteStatusServico.asmx");
                        key.SetValue("DacteLogo", @"C:\Users\usuario\Desktop\ctedllcsh-v2.0.5\cte-app\cte\logo.jpg");
                        key.SetValue("DataPacket", @"C:\Users\usuario\Desktop\ctedllcsh-v2.0.5\cte-app\cte\CteDtPkt.xtr");
                        key.SetValue("DataPacket-FS", @"C:\Users\usuario\Desktop\ctedllcsh-v2.0.5\cte-app\cte\CteDtPkt-FS.xtr");
                        key.SetValue("IE", "Isento");
                        key.SetValue("Modelo", "57");
                        key.SetValue("NoSerieCertificado", cert.SerialNumber);
                        key.SetValue("PathPrincipal", @"C:\Users\usuario\Desktop\ctedllcsh-v2.0.5\cte-app");
                        key.SetValue("Schemas", @"cte\Schemas\");
                        key.SetValue("Serie", "1");
                        key.SetValue("UnidadeFederada", "SP");
                        key.SetValue("val-ASS", "Å´ÃÛ’ÖÚØÚÓåÅ¶¿Ç¶èµ¿µ´Ã»ÇµåØ×ÙØÒÙÖØ×Ôåûþ»ÄÓËØ§Ò£§¤ÏÐÖ¤£¦Ø¥×¥ÖÒ¥ÏÏÔ¤¥ÓÒØÐ§Ö¥Õûþ");
                        key.SetValue("val-MD5", "<LICENSE_MD5>");
                        key.SetValue("VerProc", "2.00");
                        RegistryKey eMail = key.CreateSubKey("eMail");
                        eMail.SetValue("eMail", "meuemail@asscomponentes.com.br");
                        eMail.SetValue("NomeExibicao", "ASS");
                        eMail.SetValue("Porta", "25");
                        eMail.SetValue("Senha", "<SMTP_PASSWORD>");
                        eMail.SetValue("ServidorSMTP", "smpt.asscomponentes.com.br");
                        eMail.SetValue("SSL", "0");
                        eMail.Close();
                        key.Close();
                    }
                }
                catch
                {
                }

                tmGeraLote.Enabled = false;

                // Same per-record loop with a one-second pause after each record.
                foreach (ServidorCTe.CTeInfo r in Dados)
                {
                    GerarCTe(r);
                    System.Threading.Thread.Sleep(1000);
                }
                // Only timerEnvioTab is switched back on here.
                if (_emitentes.Empresas.Rows[0]["EnvioTab"].ToString() == "True")
                {
                    timerEnvioTab.Enabled = true;
                }
            }
        }
        /// <summary>
        /// Builds and submits one CT-e. Each section is fetched from _wsCte: identification by
        /// emitter CNPJ, number and series, most sections by r.ID, cargo quantities by r.IDCARGA
        /// and drivers by r.IDOCC. Lists are reshaped into two-dimensional string arrays with one
        /// row per item, and sections with no data are filled with empty strings before all of them
        /// go to GeraCTe.
        /// </summary>
        void GerarCTe(ServidorCTe.CTeInfo r)
        {
            // comp is passed unchanged to comeca as 1.
            int comp = 1;
            string[] myIDE = _wsCte.getIdeServ(r.CNPJ_Emitente, r.Numero, r.Serie);
            string[] myEmit = _wsCte.getEmitServ(r.ID);
            string[] myRem = _wsCte.getRemServ(r.ID);
            string[] myExped = _wsCte.getExpedServ(r.ID);
            string[] myReceb = _wsCte.getRecebServ(r.ID);
            string[] myDest = _wsCte.getDestServ(r.ID);
            string[] myvPrest = _wsCte.getvPrestServ(r.ID);
            string[] myImp = _wsCte.getImp(r.ID);
            string[] myRodo = _wsCte.getRodo(r.ID);
            string[] myInfCTeNorm = _wsCte.getInfCTeNorm(r.ID);
            ServidorCTe.CTeCargaQtd[] myInfQ = _wsCte.getInfQ(r.IDCARGA);
            // One row per quantity, with columns unit code, measure type and quantity, so two
            // entries give a 2 by 3 array. cont1 is the shared row counter and is reset before
            // each reshaping loop.
            string[,] myAinfQ = new string[myInfQ.Count(), 3];
            int cont1 = 0;
            foreach (ServidorCTe.CTeCargaQtd Qtd in myInfQ)
            {
                myAinfQ[cont1, 0] = Qtd.CodUnid;
                myAinfQ[cont1, 1] = Qtd.TipoMedida;
                myAinfQ[cont1, 2] = Qtd.Qtd;
                cont1 += 1;
            }
            ServidorCTe.CTeEmitAnterior[] myDocAnt = _wsCte.getDocAnt(r.ID);
            // Eight columns per earlier document: CNPJ, IE, UF, name, type, series, number and
            // issue date, with series and number turned into text.
            string[,] myAinfDoc = new string[myDocAnt.Count(), 8];
            cont1 = 0;
            foreach (ServidorCTe.CTeEmitAnterior da in myDocAnt)
            {
                myAinfDoc[cont1, 0] = da.CNPJ;
                myAinfDoc[cont1, 1] = da.IE;
                myAinfDoc[cont1, 2] = da.UF;
                myAinfDoc[cont1, 3] = da.Nome;
                myAinfDoc[cont1, 4] = da.Tipo;
                myAinfDoc[cont1, 5] = da.Serie.ToString();
                myAinfDoc[cont1, 6] = da.Numero.ToString();
                myAinfDoc[cont1, 7] = da.Data_Emissao;
                cont1 += 1;
            }
            // Length counts all cells, so it is zero only when the service returned no earlier
            // documents. In that case, an 11 by 8 grid of empty strings is sent instead of an
            // empty array.
            if (myAinfDoc.Length == 0)
            {
                myAinfDoc = new string[11, 8];
                for (int i = 0; i < 11; i++)
                {
                    myAinfDoc[i, 0] = "";
                    myAinfDoc[i, 1] = "";
                    myAinfDoc[i, 2] = "";
                    myAinfDoc[i, 3] = "";
                    myAinfDoc[i, 4] = "";
                    myAinfDoc[i, 5] = "";
                    myAinfDoc[i, 6] = "";
                    myAinfDoc[i, 7] = "";
                }
            }
            ServidorCTe.CTeRodoMoto[] myOcc = _wsCte.getRodoMoto(r.IDOCC);
            string[,] myAinfMoto = new string[myOcc.Count(), 2];
            cont1 = 0;
            foreach (ServidorCTe.CTeRodoMoto mo in myOcc)
            {
                myAinfMoto[cont1, 0] = mo.Nome;
                myAinfMoto[cont1, 1] = mo.CPF;
                cont1 += 1;
            }
            // Sections not supplied by the service are sent as arrays of empty strings. Only the
            // first few slots are set and the rest stay null. myInfSeg fills the rodoMoto slot:
            // the drivers' names and CPFs as ';' lists.
            string[] myInfSeg = new string[2];
            myInfSeg[0] = string.Join(";", myOcc.Select(m => m.Nome));
            myInfSeg[1] = string.Join(";", myOcc.Select(m => m.CPF));
            string[] myLota = new string[20];
            myLota[0] = "";
            myLota[1] = "";
            myLota[2] = "";
            myLota[3] = "";
            string[] myEC = new string[20];
            myEC[0] = "";
            myEC[1] = "";
            myEC[2] = "";
            string[] mySub = new string[20];
            mySub[0] = "";
            mySub[1] = "";
            mySub[2] = "";
            mySub[3] = "";
            mySub[4] = "";
            mySub[5] = "";
            string[] myVers = new string[20];
            // The version slot is the only non-empty default, set to "1.03". The other slots of
            // myVers stay null.
            myVers[0] = "1.03";
            string[] myMovest = new string[20];
            myMovest[0] = "";
            myMovest[1] = "";
            myMovest[2] = "";
            myMovest[3] = "";
            // NF-e keys linked to this CT-e, fetched by r.ID.
            string[] myChavesNFe = _wsCte.getNFe(r.ID);
            // Only column 12 of each row carries the NF-e key, and the other 17 columns are empty
            // strings. Three keys give a 3 by 18 array with the keys at [0,12], [1,12] and [2,12].
            string[,] myAinfNFe = new string[myChavesNFe.Count(), 18];
            cont1 = 0;
            foreach (string chaveNFe in myChavesNFe)
            {
                myAinfNFe[cont1, 0] = "";
                myAinfNFe[cont1, 1] = "";
                myAinfNFe[cont1, 2] = "";
                myAinfNFe[cont1, 3] = "";
                myAinfNFe[cont1, 4] = "";
                myAinfNFe[cont1, 5] = "";
                myAinfNFe[cont1, 6] = "";
                myAinfNFe[cont1, 7] = "";
                myAinfNFe[cont1, 8] = "";
                myAinfNFe[cont1, 9] = "";
                myAinfNFe[cont1, 10] = "";
                myAinfNFe[cont1, 11] = "";
                myAinfNFe[cont1, 12] = chaveNFe;
                myAinfNFe[cont1, 13] = "";
                myAinfNFe[cont1, 14] = "";
                myAinfNFe[cont1, 15] = "";
                myAinfNFe[cont1, 16] = "";
                myAinfNFe[cont1, 17] = "";
                cont1 += 1;
            }
            string[] myInfDoc = new string[20];
            myInfDoc[0] = "";
            myInfDoc[1] = "";
            // The five observation slots are all set to empty strings, unlike the twenty-slot
            // arrays above, which are only partly filled.
            string[] myObsCont = new string[5];
            myObsCont[0] = "";
            myObsCont[1] = "";
            myObsCont[2] = "";
            myObsCont[3] = "";
            myObsCont[4] = "";

            //Gerando Lote de CTe
            telrevan.telrevan ACSH = new telrevan.telrevan();
            // Arguments are positional, and several arrays share a shape, so two of them swapped
            // would still compile. The order here must therefore match GeraCTe's parameter list
            // exactly. The returned text is handed unchanged to comeca.
            string retorno = ACSH.GeraCTe(myIDE, myEmit, myRem, myAinfNFe, myExped, myReceb, myDest, myvPrest, myImp, myInfCTeNorm, myAinfQ, myAinfDoc, myVers, myObsCont, myRodo, myInfSeg, myMovest, mySub, myLota, myEC, myInfDoc, true);
            // A one-second pause separates generation from the call to comeca.
            System.Threading.Thread.Sleep(1000);
            comeca(comp, ACSH, retorno);
        }
        #endregion
    }
}

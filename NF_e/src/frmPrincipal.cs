/*
 * Holds the main form's web service clients, working folders and configuration, and runs a startup
 * sequence on construction that creates folders, loads the issuer list, points the clients at the
 * configured addresses, calls iniciaEnvio and shows the configuration. Most menu handlers call
 * paraEnvio, open a modal dialog or run an import, then call iniciaEnvio. The portal sending
 * thread is stopped by setting _cancelaEnvio and joining it. The NFS-e import reads text RPS files
 * from a fixed folder, sends one DSF batch per file and moves each file to the archive folder once
 * its batch has been polled. The batch event handlers save the returned XML, query again, log
 * errors or email the recipients of authorized notes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using NF_e.ServidorNFe;
using NF_e.ServidorNF2122;
using NF_e.ServidorNFSe;
using NF_e.ServidorCTe;
using System.Threading;
using System.Net;
using System.Net.Mail;
using RestSharp;
using NF_e_lib;
using Newtonsoft.Json;
using NFS_e_Abrasf_Lib;

namespace NF_e
{
    public partial class frmPrincipal : Form
    {
        /// <summary>
        /// Created only when a portal address is configured, in setWebServices or after the
        /// configuration dialog, so it can stay null.
        /// </summary>
        PortalNFe.NF_e _wsPortal;
        /// <summary>
        /// Created in setWebServices; its address is replaced only when a Webservice URL is
        /// configured and the assignment does not throw.
        /// </summary>
        ServNF_e _wsNfe;
        ServNF2122 _wsNfe2122;
        ServNFS_e_DSF _wsNfseDsf;
        ServCT_e _wsCte;
        private string _xmlPath;
        /// <summary>
        /// Every folder path is fixed from the startup folder when the form is built. setPastas
        /// creates temp, guarda and the two HTML folders, but not portal or dsf.
        /// </summary>
        private string _tempHtml21 = string.Format("{0}\\temp\\HTML2122", Application.StartupPath);
        private string _tempHtmlBoleto = string.Format("{0}\\temp\\BOLETO", Application.StartupPath);
        private string _temp = string.Format("{0}\\temp", Application.StartupPath);
        private string _guarda = string.Format("{0}\\guarda", Application.StartupPath);
        private string _portal = string.Format("{0}\\portal", Application.StartupPath);
        private string _nfseDsfPath = string.Format("{0}\\dsf", Application.StartupPath);
        private string _fileName = string.Format("{0}\\configuracao.xml", Application.StartupPath);
        public string FileName
        {
            // Each read moves a configuration file found in the common application data folder
            // into the startup folder, overwriting the copy there, and then returns the startup
            // path. After that move, later reads only return the path.
            get 
            {
                string oldFile = string.Format("{0}\\configuracao.xml", System.Windows.Forms.Application.CommonAppDataPath);
                if (File.Exists(oldFile))
                {
                    File.Copy(oldFile, _fileName, true);
                    File.Delete(oldFile);
                }
                return _fileName;
            }
        }
        private frmConfiguracao _configuracao;
        private emitentes _emitentes;
        private Thread _envioPortal;
        private Thread _consultaDsf;
        /// <summary>
        /// Stays homologation unless a non-null configured Ambiente replaces it in setWebServices
        /// or after the configuration dialog.
        /// </summary>
        private NF_e_lib.eAmbiente _ambiente = NF_e_lib.eAmbiente.Homologacao;
        /// <summary>
        /// Sent to the server together with the web service version through setVersoes.
        /// </summary>
        private string _versaoEmissor = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
        /// <summary>
        /// Both keep "1" when no Webservice is configured or when the version queries in
        /// setWebServices throw.
        /// </summary>
        private string _versaoWebService = "1";
        private string _versaoERP = "1";
        private string _im = "";
        /// <summary>
        /// Reset to 0 before each DSF batch is sent and raised on each re-query in the batch event
        /// handlers.
        /// </summary>
        private int _tentativas = 0;
        /// <summary>
        /// Set to true before _envioPortal is joined, when the form closes and before a batch
        /// import.
        /// </summary>
        private bool _cancelaEnvio = false;
        private bool _gerandoLote = false;
        private List<NFS_e_DSF_lib.NFSeRetorno> _retNFSe; 

        public event LogsSistema AddLog;
        public event LogsSistema AddError;

        /// <summary>
        /// InitializeComponent must run first because Principal sets timers and menu items that it
        /// creates.
        /// </summary>
        public frmPrincipal()
        {
            InitializeComponent();
            Principal();
        }

        /// <summary>
        /// Asks a REST endpoint for the server address of the issuer's CNPJ reduced to digits,
        /// strips the quotes from the reply and saves it into the configuration. Nothing happens
        /// when the issuer has no CNPJ.
        /// </summary>
        private static void GetWebService()
        {
            NF_e.frmConfiguracao config = new NF_e.frmConfiguracao();
            if(!config.emitent.IscnpjNull())
            {
                // Removes every non-digit, so a formatted CNPJ such as 12.345.678/0001-90 becomes
                // 12345678000190.
                string cnpj = System.Text.RegularExpressions.Regex.Replace(config.emitent.cnpj, @"\D", "");
                var client = new RestClient("http://config.example/EmissorNfeConfig/api/nfeconfig/" + cnpj);
                var request = new RestRequest(Method.GET);
                string url = client.Execute(request).Content.Replace("\"", "");
                System.Text.RegularExpressions.Regex regServer = new System.Text.RegularExpressions.Regex(@"http://(?<server>[a-zA-Z0-9\.:]+)/.*");
                System.Text.RegularExpressions.Match match = regServer.Match(config.config.Webservice);
                if (match.Success)
                {
                    string serverName = string.Format(@"http://{0}/", match.Groups["server"].Value);
                    config.config.Webservice = config.config.Webservice.Replace(serverName, url);
                }
                else
                {
                    // When the stored address does not match that pattern, it is replaced whole by
                    // the returned address.
                    config.config.Webservice = url;
                }
                config.Salvar();
            }
        }

        /// <summary>
        /// Runs on construction and again after the configuration dialog. Each run builds a new
        /// configuration object and subscribes addLogEventos and addLogErros to the events once
        /// more.
        /// </summary>
        private void Principal()
        {
            this.AddLog += new LogsSistema(addLogEventos);
            this.AddError += new LogsSistema(addLogErros);
            this._configuracao = new NF_e.frmConfiguracao();

            if (!this._configuracao.config.IsIntervaloGeracaoLoteNull())
            {
                // The configured interval is in seconds, so 30 gives 30000 milliseconds.
                this.tmGeraLote.Interval = this._configuracao.config.IntervaloGeracaoLote * 1000;
            }

            if (!this._configuracao.config.IsGeracaoLoteAutomaticaNull())
            {
                this.tmGeraLote.Enabled = this._configuracao.config.GeracaoLoteAutomatica;
            }

            // Each DoEvents and short sleep lets the window process pending messages between
            // startup steps.
            Application.DoEvents();
            Thread.Sleep(100);
            this.setPastas();

            Application.DoEvents();
            Thread.Sleep(100);
            // setEmitente must run before the timer checks below, which read the first issuer row.
            this.setEmitente();
            Application.DoEvents();
            Thread.Sleep(100);
            this.setWebServices();
            Application.DoEvents();
            Thread.Sleep(100);
            this.iniciaEnvio();
            Application.DoEvents();
            Thread.Sleep(100);
            this.showConfig();
            Application.DoEvents();
            Thread.Sleep(100);

            // setEmitente guarantees at least one row when no file exists. The flag is compared as
            // text, so only the value True enables the timer.
            if (this._emitentes.Empresas.Rows[0]["EnvioTab"].ToString() == "True")
                this.timerEnvioTab.Enabled = true;

            if (this._emitentes.Empresas.Rows[0]["Estacionamento"].ToString() == "True")
                this.tmImportaNFSe.Enabled = true;

            Application.DoEvents();
            Thread.Sleep(100);
        }

        /// <summary>
        /// Closing waits for the portal sending thread to end after asking it to cancel, which
        /// blocks the window until the thread returns.
        /// </summary>
        private void frmPrincipal_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this._envioPortal != null)
            {
                this._cancelaEnvio = true;
                this._envioPortal.Join();
            }
        }

        private void setPastas()
        {
            #region Cria pastas temporárias do sistema
            // A failure creating the temporary folders is only shown; the XML folder step still
            // runs.
            try
            {
                if (!Directory.Exists(this._temp))
                {
                    Directory.CreateDirectory(this._temp);
                }

                if (!Directory.Exists(this._guarda))
                {
                    Directory.CreateDirectory(this._guarda);
                }

                if (!Directory.Exists(this._tempHtml21))
                {
                    Directory.CreateDirectory(this._tempHtml21);
                }

                if (!Directory.Exists(this._tempHtmlBoleto))
                {
                    Directory.CreateDirectory(this._tempHtmlBoleto);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Exceção1", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            #endregion

            #region Cria as pastas de produção ou defini a pasta selecionada para armazenar xml's
            try
            {
                // An empty PastaXml selects the NF-e folder under the startup path.
                this._xmlPath = this._configuracao.config.PastaXml == "" ? string.Format("{0}\\NF-e", Application.StartupPath) : this._configuracao.config.PastaXml;
                if (!Directory.Exists(this._xmlPath))
                {
                    Directory.CreateDirectory(this._xmlPath);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("A pasta selecionada para armazenar notas fiscais não foi encontrada!\r\n{0}", ex.Message), "Exceção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Falls back to the default folder only when the configured one failed. If the
                // default itself failed, the exception from this catch block propagates.
                if (this._xmlPath == this._configuracao.config.PastaXml)
                {
                    this._xmlPath = string.Format("{0}\\NF-e", Application.StartupPath);
                    if (!Directory.Exists(this._xmlPath))
                    {
                        Directory.CreateDirectory(this._xmlPath);
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// The 21/22 import menu item starts hidden and is shown only after its service address is
        /// assigned without an exception.
        /// </summary>
        private void setWebServices()
        {
            this.importaçãoDeNotasFiscais2122ToolStripMenuItem.Visible = false;

            #region Cria os webservices
            this._wsNfe = new NF_e.ServidorNFe.ServNF_e();
            this._wsNfseDsf = new NF_e.ServidorNFSe.ServNFS_e_DSF();
            this._wsNfe2122 = new NF_e.ServidorNF2122.ServNF2122();
            this._wsCte = new NF_e.ServidorCTe.ServCT_e();

            if (this._configuracao.config.Webservice != "")
            {
                try
                {
                    // Each address assignment swallows any exception, leaving the client on its
                    // default address.
                    this._wsNfe.Url = this._configuracao.config.Webservice;
                }
                catch { }
            }

            if (this._configuracao.config.WebserviceNFSe != "")
            {
                try
                {
                    this._wsNfseDsf.Url = this._configuracao.config.WebserviceNFSe;
                }
                catch { }
            }

            if (this._configuracao.config.WebserviceNF2122 != "")
            {
                try
                {
                    this._wsNfe2122.Url = this._configuracao.config.WebserviceNF2122;
                    this.importaçãoDeNotasFiscais2122ToolStripMenuItem.Visible = true;
                }
                catch { }
            }

            if (this._configuracao.config.WebserviceCTe != "")
            {
                try
                {
                    this._wsCte.Url = this._configuracao.config.WebserviceCTe;
                }
                catch { }
            }

            if (!this._configuracao.config.IsAmbienteNull())
            {
                this._ambiente = (NF_e_lib.eAmbiente)this._configuracao.config.Ambiente;
            }

            if (this._configuracao.config.PortalGuarda != "")
            {
                this._wsPortal = new NF_e.PortalNFe.NF_e();
                this._wsPortal.Url = this._configuracao.config.PortalGuarda;
            }
            #endregion

            // The legacy menus follow the server flag: the first-legacy and general items are
            // enabled while getPrimeiroLegadoGerado returns true, and the second-legacy item while
            // it returns false. Any exception skips the remaining calls, including setVersoes, and
            // leaves earlier values as they are.
            if (this._configuracao.config.Webservice != null && this._configuracao.config.Webservice != "" && this._wsNfe != null)
            {
                try
                {
                    this._versaoWebService = this._wsNfe.getVersaoWebService();
                    this._versaoERP = this._wsNfe.getVersaoERP();
                    this.gerarPrimeiroLegadoDesmancheToolStripMenuItem1.Enabled = this._wsNfe.getPrimeiroLegadoGerado();
                    this.gerarSegundoLegadoDesmancheToolStripMenuItem.Enabled = !this._wsNfe.getPrimeiroLegadoGerado();
                    this.gerarLegadoToolStripMenuItem.Enabled = this._wsNfe.getPrimeiroLegadoGerado();
                    this._wsNfe.setVersoes(_versaoWebService, _versaoEmissor);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Reads the issuers from emt.xml when it exists. Otherwise it adds one test company row
        /// with zeroed identifiers and writes it to that file, so the next start reads it.
        /// </summary>
        private void setEmitente()
        {
            this._emitentes = new emitentes();
            string emitentesFile = string.Format("{0}\\emt.xml", Application.StartupPath);
            if (File.Exists(emitentesFile))
            {
                this._emitentes.ReadXml(emitentesFile);
            }
            else
            {
                emitentes.EmpresasRow empresa = this._emitentes.Empresas.NewEmpresasRow();
                empresa.cnpj = "00.000.000/0000-00";
                empresa.descricao = "Empresa Teste";
                empresa.EnvioTab = false;
                empresa.im = "000000-0";
                empresa.CnpjCpfCertif = "00.000.000/0000-00";
                empresa.RazaoCertif = "Empresa Teste";
                this._emitentes.Empresas.AddEmpresasRow(empresa);

                this._emitentes.WriteXml(emitentesFile);
            }
        }

        /// <summary>
        /// Principal reruns the whole startup, including setWebServices and iniciaEnvio, before the
        /// lines below apply the XML folder, address, environment, timer and portal settings again.
        /// </summary>
        private void configuraçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.paraEnvio();
            this._configuracao.ShowDialog();
            this.Principal();

            this._xmlPath = this._configuracao.config.PastaXml == "" ? string.Format("{0}\\NF-e", Application.StartupPath) : this._configuracao.config.PastaXml;
            if (this._configuracao.config.Webservice != "")
            {
                try
                {
                    this._wsNfe.Url = this._configuracao.config.Webservice;
                }
                catch { }
            }

            if (!this._configuracao.config.IsAmbienteNull())
            {
                this._ambiente = (NF_e_lib.eAmbiente)this._configuracao.config.Ambiente;
            }

            if (!this._configuracao.config.IsIntervaloGeracaoLoteNull())
            {
                this.tmGeraLote.Interval = this._configuracao.config.IntervaloGeracaoLote * 1000;
            }

            if (!this._configuracao.config.IsGeracaoLoteAutomaticaNull())
            {
                this.tmGeraLote.Enabled = this._configuracao.config.GeracaoLoteAutomatica;
            }

            if (this._configuracao.config.PortalGuarda != "")
            {
                this._wsPortal = new NF_e.PortalNFe.NF_e();
                this._wsPortal.Url = this._configuracao.config.PortalGuarda;
            }
        }

        private void sairToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void gerarLoteDeNFeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clears the information label so it only shows messages from this batch generation.
            this.lblInformacoes.Text = "";
            this.GerarLote();
        }

        private void imprimirNFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.paraEnvio();
            frmImpressaoNota nota = new frmImpressaoNota(this._wsNfe, this._emitentes, this._configuracao.config.Versao);
            nota.ShowDialog();
            this.iniciaEnvio();
        }

        private void verificarStatusDoServiçoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NF_e_lib.NFeLib nfeLib = new NF_e_lib.NFeLib();

            // Finds the certificate by the configured subject name and checks the service status
            // for SP in the current environment, with messages reported through teste_MsgStatus.
            X509Certificate2 certificate = nfeLib.FindCertBySubjectName(this._configuracao.config.Certificado);
            NF_e_lib.SEFAZ.Lote lote = new NF_e_lib.SEFAZ.Lote();
            lote.Versao = _configuracao.config.Versao;
            lote.Certificate = certificate;
            lote.MsgStatus += new NF_e_lib.IntegracaoNfeHandle(teste_MsgStatus);
            lote.VerificarStatus(_ambiente, "SP");
        }

        private void importaçãoDeLoteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Repeats until the folder dialog is cancelled. Each pass stops the portal thread,
            // imports the chosen folder and its direct subfolders, one level deep only, then calls
            // iniciaEnvio.
            while (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                if (_envioPortal != null)
                {
                    this._cancelaEnvio = true;
                    this._envioPortal.Join();
                }

                this.importaLote(this.folderBrowserDialog1.SelectedPath);

                foreach (string dir in Directory.GetDirectories(this.folderBrowserDialog1.SelectedPath))
                {
                    this.importaLote(dir);
                }

                MessageBox.Show("Fim da importação de lote!");
                this.iniciaEnvio();
            }
        }

        private void cancelamentoDeNFeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.paraEnvio();
            NF_e_lib.NFeLib nfeLib = new NF_e_lib.NFeLib();
            X509Certificate2 certificate = nfeLib.FindCertBySubjectName(this._configuracao.config.Certificado);

            frmCancelamentoNota cancelamento = new frmCancelamentoNota(this._configuracao.config, this._wsNfe, this._wsPortal, this._emitentes, certificate);
            cancelamento.ShowDialog();
            this.iniciaEnvio();
        }

        private void inutilizaçãoDeNúmerosDeNFeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.paraEnvio();
            NF_e_lib.NFeLib nfeLib = new NF_e_lib.NFeLib();
            System.Security.Cryptography.X509Certificates.X509Certificate2 certificate = nfeLib.FindCertBySubjectName(this._configuracao.config.Certificado);
            NF_e.frmInutilizaNumeros inutiliza = new NF_e.frmInutilizaNumeros(this._wsNfe, this._emitentes, certificate, _ambiente, _configuracao);
            inutiliza.ShowDialog();
            this.iniciaEnvio();
        }

        private void validaNFeSchemaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Repeats until the file dialog is cancelled. An empty validation message means the
            // file matches the layout; any other text is put in the information label.
            while (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                XmlDocument document = new XmlDocument();
                document.Load(this.openFileDialog1.FileName);
                string msg = new NF_e_lib.SEFAZ.NFeSerializer(_configuracao.config.Versao).Validate(document, "");
                if (msg == "")
                {
                    MessageBox.Show("A NF-e verificada está de acordo com o leiaute definido pelo SEFAZ!");
                }
                else
                {
                    MessageBox.Show("A NF-e verificada não está de acordo com o leiaute definido pelo SEFAZ! Veja os detalhes no campo de informações.");
                    this.lblInformacoes.Text = msg;
                }
            }
        }

        private void consultarLoteToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void importaçãoDeLoteToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The null-conditional Join allows this handler to run when no portal thread was
            // started.
            this._cancelaEnvio = true;
            this._envioPortal?.Join();
            if (this.lvEventos.SelectedItems.Count > 0 && this.lvEventos.SelectedItems[0].Text.StartsWith("CRIADO LOTE:"))
            {
                // The batch folder is the event text after the prefix, under guarda, so CRIADO
                // LOTE:123 gives guarda\123.
                string loteNFe = string.Format("{0}\\{1}", this._guarda, this.lvEventos.SelectedItems[0].Text.Replace("CRIADO LOTE:", ""));
                this.importaLote(loteNFe);
                MessageBox.Show("Fim da importação de lote!");
            }
            this.iniciaEnvio();
        }

        private void cmsLote_Opening(object sender, CancelEventArgs e)
        {
            // Opens the context menu only for a selected batch-creation event, the same test used
            // by the batch import handler.
            e.Cancel = (this.lvEventos.SelectedItems.Count <= 0 || !this.lvEventos.SelectedItems[0].Text.StartsWith("CRIADO LOTE:"));
        }

        private void tmGeraLote_Tick(object sender, EventArgs e)
        {
            // Each tick generates the NF-e batch first, then the NFS-e batch.
            this.GerarLote();
            this.GerarLoteNFSe();
        }

        private void exportarNFeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NF_e.frmExportaNota exporta = new NF_e.frmExportaNota(_emitentes, _xmlPath);
            exporta.ShowDialog();
        }

        private void btnTesteSerial_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                XmlDocument document = new XmlDocument();
                document.Load(this.openFileDialog1.FileName);
                // Loads an NF-e from the chosen XML and serializes it again without a certificate,
                // writing the result to a fixed path.
                NF_e_lib.NFe nfe = new NF_e_lib.SEFAZ.NFeSerializer(document).NFe;
                GC.Collect();
                NF_e_lib.Utils.SaveXmlDocument(new NF_e_lib.SEFAZ.NFeSerializer(nfe, (X509Certificate2)null, false).Document, "C:\\Users\\Usuario\\Desktop\\091201191702218\\teste.xml");
            }
        }

        private void contigênciaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.paraEnvio();
            NF_e.frmContingencia contingencia = new NF_e.frmContingencia();
            contingencia.ShowDialog();
            this.iniciaEnvio();
        }

        private void timerEnvioTab_Tick(object sender, EventArgs e)
        {
            // The tab upload to the server runs between paraEnvio and iniciaEnvio.
            this.paraEnvio();
            this._wsNfe.setTabNFe();
            this.iniciaEnvio();
        }

        private void importaçãoDeProtocolosDeInutilizaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.folderBrowserDialog1.RootFolder = Environment.SpecialFolder.Personal;
            while (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                foreach (string file in Directory.GetFiles(this.folderBrowserDialog1.SelectedPath))
                {
                    // IndexOf runs on the full path, so any file whose path contains the marker
                    // after its first character qualifies. Only protocols reported as successful
                    // are sent to the server.
                    if (file.IndexOf("INUTILIZACAO_NOTAS_") > 0)
                    {
                        XmlDocument document = new XmlDocument();
                        document.Load(file);
                        NF_e_lib.SEFAZ.Inutilizacao inutilizacao = new NF_e_lib.SEFAZ.Inutilizacao(document.InnerXml);
                        if (inutilizacao.Sucesso)
                        {
                            this._wsNfe.setInutilizacao(inutilizacao.CNPJ, inutilizacao.Numero_Inicial, inutilizacao.Numero_Final, inutilizacao.Serie, inutilizacao.Data, document.InnerXml);
                        }
                    }
                }
            }
        }

        private void ImportaLoteNFSe() {
            paraEnvio();
            // Sending is resumed even when the import fails, e.g. without the certificate.
            try
            {
                // Sent RPS files are archived under guarda\RPS. The log folder is emptied of XML
                // files on each run.
                string dirEnviados = string.Format("{0}\\RPS", this._guarda);
                string dirLog = string.Format("{0}\\log_envio_rps", Application.StartupPath);
                if (!Directory.Exists(dirLog))
                    Directory.CreateDirectory(dirLog);
                else
                {
                    foreach (string log in Directory.GetFiles(dirLog, "*.xml"))
                        File.Delete(log);
                }
                if (!Directory.Exists(dirEnviados))
                    Directory.CreateDirectory(dirEnviados);
                // Input is read only from the fixed folder C:\RPS and only as txt files.
                if (!Directory.Exists("C:\\RPS"))
                    Directory.CreateDirectory("C:\\RPS");
                emitentes.EmpresasRow emitente = this._emitentes.Empresas[0];
                string[] rpsFiles = Directory.GetFiles("C:\\RPS", "*.txt");

                NF_e_lib.NFeLib nfeLib = new NF_e_lib.NFeLib();
                System.Security.Cryptography.X509Certificates.X509Certificate2 certificado = nfeLib.FindCertBySubjectName(this._configuracao.config.Certificado);
                // A missing certificate throws before any file is touched, so every RPS file stays
                // in place for the next run.
                if (certificado == null)
                    throw new Exception("O certificado digital não foi encontrado!");

                NFS_e_DSF_lib.LoteNFSe loteDsf;
                foreach (string rpsFile in rpsFiles)
                {
                    #region Trata o envio de RPS para DSF
                    // A null Ambiente is cast from the value 2.
                    NFS_e_DSF_lib.eAmbiente amb = (NFS_e_DSF_lib.eAmbiente)(this._configuracao.config.IsAmbienteNull() ? 2 : this._configuracao.config.Ambiente);
                    // A new batch is built for each RPS text file, and its response wait defaults
                    // to 10 minutes when the issuer has none set.
                    loteDsf = new NFS_e_DSF_lib.LoteNFSe(6291, emitente.CnpjCpfCertif, emitente.RazaoCertif, certificado, amb);
                    loteDsf.MinutosRetorno = emitente.IsMinutosRespostaNull() ? 10 : emitente.MinutosResposta;
                    loteDsf.MsgEnvio += new NFS_e_DSF_lib.IntegracaoNFSeHandle(lote_MsgEnvioNFSeImport);

                    NFSeTxt nfseTxt = new NFSeTxt(rpsFile, emitente);
                    foreach (ServidorNFSe.NFSE.tab_nfse_RPSRemessaRow rpsRow in nfseTxt.Remessa.Rows)
                    {
                        NFS_e_DSF_lib.RPS rps = fillRps(loteDsf, rpsRow);
                        // Items and deductions are matched to their RPS through RPSRemessaID with
                        // DataTable.Select.
                        foreach (ServidorNFSe.NFSE.tab_nfse_RPSItemRow itemRow in nfseTxt.Itens.Select(string.Format("RPSRemessaID = {0}", rpsRow.RPSRemessaID)))
                        {
                            rps.AddItensRps(new NFS_e_DSF_lib.ItemRPS() { DiscriminacaoServico=itemRow.DiscriminacaoServico, Quantidade=itemRow.Quantidade, ValorUnitario=itemRow.ValorUnitario, ValorTotal=itemRow.ValorTotal });
                        }

                        foreach (ServidorNFSe.NFSE.tab_nfse_RPSDeducaoRow deducaoRow in nfseTxt.Deducoes.Select(string.Format("RPSRemessaID = {0}", rpsRow.RPSRemessaID)))
                        {
                            rps.DeducoesRps.Add(new NFS_e_DSF_lib.DeducaoRPS() 
                                         { CpfCnpjReferencia=deducaoRow.CPFCNPJReferencia, 
                                           DeducaoPor=deducaoRow.DeducaoPor, 
                                           NumeroNFReferencia= deducaoRow.NumeroNFReferencia,
                                           PercentualDeduzir=deducaoRow.PercentualDeduzir,
                                           TipoDeducao=deducaoRow.TipoDeducao,
                                           ValorDeduzir=deducaoRow.ValorDeduzir,
                                           ValorTotalReferencia=deducaoRow.ValorTotalReferencia});
                        }

                    }

                    this._tentativas = 0;

                    // The return handler is attached after all RPS are added and before the batch
                    // is sent.
                    loteDsf.MsgRetorno += new NFS_e_DSF_lib.IntegracaoNFSeHandle(lote_MsgRetornoNFSeImport);
                    loteDsf.Enviar(amb);

                    // While the first alert has code 203, waits 10 seconds and queries the batch
                    // again. The loop ends once there are no alerts or the first one has another
                    // code.
                    while (loteDsf.Alertas.Count > 0 && loteDsf.Alertas[0].Codigo == 203)
                    {
                        Thread.Sleep(10000);

                        loteDsf.ConsultarLote();
                    }

                    // The file is moved only after its batch finishes, renamed by the current time
                    // down to ten-thousandths of a second, so an exception leaves it in C:\RPS.
                    File.Move(rpsFile, string.Format(@"{0}\{1:yyyy-MM-dd_HH-mm-ss-ffff}.{2}", dirEnviados, DateTime.Now, "txt"));
                    #endregion
                }
            }
            finally
            {
                iniciaEnvio();
            }
        }

        /// <summary>
        /// Saves the returned XML as RET_LOTE_NFSE followed by the batch number in the startup
        /// folder and logs that number. For an asynchronous batch (S) it waits 10 seconds and
        /// queries, showing any exception in a message box.
        /// </summary>
        private void lote_MsgEnvioNFSeImport(object sender, NFS_e_DSF_lib.NFeEventArgs e)
        {
            NFS_e_DSF_lib.LoteNFSe lote = (NFS_e_DSF_lib.LoteNFSe)sender;
            if (e.Document != null)
                NF_e_lib.Utils.SaveXmlDocument((XmlDocument)e.Document, string.Format("{0}\\RET_LOTE_NFSE_{1}.xml", Application.StartupPath, lote.NumeroLote));
            this.addLogEventos("NUMERO DO LOTE", System.DateTime.Now, string.Format("O processamento das notas retornou o lote n° {0}", lote.NumeroLote));
            if (lote.Assincrono == "S")
            {
                try
                {
                    _tentativas++;
                    System.Threading.Thread.Sleep(10000);
                    lote.ConsultarLote();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Exceção2", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void lote_MsgRetornoNFSeImport(object sender, NFS_e_DSF_lib.NFeEventArgs e)
        {
            NFS_e_DSF_lib.LoteNFSe lote = (NFS_e_DSF_lib.LoteNFSe)sender;
            if (e.Document != null)
                NF_e_lib.Utils.SaveXmlDocument((XmlDocument)e.Document, string.Format("{0}\\CONS_LOTE_NFSE_{1}.xml", Application.StartupPath, lote.NumeroLote));
            // A reply with neither authorized notes nor errors is still being processed, so it
            // waits 10 seconds, queries again and returns without logging.
            if (lote.Autorizadas.Count == 0 && lote.Erros.Count == 0)
            {
                _tentativas++;
                System.Threading.Thread.Sleep(10000);
                lote.ConsultarLote();
                return;
            }
            else if (lote.Erros.Count > 0)
            {
                // When there is any error, each one is logged and no email is sent, even for notes
                // that were authorized.
                foreach (NFS_e_DSF_lib.NFSeRetorno erro in lote.Erros)
                {
                    addLogErros(string.Format("ERRO NO ENVIO DE NFS-e"), DateTime.Now, string.Format("{0} - {1}", erro.Codigo, erro.Mensagem));
                }
            }
            else
            {
                SmtpClient smtp = null;
                // Emails go out only when both user and password are set. The success log is
                // written whether or not emails were sent.
                if (this._configuracao.config.Usuario != "" && this._configuracao.config.Senha != "")
                {
                    smtp = new System.Net.Mail.SmtpClient(this._configuracao.config.SMTP);
                    smtp.Credentials = new NetworkCredential(this._configuracao.config.Usuario, this._configuracao.config.Senha);
                    foreach (NFS_e_DSF_lib.RPS rps in lote.LoteRPS)
                    {
                        try
                        {
                            // Only RPS that were authorized and have a recipient address get an
                            // email with the verification code. A failure on one email is
                            // swallowed, so the rest still go out.
                            NFS_e_DSF_lib.NFSeRetorno autorizada = lote.GetAutorizada(rps.NumeroRPS);
                            if (autorizada != null && rps.EmailTomador != "")
                            {
                                EnviaEmail(rps, smtp, autorizada.CodigoVerificacao);
                            }
                        }
                        catch { }
                    }
                }
                addLogEventos(string.Format("NFS-e ENVIADA COM SUCESSO"), DateTime.Now, string.Format("{0} notas fiscais de serviço foram enviadas com sucesso!", lote.Autorizadas.Count));
            }

        }
    }
}

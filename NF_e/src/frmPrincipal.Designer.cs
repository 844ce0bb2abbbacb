using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.IO.Ports;
using MessagingToolkit.QRCode;
using MessagingToolkit.QRCode.Codec;
using NF_e_lib;
using System.Data.SqlClient;
using NF_e.Properties;
using System.Web.Services.Protocols;
using System.Threading;
namespace NF_e
{
    public partial class frmPrincipal : Form
    {
        #region componentes
            private System.ComponentModel.IContainer components;
            private MenuStrip menuStrip1;
            private ToolStripMenuItem notasFiscaisToolStripMenuItem;
            private ToolStripMenuItem imprimirNFToolStripMenuItem;
            private ToolStripMenuItem gerarLoteDeNFeToolStripMenuItem;
            private ToolStripMenuItem desmancheToolStripMenuItem;
            private ToolStripMenuItem gerarPrimeiroLegadoDesmancheToolStripMenuItem1;
            private ToolStripMenuItem gerarSegundoLegadoDesmancheToolStripMenuItem;
            private ToolStripMenuItem consultarNFsDestinatarioToolStripMenuItem;
            private ToolStripMenuItem gerarLoteDeCartaDeCorreçãoToolStripMenuItem;
            private ToolStripMenuItem cancelamentoDeNFeToolStripMenuItem;
            private ToolStripMenuItem inutilizaçãoDeNúmerosDeNFeToolStripMenuItem;
            private ToolStripMenuItem EnviarLoteNFseToolStripMenuItem;
            private ToolStripMenuItem cancelarNFseToolStripMenuItem;
            private ToolStripMenuItem contigênciaToolStripMenuItem;
            private ToolStripMenuItem verificaNFSEToolStripMenuItem;
            private ToolStripMenuItem enviarEmailDeNotaFiscalModelo2122ToolStripMenuItem;
            private ToolStripMenuItem enviarEmailDeBoletoToolStripMenuItem;
            private ToolStripMenuItem enviarEmailDeAvisoDeVencimentoDeBoletoToolStripMenuItem;
            private ToolStripMenuItem enviarEmailDeAvisoDePgtoPendenteBoletoToolStripMenuItem1;
            private ToolStripMenuItem importaçãoDeNotasFiscais2122ToolStripMenuItem;
            private ToolStripMenuItem geraLoteDeCTeToolStripMenuItem;
            private ToolStripMenuItem etiquetasToolStripMenuItem;
            private ToolStripMenuItem porVeículoToolStripMenuItem;
            private ToolStripMenuItem porPeçasToolStripMenuItem;
            private ToolStripMenuItem etiquetasAvulsasToolStripMenuItem;
            private ToolStripMenuItem recuperadoraToolStripMenuItem;
            private ToolStripMenuItem gerarLegadoToolStripMenuItem;
            private ToolStripMenuItem sistemaToolStripMenuItem;
            private ToolStripMenuItem configuraçãoToolStripMenuItem;
            private ToolStripMenuItem importaçãoDeLoteToolStripMenuItem;
            private ToolStripMenuItem importaçãoDeProtocolosDeInutilizaçãoToolStripMenuItem;
            private ToolStripMenuItem exportarNFeToolStripMenuItem;
            private ToolStripMenuItem validaNFeSchemaToolStripMenuItem;
            private ToolStripMenuItem consultarLoteToolStripMenuItem;
            private Panel panel1;
            private SplitContainer splitContainer1;
            private GroupBox groupBox1;
            private ListView lvEventos;
            private ColumnHeader id;
            private ColumnHeader data;
            private ColumnHeader mensagem;
            /// <summary>
            /// This is the list view's right-click menu, so its Opening handler runs before either
            /// item is shown.
            /// </summary>
            private ContextMenuStrip cmsLote;
            private ToolStripMenuItem importaçãoDeLoteToolStripMenuItem1;
            private ToolStripMenuItem consultarLoteToolStripMenuItem1;
            private GroupBox groupBox2;
            private Button btnTestaRS;
            private Button button2;
            private Button button1;
            private Button btnTesteSerial;
            private Label lblInformacoes;
            /// <summary>
            /// No Interval is set, so the WinForms default of 100 ms applies once it is enabled.
            /// </summary>
            private System.Windows.Forms.Timer tmGeraLote;
            private FolderBrowserDialog folderBrowserDialog1;
            private OpenFileDialog openFileDialog1;
            /// <summary>
            /// Its interval is 10000 ms, so it ticks every 10 seconds once enabled.
            /// </summary>
            private System.Windows.Forms.Timer timerEnvioTab;
            /// <summary>
            /// Its interval is 2000 ms, so it ticks every 2 seconds once enabled.
            /// </summary>
            public System.Windows.Forms.Timer tmImportaNFSe;
            /// <summary>
            /// Its interval is 1800000 ms, one tick every 30 minutes, and it is created disabled.
            /// Like the other public timers, it can be started or stopped from outside this form.
            /// </summary>
            public System.Windows.Forms.Timer tmVerificaNfse;
            /// <summary>
            /// Runs DoWork on a thread-pool thread, so its handler must not touch controls
            /// directly. RunWorkerCompleted comes back on the UI thread when the worker is started
            /// from it.
            /// </summary>
            public BackgroundWorker bwVerificaNfse;

        #endregion components

        /// <summary>
        /// The designer regenerates this method, so hand edits here can be lost. Layout stays
        /// suspended until every control is configured, then resumes in reverse nesting order.
        /// Timers get the components container so they are disposed with the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPrincipal));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.notasFiscaisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imprimirNFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gerarLoteDeNFeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.consultarNFsDestinatarioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gerarLoteDeCartaDeCorreçãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelamentoDeNFeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.inutilizaçãoDeNúmerosDeNFeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EnviarLoteNFseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelarNFseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contigênciaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verificaNFSEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enviarEmailDeNotaFiscalModelo2122ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enviarEmailDeBoletoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enviarEmailDeAvisoDeVencimentoDeBoletoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enviarEmailDeAvisoDePgtoPendenteBoletoToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.importaçãoDeNotasFiscais2122ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.geraLoteDeCTeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.desmancheToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gerarPrimeiroLegadoDesmancheToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.gerarSegundoLegadoDesmancheToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.etiquetasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.porVeículoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.porPeçasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.etiquetasAvulsasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recuperadoraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gerarLegadoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sistemaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configuraçãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importaçãoDeLoteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importaçãoDeProtocolosDeInutilizaçãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportarNFeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.validaNFeSchemaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.consultarLoteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lvEventos = new System.Windows.Forms.ListView();
            this.id = new System.Windows.Forms.ColumnHeader();
            this.data = new System.Windows.Forms.ColumnHeader();
            this.mensagem = new System.Windows.Forms.ColumnHeader();
            this.cmsLote = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.importaçãoDeLoteToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.consultarLoteToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnTestaRS = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.btnTesteSerial = new System.Windows.Forms.Button();
            this.lblInformacoes = new System.Windows.Forms.Label();
            this.tmGeraLote = new System.Windows.Forms.Timer(this.components);
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.timerEnvioTab = new System.Windows.Forms.Timer(this.components);
            this.tmImportaNFSe = new System.Windows.Forms.Timer(this.components);
            this.bwVerificaNfse = new System.ComponentModel.BackgroundWorker();
            this.tmVerificaNfse = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.cmsLote.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.notasFiscaisToolStripMenuItem,
            this.desmancheToolStripMenuItem,
            this.recuperadoraToolStripMenuItem,
            this.sistemaToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(796, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // notasFiscaisToolStripMenuItem
            // 
            this.notasFiscaisToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.imprimirNFToolStripMenuItem,
            this.gerarLoteDeNFeToolStripMenuItem,
            this.consultarNFsDestinatarioToolStripMenuItem,
            this.gerarLoteDeCartaDeCorreçãoToolStripMenuItem,
            this.cancelamentoDeNFeToolStripMenuItem,
            this.inutilizaçãoDeNúmerosDeNFeToolStripMenuItem,
            this.EnviarLoteNFseToolStripMenuItem,
            this.cancelarNFseToolStripMenuItem,
            this.contigênciaToolStripMenuItem,
            this.verificaNFSEToolStripMenuItem,
            this.enviarEmailDeNotaFiscalModelo2122ToolStripMenuItem,
            this.enviarEmailDeBoletoToolStripMenuItem,
            this.enviarEmailDeAvisoDeVencimentoDeBoletoToolStripMenuItem,
            this.enviarEmailDeAvisoDePgtoPendenteBoletoToolStripMenuItem1,
            this.importaçãoDeNotasFiscais2122ToolStripMenuItem,
            this.geraLoteDeCTeToolStripMenuItem});
            this.notasFiscaisToolStripMenuItem.Name = "notasFiscaisToolStripMenuItem";
            this.notasFiscaisToolStripMenuItem.Size = new System.Drawing.Size(87, 20);
            this.notasFiscaisToolStripMenuItem.Text = "Notas Fiscais";
            // 
            // imprimirNFToolStripMenuItem
            // 
            this.imprimirNFToolStripMenuItem.Name = "imprimirNFToolStripMenuItem";
            this.imprimirNFToolStripMenuItem.Size = new System.Drawing.Size(339, 22);
            this.imprimirNFToolStripMenuItem.Text = "&Imprimir NF";
            this.imprimirNFToolStripMenuItem.Click += new System.EventHandler(this.imprimirNFToolStripMenuItem_Click);
            // 
            // gerarLoteDeNFeToolStripMenuItem
            // 
            this.gerarLoteDeNFeToolStripMenuItem.Name = "gerarLoteDeNFeToolStripMenuItem";
            this.gerarLoteDeNFeToolStripMenuItem.Size = new System.Drawing.Size(339, 22);
            this.gerarLoteDeNFeToolStripMenuItem.Text = "&Gerar Lote de NF-e";
            this.gerarLoteDeNFeToolStripMenuItem.Click += new System.EventHandler(this.gerarLoteDeNFeToolStripMenuItem_Click);
            // 
            // consultarNFsDestinatarioToolStripMenuItem
            // 
            this.consultarNFsDestinatarioToolStripMenuItem.Name = "consultarNFsDestinatarioToolStripMenuItem";
            this.consultarNFsDestinatarioToolStripMenuItem.Size = new System.Drawing.Size(339, 22);
            this.consultarNFsDestinatarioToolStripMenuItem.Text = "Manifesto de NFs-e Recebidas";
            this.consultarNFsDestinatarioToolStripMenuItem.Click += new System.EventHandler(this.consultarNFsDestinatarioToolStripMenuItem_Click);
            // 
            // gerarLoteDeCartaDeCorreçãoToolStripMenuItem
            // 
            this.gerarLoteDeCartaDeCorreçãoToolStripMenuItem.Name = "gerarLoteDeCartaDeCorreçãoToolStripMenuItem";
            this.gerarLoteDeCartaDeCorreçãoToolStripMenuItem.Size = new System.Drawing.Size(339, 22);
            this.gerarLoteDeCartaDeCorreçãoToolStripMenuItem.Text = "Gerar Lote de Carta de Correção";
            this.gerarLoteDeCartaDeCorreçãoToolStripMenuItem.Click += new System.EventHandler(this.gerarLoteDeCartaDeCorreçãoToolStripMenuItem_Click);
            // 
            // cancelamentoDeNFeToolStripMenuItem
            // 
            this.cancelamentoDeNFeToolStripMenuItem.Name = "cancelamentoDeNFeToolStripMenuItem";
            this.cancelamentoDeNFeToolStripMenuItem.Size = new System.Drawing.Size(339, 22);
            this.cancelamentoDeNFeToolStripMenuItem.Text = "&Cancelamento de NF-e";
            this.cancelamentoDeNFeToolStripMenuItem.Click += new System.EventHandler(this.cancelamentoDeNFeToolStripMenuItem_Click);
            // 
            // inutilizaçãoDeNúmerosDeNFeToolStripMenuItem
            // 
            this.inutilizaçãoDeNúmerosDeNFeToolStripMenuItem.Name = "inutilizaçãoDeNúmerosDeNFeToolStripMenuItem";
            this.inutilizaçãoDeNúmerosDeNFeToolStripMenuItem.Size = new System.Drawing.Size(339, 22);
            this.inutilizaçãoDeNúmerosDeNFeToolStripMenuItem.Text = "I&nutilização de Números de NF-e";
            this.inutilizaçãoDeNúmerosDeNFeToolStripMenuItem.Click += new System.EventHandler(this.inutilizaçãoDeNúmerosDeNFeToolStripMenuItem_Click);
            // 
            // EnviarLoteNFseToolStripMenuItem
            // 
            this.EnviarLoteNFseToolStripMenuItem.Name = "EnviarLoteNFseToolStripMenuItem";
            this.EnviarLoteNFseToolStripMenuItem.Size = new System.Drawing.Size(339, 22);
            this.EnviarLoteNFseToolStripMenuItem.Text = "Enviar Lote NFs-e";
            this.EnviarLoteNFseToolStripMenuItem.Click += new System.EventHandler(this.EnviarLoteNFseToolStripMenuItem_Click);
            // 
            // cancelarNFseToolStripMenuItem
            // 
            this.cancelarNFseToolStripMenuItem.Name = "cancelarNFseToolStripMenuItem";
            this.cancelarNFseToolStripMenuItem.Size = new System.Drawing.Size(339, 22);
            this.cancelarNFseToolStripMenuItem.Text = "Cancelar NFs-e";
            this.cancelarNFseToolStripMenuItem.Click += new System.EventHandler(this.cancelarNFseToolStripMenuItem_Click);
            // 
            // contigênciaToolStripMenuItem
            // 
            this.contigênciaToolStripMenuItem.Name = "contigênciaToolStripMenuItem";
            this.contigênciaToolStripMenuItem.Size = new System.Drawing.Size(339, 22);
            this.contigênciaToolStripMenuItem.Text = "Impressão de Contigência";
            this.contigênciaToolStripMenuItem.Visible = false;
            this.contigênciaToolStripMenuItem.Click += new System.EventHandler(this.contigênciaToolStripMenuItem_Click);
            // 
            // verificaNFSEToolStripMenuItem
            // 
            this.verificaNFSEToolStripMenuItem.Name = "verificaNFSEToolStripMenuItem";
            this.verificaNFSEToolStripMenuItem.Size = new System.Drawing.Size(339, 22);
            this.verificaNFSEToolStripMenuItem.Text = "Verifica NFSE";
            this.verificaNFSEToolStripMenuItem.Visible = false;
            this.verificaNFSEToolStripMenuItem.Click += new System.EventHandler(this.verificaNFSEToolStripMenuItem_Click);
            // 
            // enviarEmailDeNotaFiscalModelo2122ToolStripMenuItem
            // 
            this.enviarEmailDeNotaFiscalModelo2122ToolStripMenuItem.Name = "enviarEmailDeNotaFiscalModelo2122ToolStripMenuItem";
            this.enviarEmailDeNotaFiscalModelo2122ToolStripMenuItem.Size = new System.Drawing.Size(339, 22);
            this.enviarEmailDeNotaFiscalModelo2122ToolStripMenuItem.Text = "Enviar Email de Nota Fiscal Modelo 21 / 22";
            this.enviarEmailDeNotaFiscalModelo2122ToolStripMenuItem.Click += new System.EventHandler(this.enviarEmailDeNotaFiscalModelo2122ToolStripMenuItem_Click);
            // 
            // enviarEmailDeBoletoToolStripMenuItem
            // 
            this.enviarEmailDeBoletoToolStripMenuItem.Name = "enviarEmailDeBoletoToolStripMenuItem";
            this.enviarEmailDeBoletoToolStripMenuItem.Size = new System.Drawing.Size(339, 22);
            this.enviarEmailDeBoletoToolStripMenuItem.Text = "Enviar Email de Boleto";
            this.enviarEmailDeBoletoToolStripMenuItem.Click += new System.EventHandler(this.enviarEmailDeBoletoToolStripMenuItem_Click);
            // 
            // enviarEmailDeAvisoDeVencimentoDeBoletoToolStripMenuItem
            // 
            this.enviarEmailDeAvisoDeVencimentoDeBoletoToolStripMenuItem.Name = "enviarEmailDeAvisoDeVencimentoDeBoletoToolStripMenuItem";
            this.enviarEmailDeAvisoDeVencimentoDeBoletoToolStripMenuItem.Size = new System.Drawing.Size(339, 22);
            this.enviarEmailDeAvisoDeVencimentoDeBoletoToolStripMenuItem.Text = "Enviar Email de Aviso de Vencimento de Boleto";
            this.enviarEmailDeAvisoDeVencimentoDeBoletoToolStripMenuItem.Click += new System.EventHandler(this.enviarEmailDeAvisoDeVencimentoDeBoletoToolStripMenuItem_Click);
            // 
            // enviarEmailDeAvisoDePgtoPendenteBoletoToolStripMenuItem1
            // 
            this.enviarEmailDeAvisoDePgtoPendenteBoletoToolStripMenuItem1.Name = "enviarEmailDeAvisoDePgtoPendenteBoletoToolStripMenuItem1";
            this.enviarEmailDeAvisoDePgtoPendenteBoletoToolStripMenuItem1.Size = new System.Drawing.Size(339, 22);
            this.enviarEmailDeAvisoDePgtoPendenteBoletoToolStripMenuItem1.Text = "Enviar Email de Aviso de Pgto. Pendente de Boleto";
            this.enviarEmailDeAvisoDePgtoPendenteBoletoToolStripMenuItem1.Click += new System.EventHandler(this.enviarEmailDeAvisoDePgtoPendenteBoletoToolStripMenuItem1_Click);
            // 
            // importaçãoDeNotasFiscais2122ToolStripMenuItem
            // 
            this.importaçãoDeNotasFiscais2122ToolStripMenuItem.Name = "importaçãoDeNotasFiscais2122ToolStripMenuItem";
            this.importaçãoDeNotasFiscais2122ToolStripMenuItem.Size = new System.Drawing.Size(339, 22);
            this.importaçãoDeNotasFiscais2122ToolStripMenuItem.Text = "Importação de Notas Fiscais 21/22";
            this.importaçãoDeNotasFiscais2122ToolStripMenuItem.Visible = false;
            this.importaçãoDeNotasFiscais2122ToolStripMenuItem.Click += new System.EventHandler(this.importaçãoDeNotasFiscais2122ToolStripMenuItem_Click);
            // 
            // geraLoteDeCTeToolStripMenuItem
            // 
            this.geraLoteDeCTeToolStripMenuItem.Name = "geraLoteDeCTeToolStripMenuItem";
            this.geraLoteDeCTeToolStripMenuItem.Size = new System.Drawing.Size(339, 22);
            this.geraLoteDeCTeToolStripMenuItem.Text = "Gera Lote de CT-e";
            this.geraLoteDeCTeToolStripMenuItem.Click += new System.EventHandler(this.geraLoteDeCTeToolStripMenuItem_Click);
            // 
            // desmancheToolStripMenuItem
            // 
            this.desmancheToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gerarPrimeiroLegadoDesmancheToolStripMenuItem1,
            this.gerarSegundoLegadoDesmancheToolStripMenuItem,
            this.etiquetasToolStripMenuItem});
            this.desmancheToolStripMenuItem.Name = "desmancheToolStripMenuItem";
            this.desmancheToolStripMenuItem.Size = new System.Drawing.Size(81, 20);
            this.desmancheToolStripMenuItem.Text = "Desmanche";
            // 
            // gerarPrimeiroLegadoDesmancheToolStripMenuItem1
            // 
            this.gerarPrimeiroLegadoDesmancheToolStripMenuItem1.Enabled = false;
            this.gerarPrimeiroLegadoDesmancheToolStripMenuItem1.Name = "gerarPrimeiroLegadoDesmancheToolStripMenuItem1";
            this.gerarPrimeiroLegadoDesmancheToolStripMenuItem1.Size = new System.Drawing.Size(227, 22);
            this.gerarPrimeiroLegadoDesmancheToolStripMenuItem1.Text = "Gerar Legado";
            this.gerarPrimeiroLegadoDesmancheToolStripMenuItem1.Click += new System.EventHandler(this.gerarPrimeiroLegadoDesmancheToolStripMenuItem1_Click);
            // 
            // gerarSegundoLegadoDesmancheToolStripMenuItem
            // 
            this.gerarSegundoLegadoDesmancheToolStripMenuItem.Name = "gerarSegundoLegadoDesmancheToolStripMenuItem";
            this.gerarSegundoLegadoDesmancheToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.gerarSegundoLegadoDesmancheToolStripMenuItem.Text = "Gerar Legado Complementar";
            this.gerarSegundoLegadoDesmancheToolStripMenuItem.Visible = false;
            this.gerarSegundoLegadoDesmancheToolStripMenuItem.Click += new System.EventHandler(this.gerarSegundoLegadoDesmancheToolStripMenuItem_Click);
            // 
            // etiquetasToolStripMenuItem
            // 
            this.etiquetasToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.porVeículoToolStripMenuItem,
            this.porPeçasToolStripMenuItem,
            this.etiquetasAvulsasToolStripMenuItem});
            this.etiquetasToolStripMenuItem.Name = "etiquetasToolStripMenuItem";
            this.etiquetasToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.etiquetasToolStripMenuItem.Text = "Etiquetas";
            // 
            // porVeículoToolStripMenuItem
            // 
            this.porVeículoToolStripMenuItem.Name = "porVeículoToolStripMenuItem";
            this.porVeículoToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.porVeículoToolStripMenuItem.Text = "Por Veículo";
            this.porVeículoToolStripMenuItem.Click += new System.EventHandler(this.impressãoDeEtiquetasDesmancheToolStripMenuItem_Click);
            // 
            // porPeçasToolStripMenuItem
            // 
            this.porPeçasToolStripMenuItem.Name = "porPeçasToolStripMenuItem";
            this.porPeçasToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.porPeçasToolStripMenuItem.Text = "Por Peças";
            this.porPeçasToolStripMenuItem.Click += new System.EventHandler(this.porPeçasToolStripMenuItem_Click);
            // 
            // etiquetasAvulsasToolStripMenuItem
            // 
            this.etiquetasAvulsasToolStripMenuItem.Name = "etiquetasAvulsasToolStripMenuItem";
            this.etiquetasAvulsasToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.etiquetasAvulsasToolStripMenuItem.Text = "Etiquetas Avulsas";
            this.etiquetasAvulsasToolStripMenuItem.Click += new System.EventHandler(this.etiquetasAvulsasToolStripMenuItem_Click);
            // 
            // recuperadoraToolStripMenuItem
            // 
            this.recuperadoraToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gerarLegadoToolStripMenuItem});
            this.recuperadoraToolStripMenuItem.Name = "recuperadoraToolStripMenuItem";
            this.recuperadoraToolStripMenuItem.Size = new System.Drawing.Size(92, 20);
            this.recuperadoraToolStripMenuItem.Text = "Recuperadora";
            // 
            // gerarLegadoToolStripMenuItem
            // 
            this.gerarLegadoToolStripMenuItem.Name = "gerarLegadoToolStripMenuItem";
            this.gerarLegadoToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.gerarLegadoToolStripMenuItem.Text = "Gerar Legado";
            this.gerarLegadoToolStripMenuItem.Click += new System.EventHandler(this.gerarLegadoToolStripMenuItem_Click);
            // 
            // sistemaToolStripMenuItem
            // 
            this.sistemaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configuraçãoToolStripMenuItem,
            this.importaçãoDeLoteToolStripMenuItem,
            this.importaçãoDeProtocolosDeInutilizaçãoToolStripMenuItem,
            this.exportarNFeToolStripMenuItem,
            this.validaNFeSchemaToolStripMenuItem,
            this.consultarLoteToolStripMenuItem});
            this.sistemaToolStripMenuItem.Name = "sistemaToolStripMenuItem";
            this.sistemaToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
            this.sistemaToolStripMenuItem.Text = "&Sistema";
            // 
            // configuraçãoToolStripMenuItem
            // 
            this.configuraçãoToolStripMenuItem.Name = "configuraçãoToolStripMenuItem";
            this.configuraçãoToolStripMenuItem.Size = new System.Drawing.Size(290, 22);
            this.configuraçãoToolStripMenuItem.Text = "&Configuração";
            this.configuraçãoToolStripMenuItem.Click += new System.EventHandler(this.configuraçãoToolStripMenuItem_Click);
            // 
            // importaçãoDeLoteToolStripMenuItem
            // 
            this.importaçãoDeLoteToolStripMenuItem.Name = "importaçãoDeLoteToolStripMenuItem";
            this.importaçãoDeLoteToolStripMenuItem.Size = new System.Drawing.Size(290, 22);
            this.importaçãoDeLoteToolStripMenuItem.Text = "&Importação de Lote";
            this.importaçãoDeLoteToolStripMenuItem.Click += new System.EventHandler(this.importaçãoDeLoteToolStripMenuItem_Click);
            // 
            // importaçãoDeProtocolosDeInutilizaçãoToolStripMenuItem
            // 
            this.importaçãoDeProtocolosDeInutilizaçãoToolStripMenuItem.Name = "importaçãoDeProtocolosDeInutilizaçãoToolStripMenuItem";
            this.importaçãoDeProtocolosDeInutilizaçãoToolStripMenuItem.Size = new System.Drawing.Size(290, 22);
            this.importaçãoDeProtocolosDeInutilizaçãoToolStripMenuItem.Text = "Importação de Protocolos de Inutilização";
            this.importaçãoDeProtocolosDeInutilizaçãoToolStripMenuItem.Click += new System.EventHandler(this.importaçãoDeProtocolosDeInutilizaçãoToolStripMenuItem_Click);
            // 
            // exportarNFeToolStripMenuItem
            // 
            this.exportarNFeToolStripMenuItem.Name = "exportarNFeToolStripMenuItem";
            this.exportarNFeToolStripMenuItem.Size = new System.Drawing.Size(290, 22);
            this.exportarNFeToolStripMenuItem.Text = "Exportar NF-e";
            this.exportarNFeToolStripMenuItem.Visible = false;
            this.exportarNFeToolStripMenuItem.Click += new System.EventHandler(this.exportarNFeToolStripMenuItem_Click);
            // 
            // validaNFeSchemaToolStripMenuItem
            // 
            this.validaNFeSchemaToolStripMenuItem.Enabled = false;
            this.validaNFeSchemaToolStripMenuItem.Name = "validaNFeSchemaToolStripMenuItem";
            this.validaNFeSchemaToolStripMenuItem.Size = new System.Drawing.Size(290, 22);
            this.validaNFeSchemaToolStripMenuItem.Text = "Verifica NF-e Schema";
            this.validaNFeSchemaToolStripMenuItem.Visible = false;
            this.validaNFeSchemaToolStripMenuItem.Click += new System.EventHandler(this.validaNFeSchemaToolStripMenuItem_Click);
            // 
            // consultarLoteToolStripMenuItem
            // 
            this.consultarLoteToolStripMenuItem.Name = "consultarLoteToolStripMenuItem";
            this.consultarLoteToolStripMenuItem.Size = new System.Drawing.Size(290, 22);
            this.consultarLoteToolStripMenuItem.Text = "Consultar Lote";
            this.consultarLoteToolStripMenuItem.Visible = false;
            this.consultarLoteToolStripMenuItem.Click += new System.EventHandler(this.consultarLoteToolStripMenuItem_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(796, 455);
            this.panel1.TabIndex = 1;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox2);
            this.splitContainer1.Size = new System.Drawing.Size(796, 455);
            this.splitContainer1.SplitterDistance = 339;
            this.splitContainer1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lvEventos);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(796, 339);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Log de Eventos";
            // 
            // lvEventos
            // 
            this.lvEventos.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.id,
            this.data,
            this.mensagem});
            this.lvEventos.ContextMenuStrip = this.cmsLote;
            this.lvEventos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvEventos.FullRowSelect = true;
            this.lvEventos.HideSelection = false;
            this.lvEventos.Location = new System.Drawing.Point(3, 16);
            this.lvEventos.Name = "lvEventos";
            this.lvEventos.Size = new System.Drawing.Size(790, 320);
            this.lvEventos.TabIndex = 0;
            this.lvEventos.UseCompatibleStateImageBehavior = false;
            this.lvEventos.View = System.Windows.Forms.View.Details;
            // 
            // id
            // 
            this.id.Text = "Identificação";
            this.id.Width = 200;
            // 
            // data
            // 
            this.data.Text = "Data/Hora";
            this.data.Width = 150;
            // 
            // mensagem
            // 
            this.mensagem.Text = "Mensagem";
            this.mensagem.Width = 600;
            // 
            // cmsLote
            // 
            this.cmsLote.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importaçãoDeLoteToolStripMenuItem1,
            this.consultarLoteToolStripMenuItem1});
            this.cmsLote.Name = "cmsLote";
            this.cmsLote.Size = new System.Drawing.Size(178, 48);
            this.cmsLote.Opening += new System.ComponentModel.CancelEventHandler(this.cmsLote_Opening);
            // 
            // importaçãoDeLoteToolStripMenuItem1
            // 
            this.importaçãoDeLoteToolStripMenuItem1.Name = "importaçãoDeLoteToolStripMenuItem1";
            this.importaçãoDeLoteToolStripMenuItem1.Size = new System.Drawing.Size(177, 22);
            this.importaçãoDeLoteToolStripMenuItem1.Text = "&Importação de Lote";
            this.importaçãoDeLoteToolStripMenuItem1.Click += new System.EventHandler(this.importaçãoDeLoteToolStripMenuItem1_Click);
            // 
            // consultarLoteToolStripMenuItem1
            // 
            this.consultarLoteToolStripMenuItem1.Name = "consultarLoteToolStripMenuItem1";
            this.consultarLoteToolStripMenuItem1.Size = new System.Drawing.Size(177, 22);
            this.consultarLoteToolStripMenuItem1.Text = "&Consultar Lote";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnTestaRS);
            this.groupBox2.Controls.Add(this.button2);
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Controls.Add(this.btnTesteSerial);
            this.groupBox2.Controls.Add(this.lblInformacoes);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(796, 112);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Informações do Sistema";
            // 
            // btnTestaRS
            // 
            this.btnTestaRS.Location = new System.Drawing.Point(329, 50);
            this.btnTestaRS.Name = "btnTestaRS";
            this.btnTestaRS.Size = new System.Drawing.Size(136, 23);
            this.btnTestaRS.TabIndex = 3;
            this.btnTestaRS.Text = "Teste RS";
            this.btnTestaRS.UseVisualStyleBackColor = true;
            this.btnTestaRS.Visible = false;
            this.btnTestaRS.Click += new System.EventHandler(this.btnTestaRS_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(329, 20);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 1;
            this.button2.Text = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(419, 20);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(201, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "Tester xml Cancelamneto com prot";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnTesteSerial
            // 
            this.btnTesteSerial.Location = new System.Drawing.Point(626, 20);
            this.btnTesteSerial.Name = "btnTesteSerial";
            this.btnTesteSerial.Size = new System.Drawing.Size(166, 23);
            this.btnTesteSerial.TabIndex = 1;
            this.btnTesteSerial.Text = "Testar Serialização";
            this.btnTesteSerial.UseVisualStyleBackColor = true;
            this.btnTesteSerial.Visible = false;
            this.btnTesteSerial.Click += new System.EventHandler(this.btnTesteSerial_Click);
            // 
            // lblInformacoes
            // 
            this.lblInformacoes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInformacoes.BackColor = System.Drawing.SystemColors.Window;
            this.lblInformacoes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblInformacoes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblInformacoes.Location = new System.Drawing.Point(3, 19);
            this.lblInformacoes.Name = "lblInformacoes";
            this.lblInformacoes.Size = new System.Drawing.Size(790, 87);
            this.lblInformacoes.TabIndex = 0;
            // 
            // tmGeraLote
            // 
            this.tmGeraLote.Tick += new System.EventHandler(this.tmGeraLote_Tick);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // timerEnvioTab
            // 
            this.timerEnvioTab.Interval = 10000;
            this.timerEnvioTab.Tick += new System.EventHandler(this.timerEnvioTab_Tick);
            // 
            // tmImportaNFSe
            // 
            this.tmImportaNFSe.Interval = 2000;
            this.tmImportaNFSe.Tick += new System.EventHandler(this.tmImportaNFSe_Tick);
            // 
            // bwVerificaNfse
            // 
            this.bwVerificaNfse.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwVerificaNfse_DoWork);
            this.bwVerificaNfse.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwVerificaNfse_RunWorkerCompleted);
            // 
            // tmVerificaNfse
            // 
            this.tmVerificaNfse.Interval = 1800000;
            this.tmVerificaNfse.Tick += new System.EventHandler(this.tmVerificaNfse_Tick);
            // 
            // frmPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(796, 479);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmPrincipal";
            this.Text = "Programa de Emissão de Lotes de NF-e";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPrincipal_FormClosing);
            this.Load += new System.EventHandler(this.frmPrincipal_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.cmsLote.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

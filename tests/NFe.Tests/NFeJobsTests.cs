// NF-e jobs run through the program's own handlers, joined as frmPrincipal joins them,
// against the stand-in servers of stubs/Servidores (company services, portal, SEFAZ and SMTP sink); then the
// rules they rest on: batch status handling, protocol matching by key and the certificate-expiry gate.
// The collection runs alone: these tests write the program's files in its folder and one swaps the certificate store.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using NF_e;
using NF_e.ServidorNFe;
using NF_e_lib;
using NF_e_lib.SEFAZ;
using Xunit;
using static NFe.Tests.ProgramaTests;

namespace NFe.Tests
{
    [CollectionDefinition("NF-e", DisableParallelization = true)]
    public class ColecaoNFe { }

    /// <summary>
    /// xUnit builds one Servidor for the whole class and passes it to every test's constructor, so
    /// files left in its folder (s.Pasta) are still there in later tests. A new instance of this
    /// class is made for each test, and Dispose runs after each one.
    /// </summary>
    [Collection("NF-e")]
    public class NFeJobsTests : IClassFixture<Servidor>, IDisposable
    {
        /// <summary>
        /// Ns is the NF-e XML namespace used in the hand-built documents. Emitente is the formatted
        /// CNPJ that goes into the emitter row and the inutilization calls. Motivo is the
        /// justification passed to inutiliza.
        /// </summary>
        const string Ns = "http://www.portalfiscal.inf.br/nfe", Emitente = "11.222.333/0001-81", Motivo = "Numeros pulados por falha no sistema";
        /// <summary>
        /// The program writes configuracao.xml, emt.xml and its folders next to its executable;
        /// here that is the test host's folder.
        /// </summary>
        static readonly string Programa = Application.StartupPath;
        /// <summary>
        /// Looked up once for the class. It is used to sign every batch built here, and the last
        /// test asserts it is not null before going on.
        /// </summary>
        static readonly X509Certificate2 Cert = new NFeLib().FindCertBySubjectName("EMPRESA TESTE LTDA:11222333000181");
        /// <summary>
        /// The shared fixture: Base is the root URL of its services, Pasta is its data folder and
        /// Smtp is its mail port.
        /// </summary>
        readonly Servidor s;
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the thread's culture
        /// from before pt-BR is set. Dispose puts it back.
        /// </summary>
        readonly CultureInfo _cultura = Thread.CurrentThread.CurrentCulture;
        /// <summary>
        /// This temporary folder is unique to each test (a Guid in "N" form has no hyphens). It
        /// holds the folders Principal hands to the form, and Dispose deletes it with its contents.
        /// </summary>
        readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "nfe-" + Guid.NewGuid().ToString("N"))).FullName;
        /// <summary>
        /// Filled by Responde with each dialog's msgbox_text, and with "ERRO ..." when a step
        /// throws. Tests assert on its order, for example Mensagens[3].
        /// </summary>
        readonly List<string> Mensagens = new List<string>();
        /// <summary>
        /// Every timer Responde starts is disposed after the test, so none can keep firing into the
        /// next test's dialogs.
        /// </summary>
        readonly List<System.Windows.Forms.Timer> _respostas = new List<System.Windows.Forms.Timer>();
        // What the program makes in its folder (here the test host's), removed after each test unless it was there before.
        static readonly string[] DoPrograma = { "configuracao.xml", "emt.xml", "debug_envio.txt", "temp", "guarda", "NF-e", "portal" };
        /// <summary>
        /// Worked out when the test starts: only the names that did not exist yet are listed. This
        /// way Dispose removes what the test created and leaves a user's own configuration alone.
        /// </summary>
        readonly string[] _novos = DoPrograma.Select(n => Programa + "\\" + n).Where(n => !File.Exists(n) && !Directory.Exists(n)).ToArray();

        // The program runs under its users' culture.
        public NFeJobsTests(Servidor s) { this.s = s; Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR"); }
        /// <summary>
        /// Dispose restores the culture, stops the dialog timers, then deletes the temporary folder
        /// and the program-folder items created during the test.
        /// </summary>
        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = _cultura;
            _respostas.ForEach(t => t.Dispose());
            Directory.Delete(_dir, true);
            // Each entry may be a folder (temp, guarda, NF-e, portal) or a file (configuracao.xml,
            // emt.xml, debug_envio.txt), so it is deleted as whichever it turned out to be.
            foreach (var novo in _novos)
                if (Directory.Exists(novo)) Directory.Delete(novo, true); else File.Delete(novo);
        }

        /// <summary>
        /// Creates the folder under the test's temporary folder, or reuses it if it exists. A
        /// nested name such as "guarda/607" also creates its parents. Returns the full path.
        /// </summary>
        string Pasta(string nome) { return Directory.CreateDirectory(Path.Combine(_dir, nome)).FullName; }
        /// <summary>
        /// Hands data to the fixture by writing a file into its folder, creating any missing
        /// subfolder. For example, "empresa/nfe/n301.xml" becomes a note waiting to be batched.
        /// </summary>
        void Por(string arquivo, string xml) { var f = Path.Combine(s.Pasta, arquivo); Directory.CreateDirectory(Path.GetDirectoryName(f)); File.WriteAllText(f, xml); }
        /// <summary>
        /// Reloaded on every call, so an assertion sees whatever the fixture has recorded up to
        /// that moment.
        /// </summary>
        XElement Registro() { return XElement.Load(Path.Combine(s.Pasta, "empresa/registro-nfe.xml")); }
        /// <summary>
        /// Registry key of a note: CNPJ digits, series 1 and number, e.g. "11222333000181|1|301".
        /// Single throws when the note is missing or recorded twice.
        /// </summary>
        XElement Nota(int n) { return Registro().Elements("nota").Single(x => (string)x.Attribute("chave") == "11222333000181|1|" + n); }
        /// <summary>
        /// Returns one string per mail file the fixture's SMTP side has saved, or an empty array if
        /// no mail has arrived yet.
        /// </summary>
        string[] Emails() { var d = Path.Combine(s.Pasta, "emails"); return Directory.Exists(d) ? Directory.GetFiles(d).Select(File.ReadAllText).ToArray() : new string[0]; }
        static XmlDocument Xml(string arquivo) { var d = new XmlDocument(); d.Load(arquivo); return d; }
        /// <summary>
        /// Takes the text of the first element with that tag name. XmlNodeList returns null past
        /// its end, so a missing element fails with a NullReferenceException.
        /// </summary>
        static string Texto(XmlDocument d, string nome) { return d.GetElementsByTagName(nome)[0].InnerText; }

        // NFeLibTests' note as the ERP hands it over, with its own number and key.
        static string Chave(int n) { string c = "3524051122233300018155001" + n.ToString("D9") + "112345678"; return c + c.calcDV(); }
        /// <summary>
        /// Gives the fixture note from NFeLibTests a key and number of its own. The key built by
        /// Chave is 25 fixed digits, then the number padded to nine digits, then nine more digits
        /// and the digit calcDV returns: 44 characters, the same length as the key it replaces. For
        /// n = 301 the number part is 000000301 and nNF becomes 301.
        /// </summary>
        static string NotaXml(int n) { return (NFeLibTests.NotaServidor).Replace("35240511222333000181550010000012341123456789", Chave(n)).Replace("<nNF>1234</nNF>", "<nNF>" + n + "</nNF>"); }
        /// <summary>
        /// Parses the note text and takes the NFe object that NFeSerializer reads from it. That
        /// object is what Lote batches.
        /// </summary>
        static NF_e_lib.NFe NFe(int n) { var d = new XmlDocument(); d.LoadXml(NotaXml(n)); return new NFeSerializer(d).NFe; }
        /// <summary>
        /// A correction letter (event 110110, sequence 1) whose Id is "ID110110" followed by the
        /// key and "01". The fixture registers it as "11222333000181|" plus idcarta, which is how
        /// test CartaDeCorrecao looks up cartas[...|31]. The correction argument lets a test send a
        /// text the fixture refuses.
        /// </summary>
        static string Carta(string chave, int id, string correcao = "Onde se lê 3 volumes, leia-se 4 volumes") =>
            "<evento versao=\"1.00\" xmlns=\"" + Ns + "\"><infEvento Id=\"ID110110" + chave + "01\"><cOrgao>35</cOrgao><tpAmb>2</tpAmb><CNPJ>11222333000181</CNPJ><chNFe>" + chave + "</chNFe>" +
            "<dhEvento>2024-05-10T10:00:00-03:00</dhEvento><tpEvento>110110</tpEvento><nSeqEvento>1</nSeqEvento><verEvento>1.00</verEvento><idcarta>" + id + "</idcarta><UF>SP</UF><detEvento versao=\"1.00\">" +
            "<descEvento>Carta de Correção</descEvento><xCorrecao>" + correcao + "</xCorrecao><xCondUso>A Carta de Correção é disciplinada pelo § 1º-A do art. 7º do Convênio S/N</xCondUso></detEvento></infEvento></evento>";

        // A batch folder as the program leaves it in guarda: the batch, its receipt, protocols and e-mails (signed, sent and queried
        // through NF_e_lib as GerarLote does).
        static Lote LoteAutorizado(string pasta, string id, params int[] numeros)
        {
            // The batch Id is also the folder name and the file prefix, so guarda/404 holds
            // 404.xml, Recibo_404.xml and Protocolo_404.xml.
            var lote = new Lote { Versao = "3.10", Certificate = Cert, Id = id };
            // Notes join the batch in the order given. Test ImportacaoDeLote relies on this when
            // it reverses the protocols.
            foreach (int n in numeros) lote.Notas_Fiscais.Add(NFe(n));
            Directory.CreateDirectory(pasta);
            Utils.SaveXmlDocument(lote.getXmlDoc("SP"), Path.Combine(pasta, id + ".xml"));
            // The mail list has one entry, for the first note only. The portal test looks for this
            // address in what the fixture received.
            File.WriteAllText(Path.Combine(pasta, "Emails_" + id + ".xml"), "<emails><email chave=\"" + Chave(numeros[0]) + "\"><mail>compras@cliente.example</mail></email></emails>");
            // Both handlers must be attached before Enviar and ConsultarLote. Otherwise the
            // receipt and the protocol reply would not be written to the folder.
            lote.MsgEnvio += (o, e) => Utils.SaveXmlDocument(e.Document, Path.Combine(pasta, "Recibo_" + id + ".xml"));
            lote.MsgRetorno += (o, e) => Utils.SaveXmlDocument(e.Document, Path.Combine(pasta, "Protocolo_" + id + ".xml"));
            lote.Enviar(NF_e_lib.eAmbiente.Homologacao, "SP");
            lote.ConsultarLote(NF_e_lib.eAmbiente.Homologacao, "SP");
            return lote;
        }

        // Answers the modal dialogs in the order they open (a dialog shown again counts again): a string clicks the button
        // with that text (or result), an action does the step itself. Message box texts are kept in Mensagens.
        void Responde(params object[] passos)
        {
            // Steps are used up one per dialog, in the order the dialogs are noticed.
            var fila = new Queue<object>(passos);
            // Dialogs already answered are skipped, so a dialog still closing is not answered
            // twice on the next tick. Once its visibility changes it is forgotten, so the same
            // form shown again takes a new step.
            var respondidas = new HashSet<Form>();
            // A Windows Forms timer ticks on the UI thread's message loop. It therefore keeps
            // firing while a modal dialog runs its own loop inside the handler under test.
            var t = new System.Windows.Forms.Timer { Interval = 100 };
            _respostas.Add(t);
            t.Tick += (o, e) =>
            {
                // The most recently opened form that is modal, visible and not yet answered. That
                // is the dialog on top.
                var f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible && !respondidas.Contains(x));
                if (f == null) return;
                respondidas.Add(f);
                f.VisibleChanged += (a, b) => respondidas.Remove(f);
                var texto = f.GetType().GetField("msgbox_text", Todos);
                if (texto != null) Mensagens.Add((string)texto.GetValue(f));
                var passo = fila.Dequeue();
                // The timer stops after the last step, so Dequeue never runs on an empty queue.
                // Any dialog opened after that gets no answer.
                if (fila.Count == 0) t.Stop();
                // If a step throws, for example because no button matches, the error goes into
                // Mensagens and the dialog is ended with Abort. The test then fails on its
                // assertions instead of hanging.
                try
                {
                    // Without an action, the step names a button by its text with any "&" mnemonic
                    // removed ("&Yes" matches "Yes") or by its DialogResult name ("Cancel").
                    if (passo is Action<Form>) ((Action<Form>)passo)(f);
                    else Botoes(f).First(x => x.Text.Replace("&", "") == (string)passo || x.DialogResult.ToString() == (string)passo).PerformClick();
                }
                catch (Exception ex) { Mensagens.Add("ERRO " + ex); f.DialogResult = DialogResult.Abort; }
            };
            t.Start();
        }
        /// <summary>
        /// Depth-first walk over all nested controls, so buttons inside panels are found too.
        /// First() in Responde therefore takes the first in this order.
        /// </summary>
        static IEnumerable<Button> Botoes(Control c) { foreach (Control x in c.Controls) { if (x is Button) yield return (Button)x; foreach (var b in Botoes(x)) yield return b; } }

        /// <summary>
        /// Settings row with automatic batching off, the webservice at the fixture's base URL, and
        /// mail sent to localhost on the fixture's SMTP port without SSL. Ambiente 2 is the
        /// homologation environment that the first test expects to see in the summary.
        /// </summary>
        static void Preenche(configuracao.GeralRow r, Servidor s)
        {
            r.Certificado = "EMPRESA TESTE LTDA:11222333000181"; r.Ambiente = 2; r.Versao = "3.10"; r.UFPrestador = "SP"; r.PastaXml = ""; r.ImpressoraPadrao = "";
            r.OrientacaoImpressao = 1; r.GeracaoLoteAutomatica = false; r.IntervaloGeracaoLote = 60; r.QuantidadeMinimaLote = 1;
            r.Webservice = s.Base + "emissor.servnf-e2.0/servnf-e.asmx"; r.PortalGuarda = ""; r.WebserviceNFSe = ""; r.WebserviceNF2122 = ""; r.WebserviceCTe = "";
            r.NomeEmail = "Empresa Teste"; r.Email = "nfe@empresa.example"; r.EmailCopia = ""; r.TextoEmail = ""; r.TextoEmailFone = ""; r.SMTP = "localhost";
            r.EmailPorta = s.Smtp; r.SSL = false; r.Usuario = "u"; r.Senha = "s"; r.TempoEmail = 0;
        }
        /// <summary>
        /// The single emitter row. Its formatted CNPJ is what the dialogs list in cmbEmitente index
        /// 0.
        /// </summary>
        static void Preenche(emitentes.EmpresasRow e)
        {
            e.cnpj = Emitente; e.im = "123456"; e.descricao = "EMPRESA TESTE LTDA"; e.RazaoCertif = "EMPRESA TESTE LTDA"; e.CnpjCpfCertif = Emitente;
            e.EnvioTab = false; e.Estacionamento = false; e.MinutosResposta = 4; e.TipoNF21 = "Tormenix";
        }

        // NF_e_lib's addresses point at the stand-in (as NF_e.exe.config does) and its URL cache starts empty.
        void Sefaz()
        {
            // These URLs replace the ones the settings would give, so NF_e_lib's SEFAZ calls go to
            // the fixture.
            NF_e_lib.Properties.Settings.Default["NF_e_lib_WSUrlSefaz_GetUrlSefaz"] = s.Base + "portalnfe/GetUrlSefaz.asmx";
            NF_e_lib.Properties.Settings.Default["NF_e_lib_br_gov_fazenda_nfe_distribuicaoDFe_NFeDistribuicaoDFe"] = s.Base + "NFeDistribuicaoDFe/NFeDistribuicaoDFe.asmx";
            typeof(IntegracaoSefazWs).GetField("_idadeCache", Todos).SetValue(null, DateTime.MinValue);
        }

        // The main form as Principal() sets it up (settings and emitter rows, clients, folders, log, timers).
        frmPrincipal Principal(bool portal = false, string certificado = null)
        {
            Sefaz();
            // No constructor runs on this object. None of frmPrincipal's startup happens, and its
            // controls do not exist, so every field its handlers read has to be set below. A field
            // not set here stays null.
            var p = (frmPrincipal)FormatterServices.GetUninitializedObject(typeof(frmPrincipal));
            // Unlike the main form, the settings form is built normally. Only the contents of its
            // datasets are replaced.
            var f = new frmConfiguracao();
            var cfg = Campo<configuracao>(f, "_cfg");
            // Rows are cleared first so row 0, which the program reads, is the row built here and
            // not one loaded from a file.
            cfg.Geral.Rows.Clear();
            var r = cfg.Geral.NewGeralRow();
            Preenche(r, s);
            if (portal) r.PortalGuarda = s.Base + "portalnfe/nf-e.asmx";
            if (certificado != null) r.Certificado = certificado;
            cfg.Geral.AddGeralRow(r);
            var emt = Campo<emitentes>(f, "_emt");
            emt.Empresas.Rows.Clear();
            var e = emt.Empresas.NewEmpresasRow();
            Preenche(e);
            emt.Empresas.AddEmpresasRow(e);
            Define(p, "_configuracao", f); Define(p, "_emitentes", emt); Define(p, "_ambiente", NF_e_lib.eAmbiente.Homologacao);
            // Without portal the portal client is null, and handlers that check for it skip the
            // portal.
            Define(p, "_wsNfe", new ServNF_e { Url = r.Webservice }); Define(p, "_wsPortal", portal ? new NF_e.PortalNFe.NF_e { Url = r.PortalGuarda } : null);
            // temp, guarda and portal each get a folder under the test's own temporary folder, not
            // the program's folder, so each test starts with them empty.
            foreach (var d in new[] { "temp", "guarda", "portal" }) Define(p, "_" + d, Pasta(d));
            Define(p, "_xmlPath", Pasta("NF-e"));
            // A detached list and label: the program's log and its summary text are written into
            // these. p never gets a window of its own.
            Define(p, "lvEventos", new ListView()); Define(p, "lblInformacoes", new Label());
            Define(p, "folderBrowserDialog1", new FolderBrowserDialog()); Define(p, "openFileDialog1", new OpenFileDialog());
            // Created but never started (a 600000 ms interval is ten minutes). A test fires a tick
            // by calling its handler directly.
            foreach (var t in new[] { "tmGeraLote", "tmImportaNFSe", "timerEnvioTab", "tmVerificaNfse" }) Define(p, t, new System.Windows.Forms.Timer { Interval = 600000 });
            // Filled in because these fields would otherwise stay null on the uninitialized form.
            foreach (var v in new[] { "_versaoEmissor", "_versaoWebService", "_versaoERP" }) Define(p, v, "1");
            return p;
        }

        // configuracao.xml and emt.xml in the program's folder, as a user leaves them.
        void Arquivos(Action<configuracao.GeralRow> cfg, Action<emitentes.EmpresasRow> emt)
        {
            // The defaults from Preenche are applied first and then the test's changes, so a test
            // only states what differs. The files go to the program's folder, where the real
            // constructors read them.
            var c = new configuracao(); var r = c.Geral.NewGeralRow(); Preenche(r, s); cfg(r); c.Geral.AddGeralRow(r);
            c.WriteXml(Programa + "\\configuracao.xml");
            var m = new emitentes(); var e = m.Empresas.NewEmpresasRow(); Preenche(e); emt(e); m.Empresas.AddEmpresasRow(e);
            m.WriteXml(Programa + "\\emt.xml");
        }

        [Fact]
        public void Inicio_le_as_configuracoes_pergunta_as_versoes_ao_servidor_e_mostra_o_resumo()
        {
            // The real constructor below asks NF_e_lib for SEFAZ addresses, so the URLs must point
            // at the fixture first.
            Sefaz();
            // The fixture answers the version query from this file. 9.9 and "ERP 7" are the values
            // the summary has to show.
            Por("empresa/versoes.xml", "<versoes webservice=\"9.9\" erp=\"ERP 7\"/>");
            Arquivos(r => { }, e => { });
            {
                // The real constructor runs here: it reads the two files, creates the folders,
                // asks the fixture for versions and fills lblInformacoes.
                using (var p = new frmPrincipal())
                {
                    string resumo = Campo<Label>(p, "lblInformacoes").Text;
                    Assert.Contains("URL do Webservice: " + s.Base + "emissor.servnf-e2.0/servnf-e.asmx", resumo);
                    Assert.Contains("Ambiente Utilizado: Homologacao", resumo);
                    Assert.Contains("Pasta para Guarde de NF-e: " + Programa + "\\NF-e", resumo);
                    Assert.Contains("Version Webservice: 9.9", resumo);
                    Assert.Contains("Version ERP - TormeNix: ERP 7", resumo);
                    // The constructor creates NF-e, guarda and temp in the program's folder.
                    // Dispose removes them again if they were new.
                    Assert.True(Directory.Exists(Programa + "\\NF-e") && Directory.Exists(Programa + "\\guarda") && Directory.Exists(Programa + "\\temp"));
                    // GeracaoLoteAutomatica is false in the file, so the batch timer is left off.
                    Assert.False(Campo<System.Windows.Forms.Timer>(p, "tmGeraLote").Enabled);
                }
            }
            // The version exchange leaves a record in the fixture's registry, checked after the
            // form is disposed.
            Assert.Equal("9.9", (string)Registro().Element("versoes").Attribute("versaoWebService"));
        }

        [Fact]
        public void Configuracao_reconhece_o_CPF_do_certificado_envia_o_email_de_teste_e_grava_os_arquivos()
        {
            // An 11-digit document in CnpjCpfCertif makes the settings form pick the CPF option
            // and mask when it loads.
            Arquivos(r => r.EmailCopia = "teste@empresa.example", e => e.CnpjCpfCertif = "123.456.789-09");
            {
                var f = new frmConfiguracao();
                Assert.True(Campo<RadioButton>(f, "rbCPF").Checked);
                Assert.Equal("123.456.789-09", Campo<MaskedTextBox>(f, "txtCPFCNPJcertif").Text);

                // An interval of 2 is rejected. After the message, DialogResult stays None, so the
                // form would remain open and nothing is saved.
                Campo<CheckBox>(f, "chkGeracaoLote").Checked = true;
                Campo<TextBox>(f, "txtIntervalo").Text = "2";
                Responde("OK");
                Clica(f, "btnOk_Click");
                Assert.Contains("Intervalo de tempo inválido", Mensagens.Last());
                Assert.Equal(DialogResult.None, f.DialogResult);

                Campo<TextBox>(f, "txtIntervalo").Text = "30";
                Responde("OK");
                // The test mail goes to the copy address in the settings. The fixture's SMTP side
                // saves it, and Emails() finds it as plain text.
                Clica(f, "btnEnvioTeste_Click");
                Assert.Contains("sucesso", Mensagens.Last());
                Assert.Contains(Emails(), m => m.Contains("To: teste@empresa.example") && m.Contains("Content-Type: text/plain"));

                // With interval 30 the save succeeds and the form's result becomes OK.
                Clica(f, "btnOk_Click");
                Assert.Equal(DialogResult.OK, f.DialogResult);
                // A port that is not a number stops the next save, and the file written above stays.
                Campo<TextBox>(f, "txtPorta").Text = "x";
                // The port text is converted while saving. "x" makes the save throw, so the files
                // keep the values from the earlier save: batching on, interval 30.
                Assert.ThrowsAny<Exception>(() => Clica(f, "btnOk_Click"));
                var c = new configuracao(); c.ReadXml(Programa + "\\configuracao.xml");
                Assert.True(c.Geral[0].GeracaoLoteAutomatica);
                Assert.Equal(30, c.Geral[0].IntervaloGeracaoLote);
                var m = new emitentes(); m.ReadXml(Programa + "\\emt.xml");
                Assert.Equal("123.456.789-09", m.Empresas[0].CnpjCpfCertif);
            }
        }

        [Fact]
        public void GerarLote_autoriza_as_notas_grava_o_nfeProc_de_cada_uma_envia_os_emails_e_registra_os_protocolos()
        {
            // Notes placed in the fixture's nfe folder are what the batch generator fetches as
            // pending.
            Por("empresa/nfe/n301.xml", NotaXml(301));
            Por("empresa/nfe/n302.xml", NotaXml(302));
            // A buyer CNPJ typed with 13 digits: the schema check takes this note out of the batch.
            Por("empresa/nfe/n303.xml", NotaXml(303).Replace("<dest><CNPJ>99888777000166", "<dest><CNPJ>9988877700016"));
            var p = Principal();
            // The menu handler runs synchronously. It fetches, validates, signs, sends, queries,
            // records and mails before it returns.
            Clica(p, "gerarLoteDeNFeToolStripMenuItem_Click");

            var log = Log(p);
            // The log line looks like "CRIADO LOTE:1234"; splitting on ':' gives the batch id at
            // index 1.
            string id = log.Single(l => l.StartsWith("CRIADO LOTE:")).Split(':')[1];
            // The note with the 13-digit buyer CNPJ is logged as N303 under this batch and then
            // marked off at the fixture.
            Assert.Contains(log, l => l.StartsWith("ERRO NA GERAÇÃO DE NF's DO LOTE:" + id) && l.Contains("N303"));
            Assert.Contains("LOTE PROCESSADO:" + id + ": ", log);
            Assert.Contains("CNPJ", (string)Nota(303).Element("desmarcada"));
            foreach (int n in new[] { 301, 302 })
            {
                var prot = Nota(n).Element("protocolo");
                Assert.Equal("true", (string)prot.Attribute("autorizada"));
                Assert.NotNull(Nota(n).Element("enviada"));
                // Each authorised note is saved as an nfeProc (note plus protocol) named
                // NFe_<key>.xml in the program's XML folder. The nProt there must match the
                // protocol number the fixture recorded.
                var proc = Xml(Path.Combine(Campo<string>(p, "_xmlPath"), "NFe_" + Chave(n) + ".xml"));
                Assert.Equal("nfeProc", proc.DocumentElement.LocalName);
                Assert.Equal(Chave(n), Texto(proc, "chNFe"));
                Assert.Equal((string)prot.Attribute("numeroProtocolo"), Texto(proc, "nProt"));
                // Each mail carries the note's XML and its DANFE PDF as attachments.
                Assert.Contains(Emails(), m => m.Contains("filename=NFe_" + Chave(n) + ".xml") && m.Contains("filename=DANFE_" + Chave(n) + ".pdf"));
            }
            // The batch folder in guarda is named after the batch id and keeps the receipt and
            // protocol replies.
            string guarda = Path.Combine(Campo<string>(p, "_guarda"), id);
            Assert.True(File.Exists(Path.Combine(guarda, "Recibo_" + id + ".xml")) && File.Exists(Path.Combine(guarda, "Protocolo_" + id + ".xml")));
        }

        [Fact]
        public void ImportacaoDeLote_refaz_o_lote_guardado_pela_chave_de_cada_protocolo_e_consulta_o_que_nao_tem_retorno()
        {
            var p = Principal();
            string guarda = Campo<string>(p, "_guarda"), xml = Campo<string>(p, "_xmlPath");
            // The log's context menu on a batch kept in guarda, with its protocols in the reverse order of its notes.
            string pasta = Path.Combine(guarda, "404");
            // The batch is signed, sent and queried, so the fixture already holds authorised
            // protocols for 401 and 402.
            LoteAutorizado(pasta, "404", 401, 402);
            var protocolo = Xml(Path.Combine(pasta, "Protocolo_404.xml"));
            var ret = protocolo.DocumentElement;
            // AppendChild of a node already in the document moves it. With two protocols, the
            // first goes last, so the file lists 402's protocol before 401's. Matching by position
            // would then give each note the other's protocol.
            ret.AppendChild(ret.GetElementsByTagName("protNFe")[0]);
            protocolo.Save(Path.Combine(pasta, "Protocolo_404.xml"));
            // p has no window, so the log list is placed in a throwaway form that is shown for the
            // time the context-menu handler runs.
            var janela = new Form();
            janela.Controls.Add(Campo<ListView>(p, "lvEventos"));
            janela.Show();
            // The handler takes the batch id from the selected line, "CRIADO LOTE:404", and works
            // on guarda/404.
            Campo<ListView>(p, "lvEventos").Items.Add(new ListViewItem(new[] { "CRIADO LOTE:404", "", "" })).Selected = true;
            Responde("OK");
            Clica(p, "importaçãoDeLoteToolStripMenuItem1_Click");
            janela.Close();
            // Single also proves no other dialog opened during the import.
            Assert.Equal("Fim da importação de lote!", Mensagens.Single());
            Assert.True(File.Exists(Path.Combine(pasta, "Recibo_404.xml")) && File.Exists(Path.Combine(pasta, "Protocolo_404.xml")));
            foreach (int n in new[] { 401, 402 })
                foreach (var arquivo in new[] { Path.Combine(pasta, "NFe_" + Chave(n) + ".xml"), Path.Combine(xml, "NFe_" + Chave(n) + ".xml") })
                {
                    var proc = Xml(arquivo);
                    Assert.Equal(Chave(n), Texto(proc, "chNFe"));
                    // Each nProt must equal the registry's protocol for that same key, which only
                    // holds if protocols were matched by chNFe.
                    Assert.Equal((string)Nota(n).Element("protocolo").Attribute("numeroProtocolo"), Texto(proc, "nProt"));
                }

            // The menu's import of a copied batch without receipt and protocol queries each note at SEFAZ; a folder
            // without a batch is passed over.
            string copia = Pasta("copia/404");
            // Only the batch file is copied, so the import has no receipt or protocol and has to
            // query each note at the fixture.
            File.Copy(Path.Combine(pasta, "404.xml"), Path.Combine(copia, "404.xml"));
            // The guarda folder is removed so the import must recreate guarda/404 from the copy.
            Directory.Delete(pasta, true);
            // The parent folder holds no 404.xml, so importaLote returns false for it.
            Assert.False((bool)Chama(p, "importaLote", Path.GetDirectoryName(copia)));
            Assert.True((bool)Chama(p, "importaLote", copia));
            Assert.Equal(Texto(Xml(Path.Combine(xml, "NFe_" + Chave(401) + ".xml")), "nProt"), Texto(Xml(Path.Combine(copia, "NFe_" + Chave(401) + ".xml")), "nProt"));
            Assert.True(File.Exists(Path.Combine(guarda, "404", "404.xml")));
            // The success line appears twice: once from the context-menu import and once from the
            // copy.
            Assert.Equal(2, Log(p).Count(l => l == "IMPORTAÇÃO DE LOTE: Lote 404 importado com sucesso!"));
        }

        [Fact]
        public void Inutilizacao_homologa_a_faixa_livre_e_a_importacao_dos_protocolos_registra_so_os_homologados()
        {
            var p = Principal();
            string pasta = Pasta("inutilizacao");
            // Inutilization runs against the main form's web client, emitter list and settings,
            // with the shared certificate.
            var f = new frmInutilizaNumeros(Campo<ServNF_e>(p, "_wsNfe"), Campo<emitentes>(p, "_emitentes"), Cert, NF_e_lib.eAmbiente.Homologacao, Campo<frmConfiguracao>(p, "_configuracao"));
            // The reply files go to this test's folder, which is also the folder later chosen for
            // importing protocols.
            Define(f, "_pasta", pasta);
            Assert.Contains("inutilizados com sucesso", (string)Chama(f, "inutiliza", Emitente, 1, 501, 503, Motivo));
            // Number 503 again overlaps the range 501 to 503 already granted. The reply carries
            // 256 and no new record is made, which the single record at the end of this step
            // shows.
            Assert.Contains("256", (string)Chama(f, "inutiliza", Emitente, 1, 503, 503, Motivo));
            // The reply file name holds the range and the series: 501a503 and serie1.
            var ret = Xml(Path.Combine(pasta, "INUTILIZACAO_NOTAS_501a503_serie1.xml"));
            Assert.Equal("retInutNFe", ret.DocumentElement.LocalName);
            Assert.Equal("102", Texto(ret, "cStat"));
            Assert.Single(Registro().Elements("inutilizacao"));

            Campo<FolderBrowserDialog>(p, "folderBrowserDialog1").SelectedPath = pasta;
            // Answers the folder dialog and then the dialog that follows, in the order they open.
            Responde("OK", "Cancel");
            Clica(p, "importaçãoDeProtocolosDeInutilizaçãoToolStripMenuItem_Click");
            // Importing the folder's protocols adds one more record, for the accepted file only.
            // Both records show 501 to 503.
            var registros = Registro().Elements("inutilizacao").ToList();
            Assert.Equal(2, registros.Count);
            Assert.All(registros, r => Assert.Equal("501|503", r.Attribute("numeroInicial").Value + "|" + r.Attribute("numeroFinal").Value));
        }

        [Fact]
        public void EnvioAoPortal_manda_os_lotes_completos_e_move_cada_pasta_para_portal()
        {
            var p = Principal(portal: true);
            string guarda = Campo<string>(p, "_guarda"), portal = Campo<string>(p, "_portal");
            LoteAutorizado(Path.Combine(guarda, "606"), "606", 601, 602);
            // A folder with a batch file but no receipt or protocol is incomplete. It is moved to
            // portal under an INCOMPLETO_ prefix instead of being sent.
            File.WriteAllText(Path.Combine(Pasta("guarda/607"), "607.xml"), "<x/>");
            // Sending runs in the background, so the test polls until guarda is empty: at most 100
            // checks 200 ms apart, 20 seconds in all.
            Chama(p, "iniciaEnvio");
            for (int i = 0; i < 100 && Directory.GetDirectories(guarda).Length > 0; i++) Thread.Sleep(200);
            // Stopped before asserting, so no sending continues into Dispose.
            Chama(p, "paraEnvio");
            Assert.True(Directory.Exists(Path.Combine(portal, "606")) && Directory.Exists(Path.Combine(portal, "INCOMPLETO_607")));
            // The fixture's portal keeps the batches, the nfeProc of each note and the mail list
            // it received.
            Assert.Contains(Directory.GetFiles(Path.Combine(s.Pasta, "portal/lotes")), f => File.ReadAllText(f).Contains(Chave(601)));
            Assert.True(File.Exists(Path.Combine(s.Pasta, "portal/notas/NFe_" + Chave(602) + ".xml")));
            Assert.Contains("compras@cliente.example", File.ReadAllText(Path.Combine(s.Pasta, "portal/emails.xml")));
        }

        [Fact]
        public void TimerEnvioTab_pede_ao_servidor_o_envio_da_tabela()
        {
            // A single tick asks the fixture once, so its counter reads 1.
            Clica(Principal(), "timerEnvioTab_Tick");
            Assert.Equal("1", (string)Registro().Element("tabNFe").Attribute("vezes"));
        }

        [Fact]
        public void ImprimirNF_abre_a_impressao_so_para_nota_autorizada_e_nao_cancelada()
        {
            var p = Principal();
            Por("empresa/nfe/n801.xml", NotaXml(801));
            Por("empresa/nfe/n802.xml", NotaXml(802));
            LoteAutorizado(Pasta("guarda/808"), "808", 801, 802);
            // Importing the batch records the protocols of 801 and 802, so both count as
            // authorised.
            Chama(p, "importaLote", Path.Combine(Campo<string>(p, "_guarda"), "808"));
            var ws = Campo<ServNF_e>(p, "_wsNfe");
            // Records 802 as cancelled at the fixture with status 135, without a cancellation
            // event being sent.
            ws.setCancelamento(Chave(802), 135, "Cancelamento", "135240000000099", DateTime.Now, true, "<retEnvEvento/>");
            var f = new frmImpressaoNota(ws, Campo<emitentes>(p, "_emitentes"), "3.10");
            f.Show();
            Campo<ComboBox>(f, "cmbEmitente").SelectedIndex = 0;
            Campo<TextBox>(f, "txtSerie").Text = "1";
            Campo<TextBox>(f, "txtNumero").Text = "802";
            Responde("OK");
            // 802 is refused with a message, and the print dialog does not open.
            Clica(f, "btnEnviar_Click");
            Assert.Contains("está cancelada", Mensagens.Single());
            Campo<TextBox>(f, "txtNumero").Text = "801";
            string dialogo = null;
            // 801 opens the print dialog. The step records its type and cancels it, so nothing is
            // printed.
            Responde(new Action<Form>(d => { dialogo = d.GetType().Name; Botoes(d).First(b => b.DialogResult == DialogResult.Cancel).PerformClick(); }));
            Clica(f, "btnEnviar_Click");
            Assert.Equal("DialogForm", dialogo);
            // Still one message: 801 produced none of its own.
            Assert.Single(Mensagens);
            f.Close();
        }

        [Fact]
        public void Cancelamento_registra_o_evento_grava_o_procEvento_envia_o_email_e_avisa_servidor_e_portal()
        {
            var p = Principal(portal: true);
            Por("empresa/nfe/n901.xml", NotaXml(901));
            // 902's recipient address is malformed: the cancellation is still recorded.
            Por("empresa/nfe/n902.xml", NotaXml(902).Replace("cliente@teste.com", "cliente.teste.com"));
            LoteAutorizado(Pasta("guarda/909"), "909", 901, 902);
            Chama(p, "importaLote", Path.Combine(Campo<string>(p, "_guarda"), "909"));
            // The cancellation form gets the settings, the server and portal clients, the emitters
            // and the certificate.
            var f = new frmCancelamentoNota(Campo<frmConfiguracao>(p, "_configuracao").config, Campo<ServNF_e>(p, "_wsNfe"), Campo<NF_e.PortalNFe.NF_e>(p, "_wsPortal"), Campo<emitentes>(p, "_emitentes"), Cert);
            string guarda = Pasta("cancelamento");
            // The event XML and temporary files both go to this test's folder.
            Define(f, "_guarda", guarda); Define(f, "_temp", guarda);
            f.Show();
            Campo<ComboBox>(f, "cmbEmitente").SelectedIndex = 0;
            Campo<TextBox>(f, "txtSerie").Text = "1";
            Campo<TextBox>(f, "txtMotivo").Text = "Nota emitida com valor errado";
            // The order matters: 999 is unknown, 901 is cancelled, 901 is tried again after it is
            // cancelled, then 902.
            foreach (var n in new[] { "999", "901", "901", "902" })
            {
                Campo<TextBox>(f, "txtNumero").Text = n;
                // Confirmations happen only for notes that can be cancelled. Unknown or already
                // cancelled numbers get a single OK, the others "Yes" to the question and then OK.
                // Traced: 999 gives Mensagens[0] "not found", 901 gives [1] the question and [2]
                // success, and the repeat of 901 finds "nota 901," with success in [2] and gets
                // [3] "already cancelled".
                if (n == "999" || Mensagens.Any(m => m.Contains("nota " + n + ",") && m.Contains("cancelada com sucesso"))) Responde("OK"); else Responde("Yes", "OK");
                Clica(f, "btnEnviar_Click");
            }
            f.Close();
            Assert.Contains("não foi encontrada", Mensagens[0]);
            Assert.Contains("já está cancelada", Mensagens[3]);
            foreach (int n in new[] { 901, 902 })
            {
                // Each cancellation is recorded at the fixture with status 135, even 902 whose
                // mail address is malformed.
                var canc = Registro().Descendants("cancelamento").Single(c => (string)c.Attribute("chave") == Chave(n));
                Assert.Equal("135|true", canc.Attribute("status").Value + "|" + canc.Attribute("cancelada").Value);
                // The event is saved as a procEventoNFe named NFE_<key>_CANCEL.xml, in the NF-e
                // namespace.
                var proc = Xml(Path.Combine(guarda, "NFE_" + Chave(n) + "_CANCEL.xml"));
                Assert.Equal("procEventoNFe", proc.DocumentElement.LocalName);
                Assert.Equal("http://www.portalfiscal.inf.br/nfe", proc.DocumentElement.NamespaceURI);
                Assert.Equal("135", Texto(proc, "cStat"));
                // The portal also received the cancellation, and the event file went out as a mail
                // attachment.
                Assert.True(File.Exists(Path.Combine(s.Pasta, "portal/cancelamentos/" + Chave(n) + ".xml")));
                Assert.Contains(Emails(), m => m.Contains("filename=NFE_" + Chave(n) + "_CANCEL.xml"));
            }
        }

        [Fact]
        public void CartaDeCorrecao_registra_os_protocolos_das_aceitas_e_desmarca_as_recusadas()
        {
            var p = Principal();
            // Sent to the fixture but not imported into the program, so 1101 and 1102 are
            // authorised there and 1103 is never sent.
            LoteAutorizado(Pasta("autorizadas"), "1111", 1101, 1102);
            Por("empresa/cce/c31.xml", Carta(Chave(1101), 31));
            Por("empresa/cce/c32.xml", Carta(Chave(1102), 32));
            Por("empresa/cce/c33.xml", Carta(Chave(1103), 33));
            // Carta 34 is for an authorised note but its correction text is too short, so the
            // fixture refuses it on xCorrecao.
            Por("empresa/cce/c34.xml", Carta(Chave(1102), 34, "curta"));
            // Builds, sends and records the correction-letter batch synchronously from the four
            // letters above.
            Clica(p, "gerarLoteDeCartaDeCorreçãoToolStripMenuItem_Click");

            var cartas = Registro().Elements("carta").ToDictionary(c => (string)c.Attribute("chave"));
            foreach (int id in new[] { 31, 32 })
            {
                var prot = cartas["11222333000181|" + id].Element("protocolo");
                Assert.Equal("135", (string)prot.Attribute("statusProtocolo"));
                // The event XML is named CCe_<idcarta>_<sequence>_..., so the pattern with
                // sequence 1 must match exactly one file per letter.
                var cce = Xml(Directory.GetFiles(Campo<string>(p, "_xmlPath"), "CCe_" + id + "_1_*.xml").Single());
                Assert.Equal((string)prot.Attribute("numeroProtocolo"), Texto(cce, "nProt"));
            }
            // 1103 was never authorised, so its letter is refused with code 217 and marked off at
            // the fixture.
            Assert.StartsWith("ERRO CCe - 217", (string)cartas["11222333000181|33"].Element("desmarcada"));
            Assert.Contains("xCorrecao", (string)cartas["11222333000181|34"].Element("desmarcada"));
            Assert.Contains(Log(p), l => l.StartsWith("CARTA DE CORREÇÃO RECUSADA:") && l.Contains(Chave(1103)));
        }

        [Fact]
        public void NotasDestinadas_lista_as_notas_recebidas_manifesta_e_baixa_as_escolhidas()
        {
            // Keys of notes issued by the supplier CNPJ to this company. The layout is the same as
            // Chave, with numbers 1201 to 1203.
            string[] chaves = new[] { 1201, 1202, 1203 }.Select(n => { string c = "3524059988877700016655001" + n.ToString("D9") + "112345678"; return c + c.calcDV(); }).ToArray();
            // Each note is placed as an nfeProc in the fixture's nfe folder, issued 0, 1 and 2
            // days ago in key order.
            foreach (var ch in chaves)
                Por("nfe/" + ch + ".xml", "<nfeProc versao=\"3.10\" xmlns=\"" + Ns + "\"><NFe><infNFe versao=\"3.10\" Id=\"NFe" + ch + "\"><ide><nNF>1</nNF><dhEmi>" + DateTime.Now.AddDays(-Array.IndexOf(chaves, ch)).ToString("yyyy-MM-ddTHH:mm:sszzz") +
                    "</dhEmi><tpNF>1</tpNF></ide><emit><CNPJ>99888777000166</CNPJ><xNome>FORNECEDOR LTDA</xNome><IE>12345678</IE></emit><dest><CNPJ>11222333000181</CNPJ></dest><total><ICMSTot><vNF>10.50</vNF></ICMSTot></total>" +
                    "</infNFe></NFe><protNFe versao=\"3.10\"><infProt><chNFe>" + ch + "</chNFe><dhRecbto>2024-05-10T10:00:00-03:00</dhRecbto><nProt>135240000001201</nProt><digVal>abc=</digVal><cStat>100</cStat></infProt></protNFe></nfeProc>");
            var p = Principal(portal: true);
            // Downloaded notes go to a folder under the program's guarda. It is removed in
            // finally, since Dispose only removes guarda when it was new.
            string baixadas = Programa + "\\guarda\\NFs-e_Destinadas";
            var f = new frmNotasDestinadas(Emitente, Campo<frmConfiguracao>(p, "_configuracao"), Campo<NF_e.PortalNFe.NF_e>(p, "_wsPortal"));
            try
            {
                f.Show();
                var grade = Campo<DataGridView>(f, "gvNotas");
                // Column 1 holds the key. The keys are compared as sorted sets, so the grid's
                // order does not matter here.
                Assert.Equal(chaves.OrderBy(c => c), grade.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[1].Value.ToString()).OrderBy(c => c));
                // Column 0 is the selection box. Every row except the third key's is ticked.
                foreach (DataGridViewRow r in grade.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)) r.Cells[0].Value = r.Cells[1].Value.ToString() != chaves[2];
                Responde("OK");
                // Called with the "ciência" button as sender: it sends event 210210 for the ticked
                // notes, then downloads them.
                Chama(f, "ManifestoNFe", Campo<Button>(f, "btnCiencia"));
                Assert.Equal("Manifesto e Dwoanload das NFs-e finalizado!", Mensagens.Single());
                foreach (var ch in chaves.Take(2))
                {
                    Assert.True(File.Exists(Path.Combine(s.Pasta, "eventos/nfe/" + ch + "_210210_1.xml")));
                    Assert.Equal(ch, Texto(Xml(baixadas + "\\NFe_" + ch + ".xml"), "chNFe"));
                    Assert.True(File.Exists(Path.Combine(s.Pasta, "portal/recebidas/NFe_" + ch + ".xml")));
                }
                // The unticked note was neither manifested nor downloaded.
                Assert.False(File.Exists(baixadas + "\\NFe_" + chaves[2] + ".xml"));
                // Under a filter the note is row 0; its message stays on it after the rebind.
                Campo<TextBox>(f, "txtChave").Text = chaves[2];
                // After filtering by key the grid holds only the third note, so it is row 0.
                Chama(f, "Filtrar");
                grade.Rows[0].Cells[0].Value = true;
                Responde("OK");
                Chama(f, "ManifestoNFe", Campo<Button>(f, "btnCiencia"));
                // Column 9 is the result message. All three keys have one, in the grid's order, so
                // the first two kept theirs after the grid was rebound.
                Assert.Equal(chaves, grade.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow && r.Cells[9].Value != null).Select(r => r.Cells[1].Value.ToString()));
            }
            finally { f.Close(); if (Directory.Exists(baixadas)) Directory.Delete(baixadas, true); }
        }

        [Fact]
        public void Ferramentas_ocultas_exportam_as_notas_abrem_a_contingencia_e_verificam_o_schema()
        {
            var p = Principal();
            string xml = Campo<string>(p, "_xmlPath"), destino = Pasta("exportadas");
            // A signed copy of note 2601 saved in the XML folder is what the export finds from 1
            // May 2024 on.
            var assinada = new NFeSerializer(NFe(2601), Cert, false, false, "3.10").Document;
            Utils.SaveXmlDocument(assinada, Path.Combine(xml, "NFe_" + Chave(2601) + ".xml"));
            string exportada = null;
            // The export dialog is modal, so it is filled in from inside its own answering step. A
            // nested Responde answers its result message.
            Responde(new Action<Form>(f =>
            {
                Campo<TextBox>(f, "txtDestino").Text = destino;
                Campo<DateTimePicker>(f, "dtInicial").Value = new DateTime(2024, 5, 1);
                Responde("OK");
                Clica(f, "btnEnviar_Click");
                exportada = f.GetType().Name;
                f.Close();
            }));
            Clica(p, "exportarNFeToolStripMenuItem_Click");
            Assert.Equal("frmExportaNota", exportada);
            Assert.Equal("1 NF-e exportada(s) para " + destino + ".", Mensagens.Single());
            Assert.True(File.Exists(Path.Combine(destino, "NFe_" + Chave(2601) + ".xml")));

            string contingencia = null;
            // The contingency window only has to open; it is closed at once.
            Responde(new Action<Form>(f => { contingencia = f.GetType().Name; f.Close(); }));
            Clica(p, "contigênciaToolStripMenuItem_Click");
            Assert.Equal("frmContingencia", contingencia);

            string errada = Path.Combine(_dir, "errada.xml");
            // transp is removed from infNFe after signing, so the schema check of this copy fails.
            assinada.DocumentElement["infNFe"].RemoveChild(assinada.DocumentElement["infNFe"]["transp"]);
            Utils.SaveXmlDocument(assinada, errada);
            var abrir = Campo<OpenFileDialog>(p, "openFileDialog1");
            abrir.FileName = Path.Combine(xml, "NFe_" + Chave(2601) + ".xml");
            // Dialogs are answered in the order they open. The action changes FileName before the
            // next file dialog, so the second check reads the copy without transp.
            Responde("Open", new Action<Form>(m => { abrir.FileName = errada; Botoes(m).First().PerformClick(); }), "Open", "OK", "Cancel");
            Clica(p, "validaNFeSchemaToolStripMenuItem_Click");
            Assert.StartsWith("A NF-e verificada está de acordo", Mensagens[1]);
            Assert.Contains("não está de acordo", Mensagens[2]);
            // The schema error that names the missing element is written to the summary label.
            Assert.Contains("transp", Campo<Label>(p, "lblInformacoes").Text);
        }

        [Fact]
        public void Lote_processado_registra_a_autorizada_desmarca_a_recusada_e_lote_nao_localizado_so_guarda_o_retorno()
        {
            var p = Principal();
            string guarda = Campo<string>(p, "_guarda");
            // Note 1301 is authorised first, so in the next batch the fixture already holds it.
            LoteAutorizado(Pasta("antes"), "1301", 1301);
            // A batch with a new note and a note SEFAZ already holds (204): only the first is authorised.
            var lote = new Lote { Versao = "3.10", Certificate = Cert, Id = "1302" };
            lote.Notas_Fiscais.Add(NFe(1302));
            lote.Notas_Fiscais.Add(NFe(1301));
            // The program's reply handler saves the protocol in guarda/<batch id>, so the folder
            // must exist before the query.
            Directory.CreateDirectory(Path.Combine(guarda, "1302"));
            // The program's own handler receives the query reply, as it would for a batch it had
            // sent itself.
            lote.MsgRetorno += (o, e) => Chama(p, "lote_MsgRetorno", o, e);
            lote.Enviar(NF_e_lib.eAmbiente.Homologacao, "SP");
            lote.ConsultarLote(NF_e_lib.eAmbiente.Homologacao, "SP");
            // Records the outcome for each note: the protocol for 1302, and for 1301 a mark
            // starting with its status 204.
            Chama(p, "marcaEnviadas", lote);
            Assert.Equal("true", (string)Nota(1302).Element("protocolo").Attribute("autorizada"));
            Assert.StartsWith("204 - ", (string)Nota(1301).Element("desmarcada"));
            Assert.Null(Nota(1301).Element("protocolo"));
            Assert.Contains(Log(p), l => l.StartsWith("NOTA FISCAL RECUSADA: [N1301 S1]"));
            Assert.True(File.Exists(Path.Combine(Campo<string>(p, "_xmlPath"), "NFe_" + Chave(1302) + ".xml")));
            // Only authorised notes get an nfeProc file.
            Assert.False(File.Exists(Path.Combine(Campo<string>(p, "_xmlPath"), "NFe_" + Chave(1301) + ".xml")));

            // A receipt SEFAZ does not know (106): the reply is kept as the protocol, nothing is recorded and the notes are unmarked.
            var perdido = new Lote { Versao = "3.10", Certificate = Cert, Id = "1303" };
            // The receipt is given directly with a number the fixture never issued, so the query
            // comes back 106, not located.
            perdido.Notas_Fiscais.Add(NFe(1303));
            Directory.CreateDirectory(Path.Combine(guarda, "1303"));
            perdido.ProcessaRecibo("<retEnviNFe xmlns=\"" + Ns + "\"><tpAmb>2</tpAmb><cStat>103</cStat><xMotivo>Lote recebido</xMotivo><infRec><nRec>359999999999999</nRec></infRec></retEnviNFe>", "SP");
            // Attached after the receipt and before the query, so only the query reply reaches the
            // program.
            perdido.MsgRetorno += (o, e) => Chama(p, "lote_MsgRetorno", o, e);
            perdido.ConsultarLote(NF_e_lib.eAmbiente.Homologacao, "SP");
            Assert.Equal(eStatusLote.NaoLocalizado, perdido.StatusLote);
            Assert.Equal("106", Texto(Xml(Path.Combine(guarda, "1303", "Protocolo_1303.xml")), "cStat"));
            // With the batch not located nothing is registered, and each note is marked off with
            // the reason.
            Chama(p, "marcaEnviadas", perdido);
            Assert.Null(Nota(1303).Element("protocolo"));
            Assert.Contains("Lote não localizado", (string)Nota(1303).Element("desmarcada"));
            Assert.Contains(Log(p), l => l.StartsWith("ERRO NO ENVIO DE NF's DO LOTE:1303"));
        }

        // An expired certificate (valid in 2020) with its key, in a certificate store of its own for this test: Mono keeps the
        // user's store paths in static fields, pointed here at a temporary folder and set back afterwards.
        const string Vencido = "MIIFwQIBAzCCBYcGCSqGSIb3DQEHAaCCBXgEggV0MIIFcDCCAm8GCSqGSIb3DQEHBqCCAmAwggJcAgEAMIICVQYJKoZIhvcNAQcBMBwGCiqGSIb3DQEMAQYwDgQIb2EdUlwYleICAggAgIICKHekrGiV8jm3at58KhcCvpQ0PZWMaYfrXB3qpWfQdE6U7zb2rxiznxg1q4VG6RAL6lnd/dvm41Qq0l9Co3qGIXsSDN15FltYykNhlpurL07UNUa0cDOoH3SaoY7xsSWSPWDqc6vMo8ecyvamvod2LTBDEjgVMgkkPxnL19Rt+4zH9tJ4T4+VrCeauXsLSu0auIZPvbKnccw206OyUp2z2zcOU5Jnl3cP+ROcgFAcAU1oGVj+EYxAgsNa2FaOS4OZJKuSAPHRQcPsZ9LPWsuj9fe8R3BYSPBDfr8qmoYNzS/WmZw6hZGPr4H718XuS6bh56/Edf3Pet8KJSk+Oq4+ovo9zi6y3D8L47ybz4ZToKfZ1QSoFEGtB7n5V90GbRXuVA2riKi1T0CEs/HzuP5E8z9s6m22jlbLGN2Bb3mv+GQCmxkRsPlaIEegsCaPEBhoIHMbCA0lSeXg+dAr0pOt8OhJW60dboSQMrqEVdX5elgpwgjhc98V4TqhimbMH0oa7/ce4veXsPoGcK1IN1IzbPPdPVZKjXnDy+Vg9RWthaydXh2pJAgSTsXbwlLWrDwCnf28ng3BeALvHk4AZrGfR4otczLNSZ+ZS0FIeSbPZQRDLZ2ubln373FBgUGfjvgSm4mtxbQaMGVLXa4SZSjP2KWOHy1ytEQ0uNaKYnl6pzQIavQOBfKLr/UUTgyY+BRqYQY1CFURPgI43nEivL3WHQKcNmWHO7LXTzCCAvkGCSqGSIb3DQEHAaCCAuoEggLmMIIC4jCCAt4GCyqGSIb3DQEMCgECoIICpjCCAqIwHAYKKoZIhvcNAQwBAzAOBAhMY83xG3JdqQICCAAEggKAb8X3QsjJ9nSQTRXuCs0u9oLBLW4+jx7ocvN0m1RrlqVasj+Mj0/nBEXbKqZIKnNlC2rGjBrx0WdQsm26Jbd9XirZYG/Sfj9r45T/eeNjc0s4keE5TYw9fIB4Is7Jjmiksl8dJgnGky9U7XFecL13Its1BcMS2PUCS01wmv3igqhCtHkn3nBcFHkM+4nuRDCs2YgDBbWVZx39uxpXgP0JLGNC/p/L5v+A/DyD43MR3nswuLA7NDA3kMKG3X1carm9KOhh0ru7dzcyCxlUGaoVw/TKJoaHRLF+6o7/NqXs0UG4DE1/EwE4Mg9h1MS2UdtMoVEZHNhSgUfyUYNMK2k+nBkN6ZHGc4eFIwlkUlvapTO/Fw/V1EQ8/ql8DBmUQpISgvjd6PJnIQD7BXCrj+JnmChZDfzG3rRjMGi+j8Fk4m8VAm1BvX5w7WGukizIlPWk5MKbCH7x4q0N+TY3ZL/HPj4e3NSx+7H5SdAdPbdYGalsYXEiVG9DPVHqpYJG5IYvH3tg/4AYQ76Fe/GXBd+c/234OLx2VPUEhdqOzNkuGVRzWVE3qSexjWgYPf5QFtpVyHdgDdGDZwtGeCVfunIJQNq2eqC81sTy/cZ/Ahb0Lp9g+alp6jubuD4wj21ipQHm/ireWoH+r08bBvL03EJEp7BoStDsvLY4QC6kpn5HWHwghQ4YnD9RxSMFQWlYD8sje8FR/6j8hzcPAqwKUtkL7zYf2x/zzXIkyGa3rmIJHG3VgBPcWv6tf4o0Ri/9JHakrybOu8lhVc8QPUWSZEkIYH0jnRmtydgsAcY9AI3wYdDL1GeBvhjgJvSf/eP+9wOm8pNt64nO0lq0rNLScttCXzElMCMGCSqGSIb3DQEJFTEWBBRtaJqRdrkYGN0qGfESre4OepJr0zAxMCEwCQYFKw4DAhoFAAQUzIOaAdpveDWTvmYGDeGd0gR3U7QECOtuNDNz883AAgIIAA==";

        [Fact]
        public void Certificado_vencido_para_a_geracao_do_lote_antes_do_envio()
        {
            Assert.NotNull(Cert);
            // A pending note that must still be pending at the end, which shows that nothing was
            // sent.
            Por("empresa/nfe/n1401.xml", NotaXml(1401));
            frmPrincipal p;
            // The Mono store manager, resolved by its full assembly name. Its static fields decide
            // where the current user's certificate store is kept.
            var loja = Type.GetType("Mono.Security.X509.X509StoreManager, Mono.Security, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756");
            // The key-pair storage class exists both in the core library and in Mono.Security, so
            // the paths of both are redirected.
            var chaves = new[] { typeof(object).Assembly.GetType("Mono.Security.Cryptography.KeyPairPersistence"), loja.Assembly.GetType("Mono.Security.Cryptography.KeyPairPersistence") };
            new NFeLib().FindCertBySubjectName("x");
            // Layout of campos: [0] store path and [1] cached store of the manager; [2] and [3]
            // path and exists flag of the core library's key storage; [4] and [5] the same for
            // Mono.Security's.
            var campos = new[] { loja.GetField("_userPath", Todos), loja.GetField("_userStore", Todos) }.Concat(chaves.SelectMany(k => new[] { k.GetField("_userPath", Todos), k.GetField("_userPathExists", Todos) })).ToArray();
            // The current values, restored in finally even if a step throws.
            var antes = campos.Select(c => c.GetValue(null)).ToArray();
            try
            {
                // The store now lives in this test's certs folder. Clearing the cached store makes
                // the next open read from there.
                campos[0].SetValue(null, Pasta("certs")); campos[1].SetValue(null, null);
                foreach (int i in new[] { 2, 4 }) { campos[i].SetValue(null, Pasta("keypairs")); campos[i + 1].SetValue(null, true); }
                // Exportable, so its private key can be copied into the key container below.
                var vencido = new X509Certificate2(Convert.FromBase64String(Vencido), "1", X509KeyStorageFlags.Exportable);
                var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                store.Open(OpenFlags.ReadWrite); store.Add(vencido); store.Close();
                // The container is named after the file the store wrote in certs/My, without its
                // extension and first four characters, so the key sits where the store looks for
                // this certificate's key.
                using (var rsa = new RSACryptoServiceProvider(new CspParameters { KeyContainerName = Path.GetFileNameWithoutExtension(Directory.GetFiles(Path.Combine(_dir, "certs/My"))[0]).Substring(4) }))
                { rsa.ImportParameters(((RSA)vencido.PrivateKey).ExportParameters(true)); rsa.PersistKeyInCsp = true; }
                // The cached store is dropped again, so the lookup made during batch generation
                // opens it fresh and finds the certificate with its key.
                campos[1].SetValue(null, null);

                p = Principal(certificado: "EMPRESA VENCIDA LTDA:99888777000166");
                Responde("OK");
                Clica(p, "gerarLoteDeNFeToolStripMenuItem_Click");
            }
            finally { for (int i = 0; i < campos.Length; i++) campos[i].SetValue(null, antes[i]); }
            // The note is still pending at the fixture, so the gate stopped the batch before it
            // was sent.
            Assert.Contains(new ServNF_e { Url = s.Base + "emissor.servnf-e2.0/servnf-e.asmx" }.getNotasPendentes(), c => c.Numero == 1401);
            // The fixture's folder lasts for the whole class, so the pending note is removed to
            // keep it from being fetched by later tests.
            File.Delete(Path.Combine(s.Pasta, "empresa/nfe/n1401.xml"));
            Assert.Contains("expirou em", Mensagens.Single());
            // The batch was created, and no "Enviando" line follows. The expiry message came
            // between creation and sending.
            Assert.Contains(Log(p), l => l.StartsWith("CRIADO LOTE:"));
            Assert.DoesNotContain(Log(p), l => l.StartsWith("Enviando"));
            Assert.False(Registro().Elements("nota").Any(n => (string)n.Attribute("chave") == "11222333000181|1|1401"));

        }
    }
}

// The jobs of NF_e.exe's other menus, each run through its menu handler against the
// stand-in servers (stubs/Servidores): model 21/22 and boleto e-mails, NF 21/22 import, the dismantler and recycler
// exports, the labels; then the rules they rest on (label codes, settings kept).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using NF_e;
using NF_e.Classes;
using NF_e.ServidorNF2122;
using NF_e.ServidorNFe;
using NPOI.HSSF.UserModel;
using Xunit;
using static NFe.Tests.ProgramaTests;

namespace NFe.Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so the constructor and Dispose run around every
    /// test, while the one Servidor fixture, with its data folder, SMTP port and base URL, is
    /// shared by all of them.
    /// </summary>
    public class OutrosJobsTests : IClassFixture<Servidor>, IDisposable
    {
        readonly Servidor s;
        /// <summary>
        /// A GUID in the name gives each test its own folder, so files from one test cannot be
        /// found by another test's searches, such as the search for the complementary export.
        /// </summary>
        readonly string temp = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "outros-tmp-" + Guid.NewGuid().ToString("N"))).FullName;
        public OutrosJobsTests(Servidor s)
        {
            this.s = s;
            // Deletes the whole "empresa" tree and every captured e-mail, so each test starts with
            // only the company and user records written below plus whatever it seeds itself; the
            // "emails" folder must already exist, or GetFiles throws.
            if (Directory.Exists(Path.Combine(s.Pasta, "empresa"))) Directory.Delete(Path.Combine(s.Pasta, "empresa"), true);
            foreach (var f in Directory.GetFiles(Path.Combine(s.Pasta, "emails"))) File.Delete(f);
            Por("empresa/empresa.xml", "<empresas><Empresa CNPJ=\"11.222.333/0001-81\" RazaoSocial=\"EMPRESA TESTE LTDA\" UF=\"SP\" Cidade=\"Campinas\" LogradouroTipo=\"Rua\" Logradouro=\"das Flores\" Numero=\"100\"/></empresas>");
            Por("empresa/usuarios.xml", "<usuarios><usuario id=\"7\" login=\"joao\" senha=\"segredo\"/></usuarios>");
        }
        // The program writes "{temp}\\name" paths: without MONO_IOMAP they land beside the folder.
        public void Dispose() { foreach (var f in Directory.GetFiles(Path.GetDirectoryName(temp), Path.GetFileName(temp) + "*")) File.Delete(f); Directory.Delete(temp, true); }

        /// <summary>
        /// Seeds a record file under the server's data folder, creating its subfolders first, so a
        /// path such as "empresa/veiculos/v101.xml" works on first use.
        /// </summary>
        void Por(string arquivo, string xml) { var f = Path.Combine(s.Pasta, arquivo); Directory.CreateDirectory(Path.GetDirectoryName(f)); File.WriteAllText(f, xml); }
        /// <summary>
        /// Loads a record that a job wrote back, such as registro-nfe.xml or registro-nf2122.xml,
        /// for the assertions.
        /// </summary>
        XElement Registro(string nome) => XElement.Load(Path.Combine(s.Pasta, "empresa", nome));
        /// <summary>
        /// Sorted by file name, so tests can index mails[0] and mails[4] in a fixed order.
        /// </summary>
        string[] Emails() => Directory.GetFiles(Path.Combine(s.Pasta, "emails")).OrderBy(f => f).Select(File.ReadAllText).ToArray();
        // An e-mail with its base64 parts (body, attachments) decoded.
        static string Corpo(string eml) => eml + string.Concat(Regex.Matches(eml, @"base64\r\n(?:.+\r\n)*\r\n([A-Za-z0-9+/=\r\n]+)").Cast<Match>()
            .Select(m => Encoding.UTF8.GetString(Convert.FromBase64String(Regex.Replace(m.Groups[1].Value, @"\s", "")))));
        /// <summary>
        /// Currency and decimal text such as "11,50" and "R$ 350,00" depends on the thread culture;
        /// the finally block restores the previous culture even when f throws, so later tests are
        /// not left in pt-BR.
        /// </summary>
        static T PtBr<T>(Func<T> f)
        {
            var c = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
            try { return f(); } finally { Thread.CurrentThread.CurrentCulture = c; }
        }
        /// <summary>
        /// Declared in this class, this Log hides the statically imported ProgramaTests.Log and
        /// returns only the message column, which is why the asserts here match bare texts such as
        /// "Término da Importação".
        /// </summary>
        static string[] Log(frmPrincipal p) => Campo<ListView>(p, "lvEventos").Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text).ToArray();

        // The main window as its handlers see it (controls, settings, clients), without reading the program's folder.
        frmPrincipal Principal(Action<configuracao.GeralRow> config = null)
        {
            // GetUninitializedObject skips the constructor, so no designer code runs and every
            // field starts null; the loop then gives each field whose type is a WinForms class
            // with a parameterless constructor a new instance, so handlers that touch the timer,
            // the log list or the menu items do not meet null.
            var p = (frmPrincipal)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(frmPrincipal));
            foreach (var f in typeof(frmPrincipal).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public))
                if (f.FieldType.Namespace == "System.Windows.Forms" && f.FieldType.GetConstructor(Type.EmptyTypes) != null) f.SetValue(p, Activator.CreateInstance(f.FieldType));
            Define(p, "_emitentes", Emitentes());
            // The notes in the NF 21/22 e-mail test whose origem matches this value are mailed,
            // and the one marked "Importada" is not.
            Campo<emitentes>(p, "_emitentes").Empresas[0]["TipoNF21"] = "Tormenix";
            // Both web service clients point at the server fixture, so every call the handlers
            // make stays local.
            Define(p, "_wsNfe", new ServNF_e { Url = s.Base + "emissor.servnf-e2.0/servnf-e.asmx" });
            Define(p, "_wsNfe2122", new ServNF2122 { Url = s.Base + "servnf2122.asmx" });
            // Exports and e-mail HTML are written into the per-test folder, which Dispose removes.
            foreach (var n in new[] { "_temp", "_tempHtmlBoleto" }) Define(p, n, temp);
            Define(p, "_tempHtml21", Directory.CreateDirectory(Path.Combine(temp, "html21")).FullName);
            // The settings send mail to the local SMTP port without SSL, and TempoEmail 0 adds no
            // wait between messages; GeracaoLoteAutomatica is on because several tests check that
            // tmGeraLote is enabled again after a job. The callback runs last, so a test can
            // override any of these values.
            Define(p, "_configuracao", Configuracao(r =>
            {
                r.Webservice = s.Base + "emissor.servnf-e2.0/servnf-e.asmx"; r.WebserviceNF2122 = s.Base + "servnf2122.asmx";
                r.Email = "nfe@empresa.example"; r.NomeEmail = "Empresa Teste"; r.EmailCopia = "copia@empresa.example"; r.TextoEmailFone = "(19) 3333-4444";
                r.SMTP = "localhost"; r.EmailPorta = s.Smtp; r.SSL = false; r.Usuario = "u"; r.Senha = "s"; r.TempoEmail = 0; r.GeracaoLoteAutomatica = true;
                config?.Invoke(r);
            }));
            return p;
        }
        /// <summary>
        /// The settings hold paths to template files, not texts, so each template is written to a
        /// uniquely named .html file and its path is returned.
        /// </summary>
        string Modelo(string texto) { var f = Path.Combine(temp, Guid.NewGuid().ToString("N") + ".html"); File.WriteAllText(f, texto); return f; }
        /// <summary>
        /// Answers the login dialog with the user seeded in usuarios.xml; like the other Quando
        /// helpers, it must be registered before the call that opens the modal dialog.
        /// </summary>
        static void Login() => QuandoAbrir<frmLogin>(f => { Campo<TextBox>(f, "txtUsuario").Text = "joao"; Campo<TextBox>(f, "txtSenha").Text = "segredo"; Clica(f, "btnEntrar_Click"); });
        /// <summary>
        /// Null rows are skipped and missing cells become "", so a column index means the same
        /// column in every row; rows can still differ in length because each one stops at its own
        /// LastCellNum.
        /// </summary>
        static string[][] Planilha(string arquivo, string aba)
        {
            using (var fs = File.OpenRead(arquivo))
            {
                var sh = new HSSFWorkbook(fs).GetSheet(aba);
                return Enumerable.Range(0, sh.LastRowNum + 1).Select(r => sh.GetRow(r)).Where(r => r != null)
                    .Select(r => Enumerable.Range(0, r.LastCellNum).Select(c => r.GetCell(c)?.ToString() ?? "").ToArray()).ToArray();
            }
        }

        /// <summary>
        /// A car (type 1) with three parts: 1001 and 1002 have Detran labels, values and locations,
        /// while 1003, Calota with ProdutoID 90, has neither and is left out of the dismantler
        /// export and refused by the per-part label form.
        /// </summary>
        const string V101 = "<veiculo VeiculoID=\"101\" VeiculoTipoDesmancheID=\"1\" TipoCompra=\"1\" Chassi=\"9BWZZZ377VT004251\" Placa=\"ABC1D23\" Marca=\"VW\" Modelo=\"GOL\" Referencia=\"GOL 1.0\" " +
            "DataNFEntrada=\"2024-04-10\" DataCadastro=\"2024-04-10\" Prateleira=\"3\" Posicao=\"12\" Ano=\"2010\" AnoModelo=\"2011\" DataEntrada=\"2024-04-10\" ProprietarioAtual=\"false\" Tipo=\"Automóvel\">" +
            "<peca VeiculoProdutoID=\"1001\" ProdutoID=\"14\" Nome=\"Porta dianteira direita\" Status=\"1\" EtiquetaDetran=\"SP000000101\" Etiqueta=\"DG0000101001\" Valor=\"350.00\" Localizacao=\"A1-03\"/>" +
            "<peca VeiculoProdutoID=\"1002\" ProdutoID=\"1\" Nome=\"Motor\" Status=\"2\" EtiquetaDetran=\"SP000000102\" Etiqueta=\"DG0000101002\" Valor=\"2500.50\" Localizacao=\"B2-01\"/>" +
            "<peca VeiculoProdutoID=\"1003\" ProdutoID=\"90\" Nome=\"Calota\" Status=\"1\" Etiqueta=\"DG0000101003\"/></veiculo>";
        /// <summary>
        /// A motorcycle (type 2) with a sale note 5502, dated 2024-04-16; its part 2002 is a car's
        /// door, which the dismantler export leaves out and does not mark.
        /// </summary>
        const string V102 = "<veiculo VeiculoID=\"102\" VeiculoTipoDesmancheID=\"2\" TipoCompra=\"2\" Placa=\"MOT2E34\" Marca=\"HONDA\" Modelo=\"CG 150\" NumeroNF=\"5502\" DataNFVenda=\"2024-04-16\" DataCadastro=\"2024-04-15\">" +
            "<peca VeiculoProdutoID=\"2001\" ProdutoID=\"11\" Nome=\"FAROL\" Status=\"0\" EtiquetaDetran=\"SP000000201\"/><peca VeiculoProdutoID=\"2002\" ProdutoID=\"14\" Nome=\"Porta dianteira direita\" Status=\"1\"/></veiculo>";
        /// <summary>
        /// A truck (type 3) whose VeiculoEntradaVeiculoID 501 is the only parts-intake id among the
        /// vehicles, so both exports mark exactly {"501"}.
        /// </summary>
        const string V103 = "<veiculo VeiculoID=\"103\" VeiculoEntradaVeiculoID=\"501\" VeiculoTipoDesmancheID=\"3\" TipoCompra=\"1\" Chassi=\"9BM958074XB123456\" Marca=\"MERCEDES-BENZ\" Modelo=\"1620\" DataCadastro=\"2024-04-20\">" +
            "<peca VeiculoProdutoID=\"3001\" ProdutoID=\"6\" Nome=\"Turbina\" Status=\"1\" EtiquetaDetran=\"SP000000301\"/></veiculo>";
        // A vehicle without a type: its parts count as a car's.
        const string V105 = "<veiculo VeiculoID=\"105\" TipoCompra=\"1\" Placa=\"FIA4T56\" Marca=\"FIAT\" Modelo=\"UNO\" DataCadastro=\"2024-04-25\"><peca VeiculoProdutoID=\"5001\" ProdutoID=\"14\" Nome=\"Porta dianteira direita\" Status=\"1\"/></veiculo>";
        /// <summary>
        /// Lists, in record order, the ids that a job marked as exported in one table, read from
        /// the envioCodev elements.
        /// </summary>
        IEnumerable<string> Marcados(string tabela) => Registro("registro-nfe.xml").Elements("envioCodev").Where(e => (string)e.Attribute("tabela") == tabela).Select(e => (string)e.Attribute("id"));

        [Fact]
        public void EmailNF2122_envia_uma_mensagem_por_nota_do_mes_com_o_seu_html()
        {
            // Note 302 gets model 22 and the rest model 21, and every address field pairs a valid
            // address with "invalido", so each mail sent also logs that invalid address.
            Func<int, int, string, string, string> nota = (id, numero, mes, origem) => string.Format("<nota id=\"{0}\" numero=\"{1}\" serie=\"1\" modelo=\"{2}\" chave=\"CH{1}\" documento=\"99888777000166\" nome=\"CLIENTE {1}\" " +
                "email=\"c{1}@cliente.example; invalido\" mes=\"{3}\" ano=\"2024\" origem=\"{4}\" data=\"2024-05-01\" valor=\"99.90\"><item descricao=\"Link {1}\" cfop=\"5307\" quantidade=\"1\" valor=\"99.90\"/></nota>", id, numero, numero == 302 ? 22 : 21, mes, origem);
            Por("empresa/nf21/n1.xml", nota(1, 301, "5", "Tormenix"));
            Por("empresa/nf21/n2.xml", nota(2, 302, "5", "Tormenix"));
            Por("empresa/nf21/n3.xml", nota(3, 303, "4", "Tormenix"));
            Por("empresa/nf21/n4.xml", nota(4, 304, "5", "Importada"));
            var p = Principal(r => r.TextoEmailNF21 = Modelo("Prezado [DESTINATARIO], nota [NUMERO] série [SERIE]: [LINK]"));

            // SelectedIndex 4 gives month 5, so with numbers 300–310 only 301 and 302 are sent:
            // 303 is from month 4, and 304 has origem "Importada", which does not match TipoNF21.
            Quando(f => f.GetType().Name == "frmEnvioArquivoNF21Importado", f =>
            {
                Campo<TextBox>(f, "txtNumero").Text = "300"; Campo<TextBox>(f, "txtNumeroFinal").Text = "310";
                Campo<ComboBox>(f, "cmbMes").SelectedIndex = 4; Campo<ComboBox>(f, "cmbAno").SelectedItem = "2024";
                Clica(f, "btnEnviar_Click");
            });
            Chama(p, "enviarEmailDeNotaFiscalModelo2122ToolStripMenuItem_Click", null, EventArgs.Empty);

            var mails = Emails();
            Assert.Equal(2, mails.Length);
            // The invalid address is dropped, and the settings' copy address is added after the
            // client's.
            Assert.Contains("To: c301@cliente.example, copia@empresa.example", mails[0]);
            // [DESTINATARIO] becomes document + " - " + name, and [LINK] becomes a page on the
            // server with the note's id (1), not its number.
            Assert.Contains("Prezado 99888777000166 - CLIENTE 301, nota 301 série 1: " + s.Base + "NotaFiscal21/nf21.aspx?id=1", Corpo(mails[0]));
            Assert.Contains("Modelo 21", Corpo(mails[0]));
            Assert.Contains("Link 302", Corpo(mails[1]));
            Assert.Contains(Log(p), l => l.Contains("Email Inválido :  invalido"));
            // The handler turns automatic lot generation back on after the job.
            Assert.True(Campo<System.Windows.Forms.Timer>(p, "tmGeraLote").Enabled);

            // Closed without a search, the dialog sends nothing and the automatic work goes on.
            Quando(f => f.GetType().Name == "frmEnvioArquivoNF21Importado", f => f.Close());
            Chama(p, "enviarEmailDeNotaFiscalModelo2122ToolStripMenuItem_Click", null, EventArgs.Empty);
            // The count is still 2: no new mail is captured.
            Assert.Equal(2, Emails().Length);
            Assert.True(Campo<System.Windows.Forms.Timer>(p, "tmGeraLote").Enabled);
        }

        [Fact]
        public void Boletos_os_tres_emails_saem_com_o_modelo_preenchido_e_ficam_registrados()
        {
            // Due dates are relative to today, so the selection windows hold whatever day the test
            // runs on; Valor "{0}.50" gives 11.50 for id 11, and only id 12 gets the extra invalid
            // address.
            Func<int, int, bool, string> boleto = (id, dias, pago) => string.Format("<boleto BoletoID=\"{0}\" Cnpj=\"11.222.333/0001-81\" Nome=\"CLIENTE {0}\" Email=\"b{0}@cliente.example{3}\" Numero=\"88{0}\" " +
                "Vencimento=\"{1:yyyy-MM-dd}\" Valor=\"{0}.50\" LinhaDigitavel=\"2379{0}\" Pago=\"{2}\"/>", id, DateTime.Today.AddDays(dias), pago ? "true" : "false", id == 12 ? "; invalido" : "");
            Por("empresa/boletos/b11.xml", boleto(11, 20, false));
            Por("empresa/boletos/b12.xml", boleto(12, 3, false));
            Por("empresa/boletos/b13.xml", boleto(13, -10, false));
            Por("empresa/boletos/b14.xml", boleto(14, 3, true));
            var p = Principal(r =>
            {
                r.TextoEmailBoleto = Modelo("Prezado [DESTINATARIO], boleto [NUMERO] vence em [VENCIMENTO], [VALOR], linha [LINHADIGITAVEL].");
                r.TextoEmailBoletoAviso = Modelo("Aviso: [NUMERO] vence em [VENCIMENTO]."); r.TextoEmailBoletoAvisoPgto = Modelo("Pendente: [NUMERO] venceu em [VENCIMENTO].");
            });
            // The same dialog serves all three menus; each time the timer searches first and then
            // sends, and it is registered before the menu call because the dialog is modal.
            foreach (var menu in new[] { "enviarEmailDeBoletoToolStripMenuItem_Click", "enviarEmailDeAvisoDeVencimentoDeBoletoToolStripMenuItem_Click", "enviarEmailDeAvisoDePgtoPendenteBoletoToolStripMenuItem1_Click" })
            {
                QuandoAbrir<frmEnvioEmailBoleto>(f => { Clica(f, "btnPesquisar_Click"); Clica(f, "btnEnviar_Click"); });
                Chama(p, menu, null, EventArgs.Empty);
            }

            // Boleto: the three due in 30 days; reminder: the unpaid one due soon; overdue: the unpaid past one.
            var enviados = Registro("registro-nf2122.xml").Elements("email").Select(e => (string)e.Attribute("TipoEmailBoleto") + (string)e.Attribute("BoletoID") + (string)e.Attribute("EmailFalhou"));
            // Boleto 14 is paid but still receives the first e-mail, because paid status only
            // keeps it out of the two reminders; boleto 11, due in 20 days, is not yet "soon" for
            // the reminder; boleto 13 appears only in the overdue mail.
            Assert.Equal(new[] { "boleto11false", "boleto12false", "boleto14false", "aviso12false", "pgto13false" }, enviados);
            var mails = Emails();
            Assert.Equal(5, mails.Length);
            // [VALOR] is written with a decimal comma (11.50 → "11,50"), and dates use dd/MM/yyyy.
            Assert.Contains(string.Format("Prezado CLIENTE 11, boleto 8811 vence em {0:dd/MM/yyyy}, 11,50, linha 237911.", DateTime.Today.AddDays(20)), Corpo(mails[0]));
            // Besides the filled template, the body holds an HTML table with the boleto number.
            Assert.Contains("<td>8811</td>", Corpo(mails[0]));
            Assert.Contains(string.Format("Pendente: 8813 venceu em {0:dd/MM/yyyy}.", DateTime.Today.AddDays(-10)), Corpo(mails[4]));
            Assert.Contains(Log(p), l => l.Contains("Email Inválido : invalido"));

            // What was sent is off the list.
            var form = new frmEnvioEmailBoleto(Emitentes(), Campo<ServNF2122>(p, "_wsNfe2122"), "");
            Clica(form, "btnPesquisar_Click");
            Assert.Equal(0, Campo<DataGridView>(form, "gvBoletos").Rows.Count);
        }

        [Fact]
        public void ImportacaoNF2122_grava_as_notas_dos_arquivos_mestre_e_itens()
        {
            // Builds a fixed-width line: it starts as the given number of spaces, and each
            // (offset, text) pair overwrites that many characters at the offset; for example,
            // length 10 with {2, "AB"} gives "  AB      ".
            Func<int, object[], string> linha = (tamanho, campos) =>
            {
                var l = new StringBuilder(new string(' ', tamanho));
                for (int i = 0; i < campos.Length; i += 2) { string t = campos[i + 1].ToString(); l.Remove((int)campos[i], t.Length).Insert((int)campos[i], t); }
                return l.ToString();
            };
            string mestre = Path.Combine(temp, "MESTRE.TXT"), itens = Path.Combine(temp, "ITEM.TXT");
            // Two master lines of 287 characters, for numbers 401 and 402, with each field placed
            // at the offset the import reads.
            File.WriteAllLines(mestre, new[] { 401, 402 }.Select(n => linha(287, new object[] { 0, "99888777000166", 28, "CLIENTE " + n, 63, "SP", 81, "20240510", 89, "21", 91, "1  ", 94, "000000" + n, 103, "AUT" + n, 135, "000000010000", 196, "2405" })));
            // Item lines are 300 characters long; they carry the same series and the zero-padded
            // number as the master lines, which ties each item to its note.
            File.WriteAllLines(itens, new[] { 401, 402 }.Select(n => linha(300, new object[] { 30, "1  ", 33, "000000" + n, 42, "5307", 46, "001", 49, "LINK", 59, "Link dedicado " + n, 121, "000000001000", 133, "00000010000" })));
            var p = Principal();
            QuandoAbrir<frmUploadArquivoNF21Importado>(f =>
            {
                Campo<TextBox>(f, "txtMaster").Text = mestre; Campo<TextBox>(f, "txtDetail").Text = itens;
                // With the override on, a rate of 12 is written to each stored note as
                // tributos="12".
                Campo<CheckBox>(f, "chkMudarTributosAprox").Checked = true; Campo<NumericUpDown>(f, "numAliqTributos").Value = 12;
                Clica(f, "btnEnviar_Click");
            });
            Chama(p, "importaçãoDeNotasFiscais2122ToolStripMenuItem_Click", null, EventArgs.Empty);

            Assert.Contains("Importação Concluida com Sucesso!", Log(p));
            // The import record counts both notes as written.
            Assert.Equal("2", (string)Registro("registro-nf2122.xml").Element("importacao").Attribute("gravadas"));
            var notas = Directory.GetFiles(Path.Combine(s.Pasta, "empresa/nf21")).Select(XElement.Load).ToList();
            Assert.Equal(new[] { "401", "402" }, notas.Select(n => (string)n.Attribute("numero")).OrderBy(n => n));
            Assert.Equal("Link dedicado 401", (string)notas.Single(n => (string)n.Attribute("numero") == "401").Element("item").Attribute("descricao"));
            // Either note works here, since both were given the same rate and the directory order
            // is not fixed.
            Assert.Equal("12", (string)notas[0].Attribute("tributos"));
        }

        [Fact]
        public void ImportacaoNF2122_arquivo_recusado_pelo_servidor_vai_ao_log_de_erros()
        {
            string arquivo = Path.Combine(temp, "nota.txt");
            File.WriteAllText(arquivo, "x");
            var p = Principal();
            QuandoAbrir<frmUploadArquivoNF21Importado>(f => { Campo<TextBox>(f, "txtMaster").Text = Campo<TextBox>(f, "txtDetail").Text = arquivo; Clica(f, "btnEnviar_Click"); });
            Chama(p, "importaçãoDeNotasFiscais2122ToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Contains("Erro na Importação (Upload File WebService): Arquivo mestre fora do layout na linha 1", Log(p));
            Assert.Equal("Término da Importação", Log(p).Last());
        }

        [Fact]
        public void LegadoDesmanche_exporta_as_pecas_da_tabela_e_depois_o_complementar_so_as_novas()
        {
            Por("empresa/veiculos/v101.xml", V101); Por("empresa/veiculos/v102.xml", V102); Por("empresa/veiculos/v103.xml", V103); Por("empresa/veiculos/v105.xml", V105);
            var p = Principal();
            // The login and the message-box answer are queued before the call, so they run inside
            // the modal loops the handler opens.
            Login(); Responde(DialogResult.OK);
            Chama(p, "gerarPrimeiroLegadoDesmancheToolStripMenuItem1_Click", null, EventArgs.Empty);

            // The path is built with a backslash, as the program builds it, so it reaches the file
            // wherever the Dispose comment says it lands.
            string arquivo = temp + "\\ExportacaoPrimeiroLegadoCodev.xls";
            // Not in the part table (Calota), or a car part on a motorcycle: left out and not marked.
            Assert.Equal(new[] { "014 - Porta dianteira direita", "001 - Motor", "011 - FAROL", "006 - Turbina", "014 - Porta dianteira direita" }, Planilha(arquivo, "Peças").Skip(2).Select(l => l[0]));
            // For part 1001, the two columns after the description hold its class text and its
            // Detran label.
            Assert.Equal(new[] { "5 - Reutilizáveis", "SP000000101" }, Planilha(arquivo, "Peças")[2].Skip(2).Take(2));
            Assert.Equal(new[] { "1 - Automóvel", "2 - Motocicleta", "1 - Automóvel", "3 - Caminhão" }, Planilha(arquivo, "Veiculo").Skip(2).Select(l => l[2]));
            Assert.Equal("11.222.333/0001-81", Planilha(arquivo, "Dados da Empresa")[1][1]);
            Assert.Equal(new[] { "1001", "1002", "2001", "3001", "5001" }, Marcados("VeiculoProduto"));
            Assert.Equal(new[] { "101", "102", "105", "103" }, Marcados("Veiculo"));
            Assert.Equal(new[] { "501" }, Marcados("VeiculoEntradaVeiculo"));
            // pessoaId is the id of the user who logged in, taken from usuarios.xml.
            Assert.Equal("7", (string)Registro("registro-nfe.xml").Element("envioCodev").Attribute("pessoaId"));
            Assert.NotNull(Registro("registro-nfe.xml").Element("primeiroLegado"));
            // After the first export, its menu is disabled and the complementary one becomes
            // available.
            Assert.False(Campo<ToolStripMenuItem>(p, "gerarPrimeiroLegadoDesmancheToolStripMenuItem1").Enabled);
            Assert.True(Campo<ToolStripMenuItem>(p, "gerarSegundoLegadoDesmancheToolStripMenuItem").Enabled);

            // A vehicle added after the first export; its part should be the only one in the
            // complementary file.
            Por("empresa/veiculos/v104.xml", "<veiculo VeiculoID=\"104\" TipoCompra=\"2\" Placa=\"XYZ9A87\" DataCadastro=\"2024-05-02\"><peca VeiculoProdutoID=\"4001\" ProdutoID=\"18\" Nome=\"Capô\" Status=\"2\"/></veiculo>");
            Login(); Responde(DialogResult.OK);
            Chama(p, "gerarSegundoLegadoDesmancheToolStripMenuItem_Click", null, EventArgs.Empty);
            // The complementary file's name carries a suffix, so it is found by substring, either
            // inside the temp folder or beside it.
            string complementar = Directory.GetFiles(temp).Concat(Directory.GetFiles(Path.GetDirectoryName(temp), Path.GetFileName(temp) + "*")).Single(f => f.Contains("ExportacaoLegadoComplementarCodev_"));
            Assert.Equal(new[] { "018 - Capô" }, Planilha(complementar, "Peças").Skip(2).Select(l => l[0]));
            Assert.Equal(new[] { "XYZ9A87" }, Planilha(complementar, "Veiculo").Skip(2).Select(l => l[1]));
            // The last registration entry records the complementary export.
            Assert.Equal("Excel Legado Complementar Gerado", (string)Registro("registro-nfe.xml").Elements("envioCodev").Last().Attribute("mensagem"));
        }

        [Fact]
        public void LegadoRecuperadora_numera_as_pecas_numa_aba_e_marca_peca_veiculo_e_entrada()
        {
            Por("empresa/veiculos/v101.xml", V101); Por("empresa/veiculos/v102.xml", V102); Por("empresa/veiculos/v103.xml", V103); Por("empresa/veiculos/v105.xml", V105);
            // The company record is cut down to its CNPJ alone, and the recycler export still
            // runs.
            Por("empresa/empresa.xml", "<empresas><Empresa CNPJ=\"11.222.333/0001-81\"/></empresas>");
            var p = Principal();
            Login(); Responde(DialogResult.OK);
            Chama(p, "gerarLegadoToolStripMenuItem_Click", null, EventArgs.Empty);

            // A vehicle without sale note or parts intake (101) is exported like the others.
            var linhas = Planilha(temp + "\\ExportacaoRecuperadoraLegadoCodev.xls", "Peças").Skip(1).ToArray();
            // Column 6 numbers the exported parts 1–5; the Calota and the motorcycle's door are
            // not counted.
            Assert.Equal(new[] { "1", "2", "3", "4", "5" }, linhas.Select(l => l[6]));
            // Row 1 is part 1002; its sale-note number and date are empty, since vehicle 101 has
            // none.
            Assert.Equal(new[] { "VW", "GOL", "", "", "001 - Motor" }, linhas[1].Skip(8).Take(5));
            // Row 2 is part 2001, carrying vehicle 102's sale note and its date reformatted from
            // 2024-04-16 to dd/MM/yyyy.
            Assert.Equal(new[] { "5502", "16/04/2024", "011 - FAROL" }, linhas[2].Skip(10).Take(3));
            // Row 4 is part 5001; its vehicle, with no type, is shown as a car.
            Assert.Equal(new[] { "1 - Automóvel", "014 - Porta dianteira direita" }, new[] { linhas[4][7], linhas[4][12] });
            Assert.Equal(new[] { "1001", "1002", "2001", "3001", "5001" }, Marcados("VeiculoProduto"));
            Assert.Equal(new[] { "501" }, Marcados("VeiculoEntradaVeiculo"));
            // After the export its menu is disabled.
            Assert.False(Campo<ToolStripMenuItem>(p, "gerarLegadoToolStripMenuItem").Enabled);
        }

        [Fact]
        public void EtiquetasPorVeiculo_desenham_QR_ou_barras_com_o_codigo_de_cada_peca()
        {
            Por("empresa/veiculos/v101.xml", V101);
            var ws = new ServNF_e { Url = s.Base + "emissor.servnf-e2.0/servnf-e.asmx" };
            // Opens the per-vehicle form for vehicle 101 and asks getEtiqueta for the label of
            // each grid row in turn.
            Func<EtiquetaTipo, DadosEtiqueta[]> etiquetas = tipo =>
            {
                using (var f = new frmEtiquetaDesmancheImp(ws, 101, tipo, EtiquetaModelo.ModeloA))
                    return Enumerable.Range(0, Campo<DataGridView>(f, "gvProdutos").Rows.Count).Select(i => (DadosEtiqueta)Chama(f, "getEtiqueta", i)).ToArray();
            };
            // pt-BR is needed because the price line is currency text; the expected value is
            // formatted the same way.
            var qr = PtBr(() => etiquetas(EtiquetaTipo.QRCode));
            Assert.Equal(2, qr.Length);
            Assert.Equal(new[] { "VW GOL 2010/2011", "Porta dianteira direita", "DG000010100", "1", "SP000000101", 350m.ToString("C2", new CultureInfo("pt-BR")), "A1-03" }, qr[0].Linhas);
            // Draws the QR label of the first part next to the barcode label of the second part on
            // one page, then reads each half back.
            var lidos = Desenha(qr[0], etiquetas(EtiquetaTipo.Barcode)[1]);
            // Each label encodes the part's full Etiqueta code, in the format that was chosen.
            Assert.Equal(new[] { "QR_CODE DG0000101001", "CODE_128 DG0000101002" }, lidos);
            // For QRCodeLink, the code is a URL: the web service URL in lower case, with
            // ".servnf-e2.0/servnf-e.asmx" replaced by the tracking page, and id set to the
            // VeiculoProdutoID (1002).
            Assert.Equal(ws.Url.ToLower().Replace(".servnf-e2.0/servnf-e.asmx", "/Desmanche/Ficha_Ratreamento_Peça.aspx") + "?id=1002&bar=1", etiquetas(EtiquetaTipo.QRCodeLink)[1].Barcode);
        }

        [Fact]
        public void EtiquetasPorVeiculo_caixa_do_cabecalho_desmarca_todas_com_uma_peca_em_edicao()
        {
            Por("empresa/veiculos/v101.xml", V101);
            using (var f = new frmEtiquetaDesmancheImp(new ServNF_e { Url = s.Base + "emissor.servnf-e2.0/servnf-e.asmx" }, 101, EtiquetaTipo.QRCode, EtiquetaModelo.ModeloA))
            {
                f.Show();
                var gv = Campo<DataGridView>(f, "gvProdutos");
                // Finds the centre of row 0's check-box cell, so the simulated click lands on it.
                var caixa = gv.GetCellDisplayRectangle(gv.Rows[0].Cells["selecionar"].ColumnIndex, 0, false);
                var clique = new MouseEventArgs(MouseButtons.Left, 1, caixa.X + caixa.Width / 2, caixa.Y + caixa.Height / 2, 0);
                // The protected mouse handlers are called through reflection, as a real click
                // would; this leaves the cell in edit mode, the case the header box has to handle.
                foreach (var m in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" }) Chama(gv, m, clique);
                Assert.True(gv.IsCurrentCellInEditMode);
                var cabecalho = Campo<CheckBox>(f, "HeaderCheckBox");
                cabecalho.Checked = false;
                // Even row 0, which was in edit mode, ends unchecked, and the counter drops to 0.
                Chama(f, "HeaderCheckBoxClick", cabecalho);
                Assert.All(gv.Rows.Cast<DataGridViewRow>(), r => Assert.Equal(false, r.Cells["selecionar"].Value));
                Assert.Equal("Total de Etiquetas Marcadas: 0", Campo<Label>(f, "lbTotalEtiquetasSel").Text);
            }
        }

        // One model A page (a row of two labels) drawn on a bitmap; what a reader finds in each label.
        static string[] Desenha(params DadosEtiqueta[] dados)
        {
            // The page is 800×200, and each 400-pixel half is cloned and decoded on its own, so
            // every result belongs to exactly one label.
            using (var pagina = new Bitmap(800, 200))
            using (var g = Graphics.FromImage(pagina))
            {
                g.Clear(Color.White);
                // Column 1 with model A places the first label on the left half and the second on
                // the right.
                Chama(new Etiqueta(null, dados.ToList(), 1, EtiquetaModelo.ModeloA), "DesenhaPagina", g, new Rectangle(0, 0, 800, 200));
                var leitor = new ZXing.BarcodeReader { Options = { TryHarder = true } };
                return new[] { 0, 400 }.Select(x => { using (var b = pagina.Clone(new Rectangle(x, 0, 400, 200), pagina.PixelFormat)) { var r = leitor.Decode(b); return r.BarcodeFormat + " " + r.Text; } }).ToArray();
            }
        }

        [Fact]
        public void EtiquetaPorPeca_so_lista_peca_com_etiqueta_Detran()
        {
            Por("empresa/veiculos/v101.xml", V101);
            var ws = new ServNF_e { Url = s.Base + "emissor.servnf-e2.0/servnf-e.asmx" };
            var form = new frmEtiquetaPeca(ws);
            // 1003 (no Detran label) and 9999 (not found) each raise a message box, answered OK,
            // and add nothing; 1002 and then 1001 are added, in that order.
            foreach (var codigo in new[] { "1003", "9999", "1002", "1001" })
            {
                if (codigo == "1003" || codigo == "9999") Responde(DialogResult.OK);
                Campo<TextBox>(form, "txtCodigo").Text = codigo;
                PtBr(() => Chama(form, "btnAdicionar_Click", form, EventArgs.Empty));
            }
            // Each grid row keeps its Peca in Tag, which is what the static getEtiqueta takes.
            var pecas = Campo<DataGridView>(form, "gvPecas").Rows.Cast<DataGridViewRow>().Select(r => (Peca)r.Tag).ToArray();
            Assert.Equal(new[] { "Motor", "Porta dianteira direita" }, pecas.Select(x => x.Nome));
            var a = PtBr(() => (DadosEtiqueta)Estatico<frmEtiquetaPeca>("getEtiqueta", pecas[0], EtiquetaTipo.QRCodeLink, EtiquetaModelo.ModeloA, true, true, ws.Url));
            // Built from the web service's base, this URL is the same tracking page as in the
            // per-vehicle test, with id 1002.
            Assert.Equal(s.Base + "emissor/Desmanche/Ficha_Ratreamento_Peça.aspx?id=1002&bar=1", a.Barcode);
            // Same layout as the per-vehicle label; the price 2500.50 is printed as pt-BR
            // currency.
            Assert.Equal(new[] { "VW GOL 2010/2011", "Motor", "DG000010100", "2", "SP000000102", 2500.50m.ToString("C2", new CultureInfo("pt-BR")), "B2-01" }, a.Linhas);
        }

        [Fact]
        public void EtiquetasAvulsas_recusam_codigo_de_barras_com_hifen_e_vao_a_escolha_da_impressora()
        {
            var form = new frmEtiquetaLivre();
            form.Show();
            // The model chosen stays chosen.
            Campo<RadioButton>(form, "rbModeloB").Checked = true;
            Assert.True(Campo<RadioButton>(form, "rbModeloB").Checked);
            Campo<RadioButton>(form, "rbModeloA").Checked = true;
            Campo<RadioButton>(form, "rbBarcode").Checked = true;
            var vistos = new List<string>();
            // "ABC-123" has a hyphen and "AB" is also refused; only "ABC123" reaches the print
            // dialog.
            foreach (var codigo in new[] { "ABC-123", "AB", "ABC123" })
            {
                Campo<TextBox>(form, "txtBarcode").Text = codigo;
                // A new Quando is needed on each pass, because each one acts once and stops; it
                // records either a warning or the print dialog's title and closes that window.
                Quando(f => f.GetType().Name == "MessageBoxForm" || f.Text == "Print", f => { vistos.Add(f.GetType().Name == "MessageBoxForm" ? "aviso" : f.Text); f.Close(); });
                Clica(form, "btnEnviar_Click");
            }
            Assert.Equal(new[] { "aviso", "aviso", "Print" }, vistos);
            form.Close();
        }

        [Fact]
        public void Etiquetas_religam_o_envio_automatico_ao_fechar()
        {
            var p = Principal();
            foreach (var menu in new[] { "impressãoDeEtiquetasDesmancheToolStripMenuItem_Click", "porPeçasToolStripMenuItem_Click", "etiquetasAvulsasToolStripMenuItem_Click" })
            {
                // Each label dialog is closed as soon as it opens; the timer check then runs once
                // for each of the three menus.
                Quando(f => f is frmEtiquetaDesmanche || f is frmEtiquetaPeca || f is frmEtiquetaLivre, f => f.Close());
                Chama(p, menu, null, EventArgs.Empty);
                Assert.True(Campo<System.Windows.Forms.Timer>(p, "tmGeraLote").Enabled, menu);
            }
        }

        [Fact]
        public void Configuracao_salva_mantem_o_intervalo_de_emails_e_a_url_ABRASF()
        {
            // TempoEmail and AbrasfUrl are set only in the settings row; the save must carry them
            // over.
            var f = Configuracao(r => { r.TempoEmail = 5; r.AbrasfUrl = "http://localhost/abrasf"; });
            string arquivo = Path.Combine(temp, "configuracao.xml");
            // fileName and newFName are set to files in temp, and the save is read back from
            // newFName.
            Define(f, "fileName", Path.Combine(temp, "antigo.xml"));
            Define(f, "newFName", arquivo);
            // The interval text 60 is not TempoEmail: the saved file still holds 5.
            Campo<TextBox>(f, "txtIntervalo").Text = "60"; Campo<TextBox>(f, "txtQuantidadeMinimaLote").Text = "1";
            Chama(f, "salvaConfiguracao");
            var lida = new configuracao();
            lida.ReadXml(arquivo);
            // Reads the saved file into a new dataset, so the values come from disk and not from
            // the form's memory.
            Assert.Equal(5, lida.Geral[0].TempoEmail);
            Assert.Equal("http://localhost/abrasf", lida.Geral[0].AbrasfUrl);
        }
    }
}

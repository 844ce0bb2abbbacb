/*
 * Shared helpers, used here and imported with using static by OutrosJobsTests, reach private
 * fields, methods and handlers through reflection, and answer modal windows by polling for them
 * with a WinForms timer every 100 ms. Quando, QuandoAbrir and Responde must be called before the
 * code that opens the dialog, because their timer fires only while a modal loop is pumping
 * messages; each one acts on the first matching form and then stops. Configuracao and Emitentes
 * build settings and company data in memory, and the tests below use them to check label paging,
 * the contingency note, the NF 21/22 upload options and NFS-e cancellation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NF_e;
using NF_e.Classes;
using Xunit;

namespace NFe.Tests
{
    // The program's own new classes and forms (NF_e.exe): label layout, contingency,
    // NF 21/22 import options and NFS-e cancel (the jobs of the other menus: OutrosJobsTests).
    public class ProgramaTests
    {
        /// <summary>
        /// Covers instance and static members of any visibility, so one lookup finds private
        /// handlers and static methods alike.
        /// </summary>
        internal const BindingFlags Todos = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
        /// <summary>
        /// Looks the field up on the runtime type; a misspelled name returns null from GetField and
        /// fails with a NullReferenceException.
        /// </summary>
        internal static T Campo<T>(object o, string nome) { return (T)o.GetType().GetField(nome, Todos).GetValue(o); }
        internal static void Define(object o, string nome, object valor) { o.GetType().GetField(nome, Todos).SetValue(o, valor); }
        /// <summary>
        /// Arguments are passed as they are, so their count and types must match the method; a name
        /// with overloads throws AmbiguousMatchException.
        /// </summary>
        internal static object Chama(object o, string metodo, params object[] args) { return o.GetType().GetMethod(metodo, Todos).Invoke(o, args); }
        internal static object Estatico<T>(string metodo, params object[] args) { return typeof(T).GetMethod(metodo, Todos).Invoke(null, args); }
        /// <summary>
        /// Draws one page into a 400×100 rectangle and returns DesenhaPagina's result, which the
        /// tests treat as "another page follows".
        /// </summary>
        static bool Pagina(Etiqueta e, Graphics g) { return (bool)Chama(e, "DesenhaPagina", g, new Rectangle(0, 0, 400, 100)); }
        /// <summary>
        /// Passes the form as sender, the way the form's own button events do.
        /// </summary>
        internal static void Clica(Form f, string handler) { Chama(f, handler, f, EventArgs.Empty); }
        // The main window's log, a line per entry: "identification: message".
        internal static string[] Log(frmPrincipal p) { return Campo<ListView>(p, "lvEventos").Items.Cast<ListViewItem>().Select(i => i.Text + ": " + i.SubItems[2].Text).ToArray(); }

        // The settings form with one settings row (no configuracao.xml needed).
        internal static frmConfiguracao Configuracao(Action<configuracao.GeralRow> preenche)
        {
            // The settings form is built normally; its dataset is then emptied and refilled with a
            // single row, so that row is Geral[0].
            var f = new frmConfiguracao();
            var cfg = Campo<configuracao>(f, "_cfg");
            cfg.Geral.Rows.Clear();
            var row = cfg.Geral.NewGeralRow();
            preenche(row);
            cfg.Geral.AddGeralRow(row);
            return f;
        }

        internal static emitentes Emitentes()
        {
            // A single company row: the CNPJ here matches empresa.xml, and the contingency test
            // reads it back from the note key.
            var e = new emitentes();
            var r = e.Empresas.NewEmpresasRow();
            r.cnpj = "11.222.333/0001-81"; r.descricao = "EMPRESA TESTE"; r.RazaoCertif = "EMPRESA TESTE LTDA"; r.im = "123";
            e.Empresas.AddEmpresasRow(r);
            return e;
        }

        // Runs the action on the UI loop as soon as a form that fits is open (a message box, a modal dialog).
        internal static void Quando(Func<Form, bool> qual, Action<Form> acao)
        {
            var t = new System.Windows.Forms.Timer { Interval = 100 };
            // Tick runs on the UI thread; it stops the timer before acting, so the action runs
            // once. If no form ever matches, the timer keeps polling.
            t.Tick += (o, e) => { var f = Application.OpenForms.Cast<Form>().FirstOrDefault(qual); if (f == null) return; t.Stop(); acao(f); };
            t.Start();
        }

        // Runs the action on the UI loop as soon as a form of type T (a modal dialog) is open.
        internal static void QuandoAbrir<T>(Action<T> acao) where T : Form
        {
            var t = new System.Windows.Forms.Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                T f = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (f == null) return;
                t.Stop();
                acao(f);
            };
            t.Start();
        }

        // Answers the open message box with the button of the given result.
        internal static void Responde(DialogResult resposta)
        {
            var t = new System.Windows.Forms.Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                t.Stop();
                // A button is matched by its DialogResult or by its text without "&"; when none
                // matches, the box is simply closed.
                Button b = box.Controls.OfType<Button>().FirstOrDefault(x => x.DialogResult == resposta || x.Text.Replace("&", "") == resposta.ToString());
                if (b != null) b.PerformClick(); else box.Close();
            };
            t.Start();
        }

        [Fact]
        public void Etiqueta_modelo_A_usa_duas_colunas_a_partir_da_coluna_pedida_e_B_uma_por_pagina()
        {
            // Each label has two lines and a barcode with a hyphen and a space, and the QR and
            // barcode kinds alternate.
            Func<bool, DadosEtiqueta> nova = qr => new DadosEtiqueta(qr, EtiquetaModelo.ModeloA) { Barcode = "ABC-123 45" }.AddLinha("GOL 2010/2011").AddLinha("Porta");
            var dados = new List<DadosEtiqueta> { nova(true), nova(false), nova(true), nova(false) };
            using (var pagina = new Bitmap(400, 100))
            using (var g = Graphics.FromImage(pagina))
            {
                // Flush makes sure drawing is finished before GetPixel reads the bitmap; a half is
                // empty when every pixel in its 200-pixel-wide strip is white.
                Func<int, bool> metadeVazia = x0 => { g.Flush(); for (int x = x0; x < x0 + 200; x++) for (int y = 0; y < 100; y++) if (pagina.GetPixel(x, y).ToArgb() != Color.White.ToArgb()) return false; return true; };

                // Starting at column 2: the first page only has its right label, 4 labels take 3 pages.
                var coluna2 = new Etiqueta(null, dados, EtiquetaColuna.Coluna2, EtiquetaModelo.Comum);
                g.Clear(Color.White);
                Assert.True(Pagina(coluna2, g));
                Assert.True(metadeVazia(0));
                Assert.False(metadeVazia(200));
                g.Clear(Color.White);
                Assert.True(Pagina(coluna2, g));
                Assert.False(metadeVazia(0));
                // Pages run 1 (one label), 2 (two labels), 3 (the fourth label), and the third
                // page returns false.
                Assert.False(Pagina(coluna2, g));

                // From column 1, four labels fill two pages: the first call returns true and the
                // second false.
                var coluna1 = new Etiqueta(null, dados, 1, EtiquetaModelo.ModeloA);
                Assert.True(Pagina(coluna1, g));
                Assert.False(Pagina(coluna1, g));

                // Tamanho100x60 puts one label on each page, so two labels take two calls.
                var modeloB = new Etiqueta(null, dados.Take(2).ToList(), 2, EtiquetaModelo.Tamanho100x60);
                Assert.True(Pagina(modeloB, g));
                Assert.False(Pagina(modeloB, g));
            }

            // The parts grid shows prices as currency text; only a price from 1 up prints.
            var cultura = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
            try
            {
                // 12.5 formatted as pt-BR currency reads back as 12, and 0 reads back as 0.
                Assert.Equal(12, 12.5m.ToString("C2").ToInt());
                Assert.Equal(0, 0m.ToString("C2").ToInt());
            }
            finally { Thread.CurrentThread.CurrentCulture = cultura; }
        }

        [Fact]
        public void Contingencia_monta_a_nota_FSDA_com_os_produtos_digitados()
        {
            var cultura = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
            try
            {
                var produto = new frmContingenciaProduto();
                Campo<MaskedTextBox>(produto, "txtCFOP").Text = "5102";
                Campo<TextBox>(produto, "txtProdDadosQtdComercial").Text = "2";
                // Quantity and price are typed in pt-BR form ("1.234,50"), and the empty freight
                // field is accepted.
                Campo<TextBox>(produto, "txtProdDadosValorUnitComercial").Text = "1.234,50";
                Campo<TextBox>(produto, "txtProdDadosDesconto").Text = "0,50";
                Campo<TextBox>(produto, "txtProdDadosTotFrete").Text = "";
                Clica(produto, "btnSalvar_Click");
                Assert.Equal(1234.50m, produto.ItemNfe.Produto.Valor_unitario);
                // The saved item carries IPI CST 52, although no IPI field was filled in.
                Assert.Equal(52, (int)produto.ItemNfe.IPI.CST);

                var cfg = Configuracao(r => { r.Versao = "3.10"; r.UFPrestador = "SP"; r.Ambiente = 2; });
                NF_e_lib.NFe nfe = (NF_e_lib.NFe)Estatico<frmContingencia>("montaNota", Emitentes().Empresas[0], cfg.config, 15, 1, "Venda", "Cliente", "123.456.789-09", new List<NF_e_lib.ItemNFe> { produto.ItemNfe });

                var id = nfe.InfoNfe.Identificacao;
                // The key has 44 digits: SP's state code 35 at the start and the company's CNPJ
                // digits from position 6.
                Assert.Equal(44, id.Chave.Length);
                Assert.Equal("35", id.Chave.Substring(0, 2));
                Assert.Equal("11222333000181", id.Chave.Substring(6, 14));
                Assert.Equal('5', id.Chave[34]);
                // The CPF's punctuation is stripped.
                Assert.Equal("12345678909", nfe.InfoNfe.Destinatario.Cpf);
                // Products total 2 × 1234.50 = 2469.00; the note total subtracts the 0.50 discount
                // and gives 2468.50.
                Assert.Equal(2469.00m, nfe.InfoNfe.Totais.ICMS.Total_Produtos_Servicos);
                Assert.Equal(2468.50m, nfe.InfoNfe.Totais.ICMS.Total_NF);
            }
            finally { Thread.CurrentThread.CurrentCulture = cultura; }
        }

        [Fact]
        public void UploadNF21_so_confirma_com_os_dois_arquivos_e_guarda_as_opcoes()
        {
            string mestre = Path.GetTempFileName(), itens = Path.GetTempFileName();
            var form = new frmUploadArquivoNF21Importado(Emitentes());
            Campo<TextBox>(form, "txtMaster").Text = mestre;
            // The item path points to a file that does not exist, so the form shows a message,
            // answered OK, and stays cancelled.
            Campo<TextBox>(form, "txtDetail").Text = itens + ".falta";
            Responde(DialogResult.OK);
            form.Show();
            Clica(form, "btnEnviar_Click");
            Assert.True(form._cancel);

            Campo<TextBox>(form, "txtDetail").Text = itens;
            Campo<CheckBox>(form, "chkMudar").Checked = true;
            Campo<ComboBox>(form, "cmbMes").SelectedIndex = 2;
            Campo<CheckBox>(form, "chkMudarTributosAprox").Checked = true;
            Campo<NumericUpDown>(form, "numAliqTributos").Value = 13.45m;
            Clica(form, "btnEnviar_Click");
            Assert.False(form._cancel);
            Assert.Equal(itens, form._Detail);
            Assert.True(form._chkMudar);
            // Month index 2 is stored as 3 (index + 1), and the year defaults to the current one.
            Assert.Equal(3, form._cmbMes);
            Assert.Equal(DateTime.Today.Year, form._cmbAno);
            Assert.Equal(13.45m, form._AliqTributos);
            File.Delete(mestre); File.Delete(itens);
        }

        [Fact]
        public void CancelarNFse_so_devolve_numero_valido_e_confirmado()
        {
            var form = new frmCancelarNFse();
            form.Show();
            // "12a" is not a number, so a message is shown and nothing is returned.
            Campo<TextBox>(form, "txtNumero").Text = "12a";
            Responde(DialogResult.OK);
            Clica(form, "btnEnviar_Click");
            Assert.Equal("", form.NumeroNFse);

            Campo<TextBox>(form, "txtNumero").Text = " 123 ";
            // The spaced " 123 " is accepted, but answering No to the confirmation still returns
            // "".
            Responde(DialogResult.No);
            Clica(form, "btnEnviar_Click");
            Assert.Equal("", form.NumeroNFse);

            Responde(DialogResult.Yes);
            Clica(form, "btnEnviar_Click");
            // After Yes, the number is returned trimmed.
            Assert.Equal("123", form.NumeroNFse);
        }
    }
}

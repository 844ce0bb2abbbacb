// NFS-e jobs run through the program's own handlers and the libraries against the stand-in
// servers (the company's ServNFS_e_DSF and the city services of stubs/Servidores): batches, results, alerts and
// errors recorded, cancellation, RPS text import, the ABRASF batch's protocol.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using NF_e;
using NF_e.ServidorNFSe;
using NFS_e_Abrasf_Lib.ABRASF;
using NFS_e_Abrasf_Lib.NF;
using Xunit;
using static NFe.Tests.ProgramaTests;

namespace NFe.Tests
{
    /// <summary>
    /// Tests in one xUnit collection run one after another, so these tests never change the thread
    /// culture, the shared library setting or the program folder's reply files at the same time.
    /// </summary>
    [Collection("NFS-e DSF")]
    public class NFSeJobsTests : IDisposable
    {
        // The program runs under its users' culture (pt-BR).
        readonly CultureInfo _cultura = Thread.CurrentThread.CurrentCulture;
        /// <summary>
        /// xUnit builds a new instance for each test, so this constructor and Dispose wrap every
        /// test. The field initializer runs before this body, so _cultura holds the culture that
        /// was current before pt-BR was set.
        /// </summary>
        public NFSeJobsTests() { Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR"); }
        public void Dispose()
        {
            // Puts back the culture read when the instance was built, so later tests on this
            // thread do not run under pt-BR.
            Thread.CurrentThread.CurrentCulture = _cultura;
            // What the handlers write in the program's folder (here the test host's): batch replies and the import's log.
            foreach (var f in new[] { "RET_LOTE_NFSE_1.xml", "CONS_LOTE_NFSE_1.xml", "log_envio_nfse.txt" }) File.Delete(Application.StartupPath + "\\" + f);
            // The existence check is needed because Directory.Delete throws on a missing folder.
            // File.Delete above does not throw for a missing file. The true argument removes the
            // log folder with everything in it.
            if (Directory.Exists(Application.StartupPath + "\\log_envio_rps")) Directory.Delete(Application.StartupPath + "\\log_envio_rps", true);
        }
        /// <summary>
        /// Writes the XML under the server's folder, creating any missing parent folders and
        /// overwriting an existing file. The tests use it both to queue RPS files and to seed the
        /// city's data.
        /// </summary>
        static void Por(Servidor s, string arquivo, string xml) { var f = Path.Combine(s.Pasta, arquivo); Directory.CreateDirectory(Path.GetDirectoryName(f)); File.WriteAllText(f, xml); }
        /// <summary>
        /// The command is wrapped in double quotes for sh -c, so it must not contain double quotes
        /// itself. The call blocks until the shell exits.
        /// </summary>
        static void Sh(string comando) { System.Diagnostics.Process.Start("sh", "-c \"" + comando + "\"").WaitForExit(); }
        /// <summary>
        /// Loads an XML file the server keeps under its folder; it throws if the file was never
        /// written.
        /// </summary>
        static XElement Ler(Servidor s, string arquivo) { return XElement.Load(Path.Combine(s.Pasta, arquivo)); }

        // The main form as the program sets it up for the NFS-e jobs (settings and emitter rows, its company
        // service client, log and timers), pointed at the stand-in server; the city's DSF URL is the library's setting.
        static frmPrincipal Principal(Servidor s, bool estacionamento = false)
        {
            // This is the library's settings entry for the LoteRps service, so the DSF library's
            // batch client also sends to this server.
            NFS_e_DSF_lib.Properties.Settings.Default["NFS_e_DSF_lib_LoteRps_LoteRpsService"] = s.Base + "WsNFe2/LoteRps.jws";
            // The form is created without running its constructor, so it has no controls or
            // initialized fields. Every field the NFS-e handlers touch is set by hand below.
            var p = (frmPrincipal)FormatterServices.GetUninitializedObject(typeof(frmPrincipal));
            // The settings form is built normally; only its dataset is taken. The rows are cleared
            // so the handlers see exactly one settings row.
            var f = new frmConfiguracao();
            var cfg = Campo<configuracao>(f, "_cfg");
            cfg.Geral.Rows.Clear();
            var r = cfg.Geral.NewGeralRow();
            // Points the NFS-e web service of the settings row at the server's servnfs-e_dsf.asmx.
            r.Certificado = "EMPRESA TESTE LTDA"; r.Ambiente = 2; r.Webservice = ""; r.PortalGuarda = ""; r.CidadeNFSe = "6291"; r.WebserviceNFSe = s.Base + "servnfs-e_dsf.asmx";
            cfg.Geral.AddGeralRow(r);
            var emt = Campo<emitentes>(f, "_emt");
            emt.Empresas.Rows.Clear();
            var e = emt.Empresas.NewEmpresasRow();
            e.cnpj = "11.222.333/0001-81"; e.im = "123.456"; e.descricao = "EMPRESA TESTE"; e.RazaoCertif = "EMPRESA TESTE LTDA"; e.CnpjCpfCertif = "11222333000181";
            // Estacionamento comes from the parameter; the text import test passes true.
            e.EnvioTab = false; e.Estacionamento = estacionamento; e.MinutosResposta = 1;
            emt.Empresas.AddEmpresasRow(e);
            // The form's own service client gets the same URL as the settings row, so the menu
            // handlers and the timers reach the same server.
            Define(p, "_configuracao", f); Define(p, "_emitentes", emt); Define(p, "_wsNfseDsf", new ServNFS_e_DSF { Url = r.WebserviceNFSe });
            // The storage folder sits under the server folder, so the import test can find the
            // stored text file by searching s.Pasta.
            Define(p, "_guarda", Path.Combine(s.Pasta, "guarda")); Define(p, "_im", ""); Define(p, "lvEventos", new ListView());
            // The four timers get a 2000 ms interval. After an import pass the test expects 60000,
            // so that value is set by the handler, not here.
            foreach (var t in new[] { "tmGeraLote", "tmImportaNFSe", "timerEnvioTab", "tmVerificaNfse" }) Define(p, t, new System.Windows.Forms.Timer { Interval = 2000 });
            return p;
        }

        /// <summary>
        /// The number fills RPSRemessaID, id_origem and NumeroRPS. The single item is 2 × 50.00 =
        /// 100.00, and an optional deduction element is placed after it.
        /// </summary>
        static string Rps(int numero, string cpf, string email, string deducao = "") =>
            string.Format("<rps RPSRemessaID=\"{0}\" id_origem=\"{0}\" InscricaoMunicipalPrestador=\"123456\" RazaoSocialPrestador=\"EMPRESA TESTE LTDA\" TipoRPS=\"RPS\" SerieRPS=\"NF\" NumeroRPS=\"{0}\" " +
                "DataEmissaoRPS=\"2024-05-10T10:00:00\" SituacaoRPS=\"N\" SeriePrestacao=\"99\" CPFCNPJTomador=\"{1}\" RazaoSocialTomador=\"Cliente {0}\" CidadeTomador=\"6291\" EmailTomador=\"{2}\" " +
                "CodigoAtividade=\"620\" AliquotaAtividade=\"2.5\" TipoRecolhimento=\"A\" Operacao=\"A\" Tributacao=\"T\" MunicipioPrestacao=\"6291\">" +
                "<item DiscriminacaoServico=\"Servico {0}\" Quantidade=\"2\" ValorUnitario=\"50.00\" ValorTotal=\"100.00\"/>{3}</rps>", numero, cpf, email, deducao);

        [Fact]
        public void EnviarLoteNFse_emite_as_rps_pendentes_e_registra_numeros_alertas_e_erros()
        {
            using (var s = new Servidor())
            {
                // Only RPS 101 carries a deduction, of 20.00.
                Por(s, "empresa/rps/101.xml", Rps(101, "12345678909", "cliente@empresa.example", "<deducao DeducaoPor=\"Valor\" TipoDeducao=\"Materiais\" ValorDeduzir=\"20.00\"/>"));
                // RPS 102 has a CNPJ customer and no e-mail.
                Por(s, "empresa/rps/102.xml", Rps(102, "11222333000181", ""));
                // A customer CPF with a wrong check digit: the city refuses this RPS and issues the others.
                Por(s, "empresa/rps/103.xml", Rps(103, "12345678900", ""));
                var p = Principal(s);
                // Chama calls the private menu handler by reflection, as a menu click would.
                Chama(p, "EnviarLoteNFseToolStripMenuItem_Click", null, EventArgs.Empty);

                var reg = Ler(s, "empresa/registro-nfse.xml");
                var envio = reg.Element("envio");
                // The batch was sent synchronously ("N").
                Assert.Equal("N", (string)envio.Attribute("assincrono"));
                // The send record lists all three RPS, including the refused 103.
                Assert.Equal(new[] { "101", "102", "103" }, envio.Elements("rps").Select(r => (string)r.Attribute("NumeroRPS")));
                var lote = Ler(s, "cidades/dsf.xml").Element("lote");
                // The totals cover every RPS in the batch, the refused one included: 3 × 100.00 =
                // 300.00. Deductions are 20.00, from 101 alone.
                Assert.Equal("300.00|20.00", lote.Attribute("ValorTotalServicos").Value + "|" + lote.Attribute("ValorTotalDeducoes").Value);
                var notas = lote.Elements("Nota").ToList();
                Assert.Equal(new[] { "101", "102" }, notas.Select(n => (string)n.Attribute("NumeroRPS")));
                var retornos = reg.Elements("retorno").Where(r => (string)r.Attribute("envioId") == (string)envio.Attribute("id")).ToList();
                // Returns are indexed from 0 in the order of the issued notes.
                Assert.Equal(new[] { "0:101", "1:102" }, retornos.Select(r => r.Attribute("indice").Value + ":" + r.Attribute("NumeroRPS").Value));
                // Each recorded numeroNFe matches, in order, the note number the city assigned.
                Assert.Equal(notas.Select(n => (string)n.Attribute("NumeroNota")), retornos.Select(r => (string)r.Attribute("numeroNFe")));
                // Alerts keep their own index, starting again from 0.
                Assert.Equal(new[] { "0:102", "1:103" }, reg.Elements("alerta").Select(a => a.Attribute("indice").Value + ":" + a.Attribute("NumeroRPS").Value));
                // Assert.Single fails unless exactly one erro element exists, and returns it.
                var erro = Assert.Single(reg.Elements("erro"));
                Assert.Equal("103", (string)erro.Attribute("NumeroRPS"));
                Assert.Equal("1102", (string)erro.Attribute("codigo"));
                Assert.Contains(Log(p), l => l.StartsWith("ERRO NO ENVIO DE NFSe") && l.Contains("1102"));
                Assert.Equal(2, Log(p).Count(l => l.StartsWith("NFSe ENVIADA COM SUCESSO")));

                // The timer's pass finds the refused RPS still pending with its error and sends nothing until it is put right.
                Por(s, "empresa/rps/104.xml", Rps(104, "12345678909", "c@empresa.example"));
                // A new RPS (104) was queued before this timer pass.
                Chama(p, "tmGeraLote_Tick", null, EventArgs.Empty);
                // Still one batch at the city, so the timer pass sent no new batch and RPS 104 was
                // not sent.
                Assert.Single(Ler(s, "cidades/dsf.xml").Elements("lote"));
                Assert.Contains(Log(p), l => l.StartsWith("ERRO NO ENVIO DE NFSe") && l.Contains("1102"));

                // The 30-minute check asks the city for a batch sent for later processing and records its notes.
                reg = Ler(s, "empresa/registro-nfse.xml");
                // Adds an asynchronous send record with id 90 for the batch already at the city.
                // It is saved back to the file so the check handler reads it.
                reg.Add(new XElement("envio", new XAttribute("id", 90), new XAttribute("assincrono", "S"), new XAttribute("sucesso", "true"), new XAttribute("numeroLote", lote.Attribute("numero").Value),
                    new XAttribute("codCidade", 6291), new XAttribute("cpfCnpj", "11222333000181"), new XAttribute("ambiente", 2)));
                reg.Save(Path.Combine(s.Pasta, "empresa/registro-nfse.xml"));
                // The uninitialized form has no worker, so a real BackgroundWorker is wired to the
                // form's own DoWork and completion handlers.
                var bw = new System.ComponentModel.BackgroundWorker();
                bw.DoWork += (o, e) => Chama(p, "bwVerificaNfse_DoWork", o, e);
                bw.RunWorkerCompleted += (o, e) => Chama(p, "bwVerificaNfse_RunWorkerCompleted", o, e);
                Define(p, "bwVerificaNfse", bw);
                var tm = Campo<System.Windows.Forms.Timer>(p, "tmVerificaNfse");
                Chama(p, "tmVerificaNfse_Tick", null, EventArgs.Empty);
                // Pumps messages for up to 600 × 50 ms = 30 s until the timer is enabled again.
                // DoEvents lets the worker's completion run on this thread. The assert below tells
                // a timeout apart from a finished pass.
                for (int i = 0; i < 600 && !tm.Enabled; i++) { Application.DoEvents(); Thread.Sleep(50); }
                Assert.True(tm.Enabled);
                reg = Ler(s, "empresa/registro-nfse.xml");
                Assert.Equal("true", (string)reg.Elements("envio").Single(e => (string)e.Attribute("id") == "90").Attribute("retornoLote"));
                // The notes of the earlier batch are recorded again, now under send 90.
                Assert.Equal(new[] { "101", "102" }, reg.Elements("retorno").Where(r => (string)r.Attribute("envioId") == "90").Select(r => (string)r.Attribute("NumeroRPS")));
            }
        }

        [Fact]
        public void CancelarNFse_cancela_na_prefeitura_e_registra_no_servidor()
        {
            using (var s = new Servidor())
            {
                // Seeds the city with one batch holding note 7, which the cancellation looks up.
                Por(s, "cidades/dsf.xml", "<dsf><lote numero=\"1\"><Nota NumeroNota=\"7\" CodigoVerificacao=\"AB12CD34\" InscricaoMunicipalPrestador=\"123456\" SerieRPS=\"NF\" NumeroRPS=\"101\" DataEmissaoRPS=\"2024-05-10T10:00:00\"/></lote></dsf>");
                var p = Principal(s);
                // The second request for the same note is refused by the city: nothing more is recorded.
                for (int i = 0; i < 2; i++)
                {
                    // The callback given to Quando enters note 7, arranges for the confirmation
                    // box's Yes button to be pressed, and sends.
                    Quando(f => f is frmCancelarNFse, f =>
                    {
                        Campo<TextBox>(f, "txtNumero").Text = "7";
                        // The Yes button is found either by its DialogResult or by its caption
                        // with the mnemonic ampersand removed.
                        Quando(m => m.GetType().Name == "MessageBoxForm", m => m.Controls.OfType<Button>().First(b => b.DialogResult == DialogResult.Yes || b.Text.Replace("&", "") == "Yes").PerformClick());
                        Chama(f, "btnEnviar_Click", f, EventArgs.Empty);
                    });
                    // The menu handler opens the cancellation dialog; each of the two passes goes
                    // through it once.
                    Chama(p, "cancelarNFseToolStripMenuItem_Click", null, EventArgs.Empty);
                }
                // The single note now carries a Cancelada attribute.
                Assert.NotNull(Ler(s, "cidades/dsf.xml").Descendants("Nota").Single().Attribute("Cancelada"));
                // Only one cancellation is recorded, though two were requested.
                Assert.Equal("7", (string)Ler(s, "empresa/registro-nfse.xml").Elements("cancelamento").Single().Attribute("numeroNFSe"));
                // The log holds the success first and the refusal second.
                Assert.Equal("Retorno: NFS-e 7 cancelada com sucesso.", Log(p)[0]);
                Assert.StartsWith("Retorno: ERRO NO CANCELAMENTO DA NFS-e 7: 1302", Log(p)[1]);
            }
        }

        // One RPS line of the text layout (47 fields; empty ones take NFSeTxt's defaults).
        static string LinhaRps(int numero, string cpf) =>
            string.Join("|", Enumerable.Range(0, 47).Select(i => i == 0 ? "1" : i == 5 ? numero.ToString() : i == 6 ? "10/05/2024" : i == 14 ? cpf : i == 25 ? "620" : i == 26 ? "2.5" : ""));

        [Fact]
        public void Importacao_de_RPS_em_texto_emite_as_notas_e_guarda_o_arquivo()
        {
            using (var s = new Servidor())
            {
                // The server's company list marks the emitter as Estacionamento.
                Por(s, "empresa/empresa.xml", "<empresas><Empresa CNPJ=\"11.222.333/0001-81\" Estacionamento=\"true\"/></empresas>");
                // As the README sets it up under MONO_IOMAP: the folder C:/RPS, and C:\RPS linked to it.
                string pasta = Path.GetFullPath("C:/RPS");
                // Deletes any leftover link or folder, then builds them again, so each run starts
                // with an empty import folder.
                Sh(@"rm -rf C:?RPS C:; mkdir -p C:/RPS; ln -s C:/RPS 'C:\RPS'");
                try
                {
                    // A fractional quantity and a deduction; the item with quantity 0 is a slip the import drops.
                    File.WriteAllLines(Path.Combine(pasta, "caixa1.txt"), new[] { LinhaRps(501, "12345678909"), "2|Estacionamento avulso|1.5|10.00|15.00", "2|Lavagem|0|30.00|0.00",
                        "3|Valor|Materiais||0|0|0|5.00", LinhaRps(502, ""), "2|Mensalidade|1|200.00|200.00" });
                    var p = Principal(s, true);
                    Chama(p, "tmImportaNFSe_Tick", null, EventArgs.Empty);

                    var lote = Ler(s, "cidades/dsf.xml").Element("lote");
                    Assert.Empty(lote.Elements("Erro"));
                    // RPS 502 is one item of 1 × 200.00.
                    Assert.Equal(new[] { "501:15.00", "502:200.00" }, lote.Elements("Nota").Select(n => n.Attribute("NumeroRPS").Value + ":" + n.Attribute("Valor").Value));
                    Assert.Equal("5.00", (string)lote.Attribute("ValorTotalDeducoes"));
                    // The import folder is left empty after a successful pass.
                    Assert.Empty(Directory.GetFiles(pasta));
                    // Exactly one text file ends up anywhere under the server folder, and it holds
                    // the imported lines.
                    Assert.Contains("2|Mensalidade", File.ReadAllText(Directory.GetFiles(s.Pasta, "*.txt", SearchOption.AllDirectories).Single()));
                    Assert.Contains("NFS-e ENVIADA COM SUCESSO: 2 notas fiscais de serviço foram enviadas com sucesso!", Log(p));
                    Assert.Equal(60000, Campo<System.Windows.Forms.Timer>(p, "tmImportaNFSe").Interval);
                    // Without the certificate the import fails, and sending runs again.
                    Campo<frmConfiguracao>(p, "_configuracao").config.Certificado = "SEM CERTIFICADO";
                    // The failure surfaces wrapped in TargetInvocationException because the
                    // handler is called by reflection.
                    Assert.Throws<System.Reflection.TargetInvocationException>(() => Chama(p, "tmImportaNFSe_Tick", null, EventArgs.Empty));
                    Assert.True(Campo<System.Windows.Forms.Timer>(p, "tmImportaNFSe").Enabled);
                }
                finally { Sh("rm -rf C:?RPS C:"); }
            }
        }

        [Fact]
        public void Lote_Abrasf_assinado_recebe_o_protocolo_da_prefeitura()
        {
            using (var s = new Servidor())
            {
                // Finds the signing certificate by its subject name.
                var cert = new NF_e_lib.NFeLib().FindCertBySubjectName("EMPRESA TESTE LTDA");
                Func<string, Lote> novo = cnpj =>
                {
                    // Each call builds a new batch with the given CNPJ, the same municipal
                    // registration and the same certificate.
                    var l = new Lote(cnpj, "123456", cert) { Url = s.Base + "nfse.asmx" };
                    // Builds two RPS: Id R1 and R2, numbers 1 and 2, series A, with values 100 and
                    // 200 at rate 0.05.
                    for (int n = 1; n <= 2; n++)
                        l.Rps.Add(new Rps { Id = "R" + n, IdentificacaoRps = new IdentificacaoRPS { Numero = n, Serie = "A", Tipo = 1 }, DataEmissao = new DateTime(2024, 5, 10), StatusRps = 1,
                            Servico = new DadosServico { Valores = new ValoresServico { ValorServicos = 100m * n, BaseCalculo = 100m * n, Aliquota = 0.05m }, ItemListaServico = "14.01", CodigoCnae = "4520001",
                                CodigoTributacaoMunicipio = "1401", Discriminacao = "Revisao " + n, CodigoMunicipio = "3509502" } });
                    return l;
                };
                var lote = novo("11222333000181");
                // GetDocument returns the signed batch XML.
                var doc = lote.GetDocument();
                Assert.Equal(2, doc.GetElementsByTagName("Rps").Count);
                // Each RPS keeps the one signature of its InfRps, and the batch gets its own.
                Assert.Equal(new[] { "Rps", "Rps", "LoteRps" }, doc.GetElementsByTagName("Signature", System.Security.Cryptography.Xml.SignedXml.XmlDsigNamespaceUrl).Cast<System.Xml.XmlNode>().Select(x => x.ParentNode.Name));
                // Enviar fills Protocolo, which names the server's record for this batch.
                lote.Enviar();
                Assert.Equal(2, Ler(s, "nfse-abrasf/lotes/" + lote.Protocolo + ".xml").Element("Notas").Elements("Numero").Count());
                // The same RPS sent again: the city answers the batch with errors and issues no note.
                var repetido = novo("11222333000181");
                repetido.Enviar();
                var reg = Ler(s, "nfse-abrasf/lotes/" + repetido.Protocolo + ".xml");
                // The record for the repeated batch has Situacao "3" and holds no notes.
                Assert.Equal("3", reg.Element("Situacao").Value);
                Assert.Empty(reg.Element("Notas").Elements());
            }
        }
    }
}

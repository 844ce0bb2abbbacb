// The CT-e jobs against the stand-in servers (stubs/Servidores: SEFAZ CT-e, ServCT_e, SMTP): the program's batch
// (Notas Fiscais › Gera Lote de CT-e, frmPrincipal → telrevan) and telrevan's public calls. HKCU\cte (Mono's file
// registry) is written as the program writes it, with the URLs at the stand-in, and put back afterwards.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using NF_e;
using NF_e.ServidorCTe;
using Xunit;
using static NFe.Tests.TelrevanTests;

namespace NFe.Tests
{
    /// <summary>
    /// Test classes in one xUnit collection run one after another rather than in parallel, which
    /// matters because each RegistroCte rewrites the same HKCU\cte key.
    /// </summary>
    [CollectionDefinition("HKCU cte")] public class ColecaoCte { }

    /// <summary>Puts HKCU\cte (and its eMail key) as given, and back as it was on Dispose.</summary>
    sealed class RegistroCte : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so these snapshots are taken before
        /// the key is deleted. A key that is missing gives null, and Dispose then leaves it absent.
        /// </summary>
        readonly Dictionary<string, object> cte = Ler("cte"), email = Ler("cte\\eMail");
        public RegistroCte(Dictionary<string, object> valores, Dictionary<string, object> mail = null)
        {
            // Deleting first keeps any value from an earlier configuration from surviving beside
            // the given ones. The false argument makes this a no-op when the key is missing.
            Registry.CurrentUser.DeleteSubKeyTree("cte", false);
            Gravar("cte", valores);
            // Without mail values the eMail subkey stays absent, because the tree delete above
            // removed it.
            if (mail != null) Gravar("cte\\eMail", mail);
        }
        /// <summary>
        /// Copies every value of the key by name, or returns null when the key does not exist.
        /// </summary>
        static Dictionary<string, object> Ler(string k) { using (var r = Registry.CurrentUser.OpenSubKey(k)) return r?.GetValueNames().ToDictionary(n => n, n => r.GetValue(n)); }
        /// <summary>
        /// CreateSubKey opens the key or creates it, so the values are added to whatever the key
        /// already holds.
        /// </summary>
        static void Gravar(string k, Dictionary<string, object> v) { using (var r = Registry.CurrentUser.CreateSubKey(k)) foreach (var p in v) r.SetValue(p.Key, p.Value); }
        public void Dispose()
        {
            // Restores by wiping the test's values and rewriting the snapshots; a key that was
            // absent before stays absent.
            Registry.CurrentUser.DeleteSubKeyTree("cte", false);
            if (cte != null) Gravar("cte", cte);
            if (email != null) Gravar("cte\\eMail", email);
        }
    }

    /// <summary>
    /// One Servidor fixture is shared by every test in the class. The collection keeps this class
    /// from running alongside any other class that touches HKCU\cte.
    /// </summary>
    [Collection("HKCU cte")]
    public class CTeJobsTests : IClassFixture<Servidor>, IDisposable
    {
        /// <summary>
        /// Lets reflection reach private fields and handlers of the program's forms.
        /// </summary>
        const BindingFlags Todos = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        readonly Servidor s;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder, which
        /// Dispose deletes.
        /// </summary>
        readonly string pasta = Path.Combine(Path.GetTempPath(), "cte-" + Guid.NewGuid().ToString("N"));
        readonly telrevan.telrevan cte = new telrevan.telrevan();
        readonly RegistroCte registro;
        /// <summary>
        /// Holds the thread's culture from before the constructor switches it, so Dispose can put
        /// it back.
        /// </summary>
        readonly System.Globalization.CultureInfo cultura = System.Threading.Thread.CurrentThread.CurrentCulture;

        public CTeJobsTests(Servidor s)
        {
            this.s = s;
            // The native DACTE/CC-e stand-ins, beside telrevan.dll wherever the runner copied it.
            string lib = Path.GetDirectoryName(typeof(telrevan.telrevan).Assembly.Location);
            // Copies only files that are not already there, because a later test instance would
            // otherwise fail on File.Copy over an existing file.
            foreach (string so in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "lib*.so"))
                if (!File.Exists(Path.Combine(lib, Path.GetFileName(so)))) File.Copy(so, Path.Combine(lib, Path.GetFileName(so)));
            // The program's users run it in pt-BR, and GeraCTe formats amounts through it.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-BR");
            // The library's folder tree as it ships beside telrevan (cte\arquivos, lotes, retornos, schemas...).
            string origem = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cte");
            // Mirrors the cte tree under pasta/cte and keeps relative paths, so
            // origem/schemas/cte_v2.00.xsd becomes pasta/cte/schemas/cte_v2.00.xsd. Each test then
            // writes into its own copy.
            foreach (string f in Directory.GetFiles(origem, "*", SearchOption.AllDirectories))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(pasta + "/cte" + f.Substring(origem.Length)));
                File.Copy(f, pasta + "/cte" + f.Substring(origem.Length));
            }
            // Ambiente is stored as an integer and every other value as a string. CNPJ and IE keep
            // their punctuation, and NoSerieCertificado comes from the certificate Certificado
            // finds.
            var v = new Dictionary<string, object> { { "Ambiente", 2 }, { "AtivaTrace", "0" }, { "AvisoCertificado", "30" }, { "CNPJ", "11.222.333/0001-81" },
                { "IE", "123.456.789.110" }, { "Modelo", "57" }, { "Serie", "1" }, { "UnidadeFederada", "SP" }, { "UnidadeFederadaCodigo", "35" }, { "VerProc", "2.00" },
                { "PathPrincipal", pasta + "\\" }, { "NoSerieCertificado", Certificado().SerialNumber }, { "DacteLogo", pasta + "\\cte\\schemas\\cte_v2.00.xsd" },
                { "DataPacket", pasta + "\\cte\\schemas\\cte_v2.00.xsd" }, { "DataPacket-FS", pasta + "\\cte\\schemas\\cte_v2.00.xsd" } };
            // Every web service URL points at the test server under cte/2/. For example,
            // CteStatusServico becomes Base + cte/2/cteStatusServico.asmx, a value the last test
            // overwrites.
            foreach (string w in new[] { "Cancelamento", "Consulta", "Inutilizacao", "Recepcao", "RecepcaoEvento", "RetRecepcao", "StatusServico" })
                v["Cte" + w] = s.Base + "cte/2/cte" + w + ".asmx";
            // The eMail subkey points SMTP at the test server's port on localhost, with SSL off.
            registro = new RegistroCte(v, new Dictionary<string, object> { { "eMail", "cte@empresa.example" }, { "NomeExibicao", "EMPRESA TESTE" },
                { "Porta", s.Smtp.ToString() }, { "Senha", "x" }, { "ServidorSMTP", "localhost" }, { "SSL", "0" } });
        }

        /// <summary>
        /// Undoes the constructor in reverse order: first the culture, then the registry, then the
        /// copied folder.
        /// </summary>
        public void Dispose() { System.Threading.Thread.CurrentThread.CurrentCulture = cultura; registro.Dispose(); Directory.Delete(pasta, true); }

        /// <summary>
        /// Takes the first certificate in the user's store whose subject matches. If the store
        /// holds none, the [0] index throws, and every test in the class fails at construction.
        /// </summary>
        static X509Certificate2 Certificado()
        {
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            try { return store.Certificates.Find(X509FindType.FindBySubjectName, "EMPRESA TESTE LTDA", false)[0]; } finally { store.Close(); }
        }

        /// <summary>
        /// Paths into the copied cte tree, joined with backslashes.
        /// </summary>
        string Arquivo(string nome) => pasta + "\\cte\\" + nome;
        /// <summary>
        /// Builds the ide section as one pipe-joined line. The number goes both into the code field
        /// ("1000" plus four digits, so 201 gives 10000201) and into a field of its own.
        /// </summary>
        static string Ide(int numero) => string.Join("|", V(61, "1000" + numero.ToString("D4"), "5353", "PRESTACAO DE SERVICO", "0", "1", numero.ToString(), "2024-05-10T10:00:00", "1", "0",
            "3550308", "SAO PAULO", "SP", "01", "0", "3550308", "SAO PAULO", "SP", "3304557", "RIO DE JANEIRO", "RJ", "1", "0"));
        const string Emit = "EMPRESA TESTE LTDA|TESTE|RUA A|10||CENTRO|3550308|SAO PAULO|01001-000|1133334444|SP";
        const string Rem = "99.888.777/0001-66|123456789110|REMETENTE LTDA||RUA B|20|CENTRO|3550308|SAO PAULO|01001000|SP||||||||";
        const string Dest = "55444333000122|DESTINATARIO SA||RUA C|30||CENTRO|3304557|RIO DE JANEIRO|20040030|RJ||1058|987654321098";
        /// <summary>
        /// One referenced document key. It fills column 12 of GeraCTe's document table and the
        /// batch test's nfe element, and is then looked for in the processed XML.
        /// </summary>
        const string Chave = "35240599888777000166550010000000111000000112";

        /// <summary>GeraCTe with the sections the company service hands over (ide changed by muda); returns the key.</summary>
        string Gerar(int numero, Action<string[]> muda = null)
        {
            // Splits the line back into an array so that muda can change single fields by index
            // before GeraCTe sees them.
            string[] ide = Ide(numero).Split('|');
            muda?.Invoke(ide);
            // Every section is a positional string array. The document table has one row whose
            // only non-empty cell, at index 12, is Chave.
            return cte.GeraCTe(ide, Emit.Split('|'), Rem.Split('|'), new string[,] { { "", "", "", "", "", "", "", "", "", "", "", "", Chave, "", "", "", "", "" } },
                V(12), V(12), Dest.Split('|'), V(4, "150.00", "150.00"), V(7, "00", "150.00", "12.00", "18.00"), V(3, "1000.00", "PECAS"), new string[,] { { "01", "PESO BRUTO", "10.5" } },
                new string[0, 8], V(20), V(5), V(33, "12345678", "2024-05-11", "1"), V(2, "JOSE", "12345678909"), V(4), V(6), V(4), V(3), V(2), true);
        }

        /// <summary>A new CT-e through GeraCTe, signing, the batch, reception, receipt and query; returns key and protocol.</summary>
        string[] Autorizar(int numero)
        {
            // Each step feeds the next: the generated file named CTe plus the key, its signed copy
            // under assinado, the batch file name returned by GerarLote, and then the receipt
            // number taken from the reception reply.
            string ch = Gerar(numero);
            Assert.True(cte.ValidarArquivoXML(Arquivo("arquivos\\CTe" + ch + ".xml"), "cte_v2.00.xsd", false));
            Assert.Contains("sucesso", cte.AssinarArquivoXML(Arquivo("arquivos\\CTe" + ch + ".xml"), "infCte"));
            // The batch number equals the CT-e number, so each test builds a distinct batch.
            string lote = cte.GerarLote(Arquivo("arquivos\\assinado\\CTe" + ch + "-assinado.xml"), numero);
            string rec = cte.CTeRecepcao(lote);
            Assert.Contains("<cStat>103</cStat>", rec);
            // The receipt query must return this key, which ties the reply to the batch just sent.
            string ret = cte.CTeRetRecepcao(Regex.Match(rec, "<nRec>(\\d+)</nRec>").Groups[1].Value);
            Assert.Contains("<chCTe>" + ch + "</chCTe>", ret);
            Assert.Contains("<cStat>100</cStat>", ret);
            Assert.Contains("<cStat>100</cStat>", cte.CTeConsulta(ch));
            // Returns {key, protocol}, with the protocol taken from the receipt reply rather than
            // from the later query.
            return new[] { ch, Regex.Match(ret, "<nProt>(\\d+)</nProt>").Groups[1].Value };
        }

        /// <summary>
        /// Runs the batch menu handler of frmPrincipal without showing the form. Two pending CT-e
        /// records are written under the server's empresa/cte folder, and the handler is expected
        /// to generate, send and query each.
        /// </summary>
        [Fact]
        public void GeraLoteDeCTe_envia_cada_CTe_pendente_e_consulta_sua_autorizacao()
        {
            // Each record holds the same sections Gerar uses, as pipe-separated text. The rodo
            // section ends in 29 pipes for its empty fields, and there are two moto elements so
            // the test can check that both drivers are kept.
            foreach (int n in new[] { 101, 102 })
                File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(s.Pasta, "empresa/cte")).FullName, n + ".xml"), string.Format(
                    "<cte ID=\"{0}\" CNPJ_Emitente=\"11.222.333/0001-81\" Numero=\"{0}\" Serie=\"1\" IDCARGA=\"{0}\" IDOCC=\"{0}\"><ide>{1}</ide><emit>{2}</emit><rem>{3}</rem>" +
                    "<exped>|||||||||||</exped><receb>|||||||||||</receb><dest>{4}</dest><vPrest>150.00|150.00||</vPrest><imp>00|150.00|12.00|18.00|||</imp>" +
                    "<rodo>12345678|2024-05-11|1|{5}</rodo><infCTeNorm>1000.00|PECAS|</infCTeNorm><infQ CodUnid=\"01\" TipoMedida=\"PESO BRUTO\" Qtd=\"10.5\"/>" +
                    "<moto Nome=\"JOSE\" CPF=\"12345678909\"/><moto Nome=\"MARIA\" CPF=\"98765432100\"/><nfe>{6}</nfe></cte>", n, Ide(n), Emit, Rem, Dest, new string('|', 29), Chave));
            // GetUninitializedObject skips the constructor, so no controls are built; only the
            // fields assigned below exist on this object.
            var principal = (frmPrincipal)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(frmPrincipal));
            var config = new frmConfiguracao();
            // Edits the configuration form's private dataset in place and leaves exactly one Geral
            // row.
            var cfg = (configuracao)config.GetType().GetField("_cfg", Todos).GetValue(config);
            cfg.Geral.Rows.Clear();
            var row = cfg.Geral.NewGeralRow();
            // Points the company web service at the test server, environment 2, with
            // GeracaoLoteAutomatica set. The final assertion expects tmGeraLote to be enabled
            // after the run.
            row.WebserviceCTe = s.Base + "servct-e.asmx"; row.Certificado = "EMPRESA TESTE LTDA"; row.Ambiente = 2; row.GeracaoLoteAutomatica = true;
            cfg.Geral.AddGeralRow(row);
            var emitentes = new emitentes();
            // Adds a single empty company row, so the emitter table is not empty.
            emitentes.Empresas.AddEmpresasRow(emitentes.Empresas.NewEmpresasRow());
            // The handler writes its events into this list; the test reads subitem 2 of each item.
            var log = new ListView();
            var campos = new Dictionary<string, object> { { "_configuracao", config }, { "_emitentes", emitentes }, { "lvEventos", log },
                { "_wsCte", new ServCT_e { Url = s.Base + "servct-e.asmx" } }, { "tmGeraLote", new Timer() }, { "timerEnvioTab", new Timer() } };
            // Each key must match a frmPrincipal field name exactly. GetField returns null for an
            // unknown name, and SetValue then throws.
            foreach (var c in campos) typeof(frmPrincipal).GetField(c.Key, Todos).SetValue(principal, c.Value);

            // Calls the handler directly on the test thread, with a null sender and empty event
            // args.
            typeof(frmPrincipal).GetMethod("geraLoteDeCTeToolStripMenuItem_Click", Todos).Invoke(principal, new object[] { null, EventArgs.Empty });

            // Processed files are named by key, and the nine characters from index 25 hold the
            // number; for example, 000000101 parses to 101. The 0000001 prefix keeps only numbers
            // 100 to 199.
            string[] chaves = Directory.GetFiles(Path.Combine(s.Pasta, "cte"), "*.xml").Select(Path.GetFileNameWithoutExtension).Where(x => x.Substring(25, 9).StartsWith("0000001")).OrderBy(x => x).ToArray();
            // Exactly these two numbers are expected, so each pending record was sent once.
            Assert.Equal(new[] { "101", "102" }, chaves.Select(x => int.Parse(x.Substring(25, 9)).ToString()));
            var proc = new XmlDocument();
            proc.Load(Path.Combine(s.Pasta, "cte", chaves[0] + ".xml"));
            // Both drivers from the record reach the processed CT-e, in their original order.
            Assert.Equal("JOSE,MARIA", string.Join(",", proc.GetElementsByTagName("moto").Cast<XmlElement>().Select(m => m["xNome"].InnerText)));
            Assert.Equal(Chave, proc.GetElementsByTagName("chave")[0].InnerText);
            // Joins the text column of every log item so that one regex can count the replies.
            string texto = string.Join("\n", log.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text));
            // Expects two query replies with code 100, one per CT-e. Each match must fit within
            // one log item, because . does not match the newline that joins the items.
            Assert.Equal(2, Regex.Matches(texto, "<retConsSitCTe.*<cStat>100</cStat>").Count);
            // The second CT-e's file is expected under arquivos\gerados in the copied tree.
            Assert.True(File.Exists(Arquivo("arquivos\\gerados\\CTe" + chaves[1] + ".xml")));
            // The batch timer is expected to be running after the handler returns.
            Assert.True(((Timer)campos["tmGeraLote"]).Enabled);
        }

        /// <summary>
        /// Authorizes one CT-e, builds its cteProc through DistribuicaoCTe and prints its DACTE.
        /// </summary>
        [Fact]
        public void Telrevan_envia_lote_de_CTe_le_recibo_e_consulta_e_distribui_com_DACTE()
        {
            string[] aut = Autorizar(201);
            // Returns the path of the processed file, which is read back below.
            string proc = cte.DistribuicaoCTe(aut[0]);
            var doc = new XmlDocument();
            doc.LoadXml(File.ReadAllText(proc));
            Assert.Equal("cteProc", doc.DocumentElement.LocalName);
            // The Id of infCte is CTe followed by the key.
            Assert.Equal("CTe" + aut[0], ((XmlElement)doc.GetElementsByTagName("infCte")[0]).GetAttribute("Id"));
            // The protocol inside protCTe must match the one from the receipt reply.
            Assert.Equal(aut[1], doc.GetElementsByTagName("protCTe")[0]["infProt"]["nProt"].InnerText);
            // The output file is checked as plain text for DACTE followed by the document Id.
            Assert.True(cte.DACTE(proc, pasta + "/dacte.pdf", 1, false));
            Assert.Contains("DACTE " + "CTe" + aut[0], File.ReadAllText(pasta + "/dacte.pdf"));
        }

        [Fact]
        public void Telrevan_registra_CCe_cancelamento_e_inutilizacao()
        {
            string[] aut = Autorizar(301);
            // A status query runs first, against the same server URLs set in the registry.
            Assert.Contains("<cStat>107</cStat>", cte.CTeStatusServico());
            // Corrects field xObs of group ide with the given text.
            Assert.Contains("<cStat>135</cStat>", cte.GeraCCe(aut[0], "1", "ide", "xObs", "ENTREGA NO DEPOSITO"));
            // The event file goes into a folder named 20 plus four characters of the key from
            // index 2, so 2405 gives 202405.
            string cce = Arquivo("arquivos\\procCTe\\20" + aut[0].Substring(2, 4) + "\\110110-" + aut[0] + "-procEventoCTe.xml");
            Assert.Contains("<nProt>", File.ReadAllText(cce));
            // Prints the correction letter from the procEvento file written above.
            Assert.True(cte.impCCe(cce, pasta + "/cce.pdf", 0));
            // Cancellation as an event needs the protocol returned at authorization.
            Assert.Contains("<cStat>135</cStat>", cte.CTeCancelamentoEvento("1", aut[0], "1", aut[1], "Prestacao nao realizada"));
            // The signed request carries the CNPJ as digits only, although the registry holds it
            // with punctuation.
            Assert.Contains("<CNPJ>11222333000181</CNPJ>", File.ReadAllText(Arquivo("arquivos\\assinado\\cancelamento\\" + aut[0] + "-ped-can-assinado.xml")));
            // This path uses lower-case proccte and procEventocte, unlike the CC-e path above; on
            // a case-sensitive file system those are distinct names.
            Assert.True(File.Exists(Arquivo("arquivos\\proccte\\20" + aut[0].Substring(2, 4) + "\\Cancelamento-" + aut[0] + "-procEventocte.xml")));
            // The layout before events says the same CT-e is already cancelled.
            Assert.Contains("<cStat>218</cStat>", cte.CTeCancelamento(aut[0], aut[1], "Prestacao nao realizada"));
            // A justification under 15 characters returns this plain message instead of an XML
            // reply.
            Assert.Equal("A justificativa deve ter no mínimo 15 caracteres.", cte.CTeInutilizacao("2024", "350", "360", "curta"));
            // The range 350 to 360 is accepted, and a later request for 355, which lies inside it,
            // gets code 256.
            Assert.Contains("<cStat>102</cStat>", cte.CTeInutilizacao("2024", "350", "360", "Numeracao pulada no sistema"));
            Assert.Contains("<cStat>256</cStat>", cte.CTeInutilizacao("2024", "355", "355", "Numeracao pulada no sistema"));
        }

        [Fact]
        public void Telrevan_envia_email_e_valida_o_registro()
        {
            // Any file works as the attachment; only its name is checked in the message.
            File.WriteAllText(pasta + "/anexo.txt", "DACTE");
            Assert.True(cte.EnviaEmail("cliente@destino.example", "CT-e 401", "<b>CT-e</b>", pasta + "/anexo.txt"));
            // The server stores each received mail as a file under emails. Single picks the one
            // with this subject and fails if none or several contain it.
            string eml = File.ReadAllText(Directory.GetFiles(Path.Combine(s.Pasta, "emails")).Single(f => File.ReadAllText(f).Contains("CT-e 401")));
            Assert.Contains("cliente@destino.example", eml);
            // A standard read-receipt request header, addressed to the configured sender.
            Assert.Contains("Disposition-Notification-To: <cte@empresa.example>", eml);
            Assert.Contains("anexo.txt", eml);

            // The licence values (val-ASS, val-MD5) come only from the program's first run; the rest is right.
            string texto = null;
            // Polls every 100 ms for an open frmMsg, because the call below shows it and returns
            // only after it closes. The tick copies its text and closes the form.
            var t = new Timer { Interval = 100 };
            t.Tick += (o, e) => { var f = Application.OpenForms.OfType<telrevan.frmMsg>().FirstOrDefault(); if (f == null) return; t.Stop(); texto = f.txtMsg.Text; f.Close(); };
            t.Start();
            // Validation fails on the two missing licence values checked below.
            Assert.False(telrevan.util.ValidaRegistro());
            Assert.StartsWith("Atenção! 2 erro(s)", texto);
            Assert.Contains("'Val-ASS' não foi localizado", texto);
            Assert.Contains("'Val-MD5' não foi localizado", texto);
        }

        /// <summary>
        /// Covers layout details of GeraCTe output, schema validation of a truncated file, and the
        /// replies for an unknown key and for an unreachable URL.
        /// </summary>
        [Fact]
        public void Layout_do_CTe_e_respostas_de_rejeicao()
        {
            // Taker type in ide[21] (ide[20] is retira), delivery without a date, receiver's number without complement.
            string ch = Gerar(501, ide => { ide[20] = "1"; ide[21] = "3"; ide[39] = "SAO PAULO"; ide[43] = "0"; });
            string xml = File.ReadAllText(Arquivo("arquivos\\CTe" + ch + ".xml"));
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            // ide[21] set to 3 becomes the content of toma03.
            Assert.Equal("3", doc.GetElementsByTagName("toma03")[0].InnerText);
            // With the changed ide fields, Entrega holds semData as its only child.
            Assert.Equal("semData", doc.GetElementsByTagName("Entrega")[0].FirstChild.LocalName);
            Assert.Equal(1, doc.GetElementsByTagName("Entrega")[0].ChildNodes.Count);
            // The receiver's number 30 comes from Dest, and its empty complement produces no xCpl
            // element.
            Assert.Equal("30", doc.GetElementsByTagName("enderDest")[0]["nro"].InnerText);
            Assert.Null(doc.GetElementsByTagName("enderDest")[0]["xCpl"]);
            // As left by an error in GeraCTe: the file stops after imp.
            File.WriteAllText(Arquivo("arquivos\\CTe" + ch + ".xml"), xml.Substring(0, xml.IndexOf("<infCTeNorm>")) + "</infCte></CTe>");
            // The file, cut at infCTeNorm and closed by hand, is still well-formed, so it fails
            // only on the schema.
            Assert.False(cte.ValidarArquivoXML(Arquivo("arquivos\\CTe" + ch + ".xml"), "cte_v2.00.xsd", false));
            // Validation errors are written to retornos\retValidacao.txt in the copied tree.
            Assert.Contains("infCTeNorm", File.ReadAllText(Arquivo("retornos\\retValidacao.txt")));

            // A key SEFAZ does not hold: the query and the event are rejected and no procEvento is written.
            Assert.Contains("<cStat>217</cStat>", cte.CTeConsulta(ch));
            // ch was generated but never sent, so the server holds no record of it.
            Assert.Contains("<cStat>217</cStat>", cte.GeraCCe(ch, "1", "ide", "xObs", "TEXTO"));
            // A rejected event creates no procCTe month folder.
            Assert.False(Directory.Exists(Arquivo("arquivos\\procCTe\\20" + ch.Substring(2, 4))));
            // Port 1 on localhost makes the status call fail to connect. RegistroCte.Dispose later
            // restores the key from its snapshot.
            using (var k = Registry.CurrentUser.OpenSubKey("cte", true)) k.SetValue("CteStatusServico", "http://localhost:1/cte/cteStatusServico.asmx");
            Assert.StartsWith("Erro na comunicação com http://localhost:1/", cte.CTeStatusServico());
        }
    }
}

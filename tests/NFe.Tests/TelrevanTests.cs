/*
 * Tests telrevan's CT-e key, its CT-e XML generation and two text helpers, all driven by the
 * HKCU\cte values that the constructor writes. The constructor creates the cte folder tree under a
 * fresh temporary PathPrincipal, takes a certificate from the user store and snapshots any
 * existing cte values before overwriting them. Dispose puts those values and the culture back.
 * Gerar fills the long positional string arrays through V and calls GeraCTe. The tests then load
 * the XML that GeraCTe wrote, named after the returned key, through Arquivo, and query it with
 * XPath.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Xml;
using Microsoft.Win32;
using Xunit;

namespace NFe.Tests
{
    /// <summary>
    /// telrevan reads HKCU\cte (Mono's file registry here); each test writes the values it reads and a
    /// PathPrincipal of its own, and puts back what was there.
    /// </summary>
    [Collection("HKCU cte")]
    public class TelrevanTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance; xUnit builds one instance per test, so each test gets its own
        /// PathPrincipal.
        /// </summary>
        readonly string pasta = Path.Combine(Path.GetTempPath(), "telrevan-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured before the constructor switches to pt-BR, so Dispose can restore the caller's
        /// culture.
        /// </summary>
        readonly CultureInfo cultura = Thread.CurrentThread.CurrentCulture;
        /// <summary>
        /// The first store match for the subject name; indexing [0] throws if the store holds none.
        /// Its SerialNumber becomes NoSerieCertificado.
        /// </summary>
        readonly X509Certificate2 cert;
        readonly telrevan.telrevan cte = new telrevan.telrevan();
        /// <summary>
        /// Null when HKCU\cte did not exist before the test; Dispose then deletes the key instead
        /// of rewriting values.
        /// </summary>
        readonly System.Collections.Generic.Dictionary<string, object> anterior;

        public TelrevanTests()
        {
            // GeraCTe writes its XML under arquivos inside the cte subfolder of PathPrincipal; the
            // tests read from arquivos.
            foreach (string d in new[] { "arquivos/assinado", "arquivos/gerados", "lotes", "retornos" })
                Directory.CreateDirectory(Path.Combine(pasta, "cte", d));
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            cert = store.Certificates.Find(X509FindType.FindBySubjectName, "EMPRESA TESTE LTDA", false)[0];
            store.Close();
            // Snapshot taken before CreateSubKey below overwrites the same names.
            using (RegistryKey k = Registry.CurrentUser.OpenSubKey("cte"))
                anterior = k?.GetValueNames().ToDictionary(n => n, n => k.GetValue(n));
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey("cte"))
            {
                // CNPJ and IE keep their masks here; the key and the dest CNPJ assertions show
                // them as digits only.
                k.SetValue("UnidadeFederada", "SP"); k.SetValue("CNPJ", "11.222.333/0001-81"); k.SetValue("IE", "123.456.789.110");
                k.SetValue("Modelo", "57"); k.SetValue("Serie", "1"); k.SetValue("VerProc", "2.00"); k.SetValue("Ambiente", "2");
                k.SetValue("PathPrincipal", pasta + "/"); k.SetValue("NoSerieCertificado", cert.SerialNumber); k.SetValue("AtivaTrace", "0");
            }
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = cultura;
            Directory.Delete(pasta, true);
            // Restores each saved name by rewriting its value; the key is removed only when it was
            // absent at the start.
            if (anterior == null) Registry.CurrentUser.DeleteSubKeyTree("cte", false);
            else using (RegistryKey k = Registry.CurrentUser.CreateSubKey("cte")) foreach (var v in anterior) k.SetValue(v.Key, v.Value);
        }

        // The paths as telrevan builds them; XmlDocument.Load would read them as URIs.
        string Arquivo(string nome) => pasta + "/" + "\\cte\\" + nome;

        /// <summary>
        /// Pads inicio with empty strings to length n, e.g. V(4, "a") gives {"a","","",""}. An n
        /// smaller than inicio.Length makes Enumerable.Repeat throw.
        /// </summary>
        internal static string[] V(int n, params string[] inicio) => inicio.Concat(Enumerable.Repeat("", n - inicio.Length)).ToArray();

        /// <summary>GeraCTe with one sender, the given document rows and optional groups; returns the key.</summary>
        string Gerar(string[,] remInfNF, string[,] docAnt, string[] rodo = null, string[] peri = null, string[] veicNovos = null, string[] cobr = null, string[] dup = null, Action<string[]> muda = null,
            string[] emit = null, string[] dest = null, string[] rodoMoto = null, string[] rem = null)
        {
            // Sixty-one identification fields. The first is the numeric code that ends the key
            // (12345678 in the key test), and the seventh is the issue date, whose year and month
            // go into the key.
            string[] ide = V(61, "12345678", "5353", "PRESTACAO DE SERVICO", "0", "1", "123", "2024-05-10T10:00:00", "1", "0", "3550308", "SAO PAULO", "SP", "01", "0",
                "3550308", "SAO PAULO", "SP", "3304557", "RIO DE JANEIRO", "RJ", "0", "0");
            // Lets a test overwrite ide entries by index before generation, e.g. ide[0] = "123"
            // for a short code.
            muda?.Invoke(ide);
            emit = emit ?? V(10, "EMPRESA TESTE LTDA", "TESTE", "RUA A", "10", "", "CENTRO", "3550308", "SAO PAULO", "01001-000", "(11) 3333-4444");
            rem = rem ?? V(27, "11222333/0001-81", "123456789110", "REMETENTE", "", "RUA B", "20", "CENTRO", "3550308", "SAO PAULO", "01001000", "SP");
            // Every group is positional; the 1.03 case passes a 39-field rodo where the default is
            // 33.
            return cte.GeraCTe(ide, emit, rem, remInfNF, V(12), V(12), dest ?? V(14), V(4, "150.00", "150.00", "FRETE", "150.00"), V(7, "00", "150.00", "12.00", "18.00"),
                V(3, "1000.00", "PECAS"), new string[,] { { "01", "PESO", "10.5" } }, docAnt, new string[0], V(5), rodo ?? V(33, "12345678", "2024-05-11", "0"), rodoMoto ?? V(2),
                peri ?? V(4), veicNovos ?? V(6), cobr ?? V(4), dup ?? V(3), V(2), true);
        }

        /// <summary>
        /// Modulo 11 with weights 2 to 9 taken from the rightmost digit and cycling. For "12": 2*2
        /// + 1*3 = 7, 11 - 7 = 4. Results of 10 or 11 give 0.
        /// </summary>
        static int DV(string chave)
        {
            int soma = 0;
            for (int i = chave.Length - 1, p = 2; i >= 0; i--, p = p == 9 ? 2 : p + 1) soma += (chave[i] - '0') * p;
            int dv = 11 - soma % 11;
            return dv >= 10 ? 0 : dv;
        }

        [Fact]
        public void ChaveCTeTem44DigitosComDigitoVerificadorCerto()
        {
            // HKCU\cte holds the CNPJ with its mask, as the program's first run writes it.
            string chave = cte.ChaveCTe("2024-05-10T10:00:00", 123, "1", 12345678);
            // 35, 2405 from the date, the unmasked CNPJ, model 57, series 001, number 000000123,
            // the "1" argument and the code 12345678.
            Assert.Equal("3524051122233300018157001000000123112345678", chave.Substring(0, 43));
            Assert.Equal(DV(chave.Substring(0, 43)).ToString(), chave.Substring(43));
        }

        [Fact]
        public void GeraCTeEscreveCadaParteDasListasEmSeuGrupo()
        {
            // Each field holds a semicolon-separated list, one item per occurrence, vehicle or
            // seal. "12345678909;" gives the first vehicle an owner and leaves the second without
            // one.
            string[] rodo = V(33, "12345678", "2024-05-11", "0", "", "1;2", "10;11", "2024-05-01;2024-05-02", "11222333000181;11222333000181", "", "", "", "",
                "", "", "", "1;2", "111;222", "ABC1234;DEF5678", "1000;2000", "5000;6000", "20;30", "0;0", "00;01", "01;02", "01;02", "SP;RJ",
                "12345678909;", "RNTRC1;", "DONO;", "ISENTO;", "SP;", "0;", "L1;L2");
            // The all-null second docAnt row and the empty 0x18 remInfNF lead to no infDoc
            // element.
            string chave = Gerar(new string[0, 18], new[,] { { "12345678909", "ISENTO", "SP", "TRANSPORTADOR", "07", "1", "10", "2024-05-01" }, { null, null, null, null, null, null, null, null } }, rodo, new[] { "1234;5678", "TINTA;COLA", "3;4", "10;20" },
                new[] { "CH1;CH2", "01;02", "AZUL;PRETO", "M1;M2", "100;200", "10;20" }, new[] { "F1;F2", "100;200", "0;0", "100;200" }, new[] { "D1;D2", "2024-06-01;2024-07-01", "50;50" },
                ide => { ide[0] = "123"; ide[36] = "FRAGIL"; ide[43] = "0"; ide[45] = "0"; });
            var doc = new XmlDocument();
            // Backslashes as in telrevan's own names, combined by Arquivo into the same string.
            doc.LoadXml(File.ReadAllText(Arquivo("arquivos\\CTe" + chave + ".xml")));
            var ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("c", "http://www.portalfiscal.inf.br/cte");
            // Joins all matches with commas in document order, so the expected strings fix both
            // the values and their order.
            string Todos(string xpath) => string.Join(",", doc.SelectNodes(xpath, ns).Cast<XmlNode>().Select(n => n.InnerText));

            Assert.Null(doc.SelectSingleNode("//c:infDoc", ns));
            Assert.Equal("10,11", Todos("//c:rodo/c:occ/c:nOcc"));
            Assert.Equal("2024-05-01,2024-05-02", Todos("//c:rodo/c:occ/c:dEmi"));
            Assert.Equal("ABC1234,DEF5678", Todos("//c:rodo/c:veic/c:placa"));
            Assert.Equal("12345678909", Todos("//c:rodo/c:veic[c:RENAVAM='111']/c:prop/c:CPF"));
            // The second vehicle's empty owner CPF yields no prop element at all.
            Assert.Null(doc.SelectSingleNode("//c:rodo/c:veic[c:RENAVAM='222']/c:prop", ns));
            Assert.Equal("L1,L2", Todos("//c:rodo/c:lacRodo/c:nLacre"));
            Assert.Equal("1234,5678", Todos("//c:peri/c:nONU"));
            Assert.Equal("COLA", doc.SelectNodes("//c:peri/c:xNomeAE", ns)[1].InnerText);
            Assert.Equal("CH1,CH2", Todos("//c:veicNovos/c:chassi"));
            Assert.Equal("F1,F2", Todos("//c:cobr/c:fat/c:nFat"));
            Assert.Equal("D1,D2", Todos("//c:dup/c:nDup"));
            // Delivery data and observations without a route.
            Assert.Null(doc.SelectSingleNode("//c:fluxo", ns));
            // An XPath union comes back in document order: semData's tpPer, semHora's tpHor, then
            // xObs.
            Assert.Equal("0,0,FRAGIL", Todos("//c:compl/c:Entrega/c:semData/c:tpPer|//c:compl/c:Entrega/c:semHora/c:tpHor|//c:compl/c:xObs"));
            // A code shorter than the key's is padded as in the key; a previous issuer's CPF goes in CPF.
            Assert.Equal(chave.Substring(35, 8), Todos("//c:ide/c:cCT"));
            Assert.Equal("12345678909", Todos("//c:docAnt/c:emiDocAnt/c:CPF"));

            // The 1.03 layout: a key without PIN and another document, an issuer without number or complement,
            // a receiver's CNPJ with no recebedor, two drivers, a short code.
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey("cte")) k.SetValue("VerProc", "1.03");
            // Rows of 15 fields: the first carries an NF-e key in column 12, the second a type 99
            // document described as RECIBO.
            chave = Gerar(new[,] { { "", "", "", "", "", "", "", "", "", "", "", "35240599888777000166550010000000111000000112", "", "", "" },
                { "", "5", "2024-05-01", "", "", "", "", "", "", "", "", "", "99", "RECIBO", "" } }, new string[0, 8], V(39, "12345678", "2024-05-11", "0"),
                muda: ide => ide[0] = "123", emit: V(11, "EMPRESA TESTE LTDA", "TESTE", "RUA A", "", "", "CENTRO", "3550308", "SAO PAULO", "01001000", "", "SP"),
                dest: V(14, "55.444.333/0001-22", "DESTINATARIO SA", "", "AV C", "30"), rodoMoto: new[] { "JOSE;MARIA", "12345678909;98765432100" },
                rem: V(27, "11222333/0001-81", "123456789110", "REMETENTE", "", "RUA B", "", "CENTRO", "3550308", "SAO PAULO", "01001000", "SP"));
            doc.LoadXml(File.ReadAllText(Arquivo("arquivos\\CTe" + chave + ".xml")));
            // Under 1.03 the code is nine digits ending at position 43, where the 2.00 case used
            // eight from position 35.
            Assert.Equal(chave.Substring(34, 9), Todos("//c:ide/c:cCT"));
            Assert.Equal("35240599888777000166550010000000111000000112", Todos("//c:rem/c:infNF/c:chave"));
            Assert.Equal("RECIBO", Todos("//c:rem/c:infOutros/c:descOutros"));
            // The receiver's masked CNPJ comes out as digits only.
            Assert.Equal("55444333000122", Todos("//c:dest/c:CNPJ"));
            // Issuer, sender and receiver numbers follow their own fields; no complement, phone or ISUF, no element.
            Assert.Equal("0,0,30", Todos("//c:emit/c:enderEmit/c:nro|//c:rem/c:enderReme/c:nro|//c:dest/c:enderDest/c:nro"));
            Assert.Null(doc.SelectSingleNode("//c:emit/c:enderEmit/c:xCpl|//c:dest/c:fone|//c:dest/c:ISUF", ns));
            Assert.Equal("JOSE,MARIA", Todos("//c:rodo/c:moto/c:xNome"));
        }

        [Fact]
        public void LimpaTextoERetiraCaracteresAceitamNulo()
        {
            Assert.Equal("", telrevan.util.LimpaTexto(null));
            Assert.Equal("", telrevan.util.RetiraCaracteres(null));
            // Leading and trailing spaces, dots, slashes and the hyphen are all dropped.
            Assert.Equal("1122233300018", telrevan.util.LimpaTexto(" 11.222.333/0001-8 "));
            // Reserved XML characters come back as entity references.
            Assert.Equal("A &amp; B &lt;", telrevan.util.RetiraCaracteres("A & B <"));
        }
    }
}

// The README's example: the libraries' public calls that NF_e.exe itself does not make,
// against the stand-in servers (stubs/Servidores). Each call is printed on one line with what it gave.
//   Exemplo.exe URL_BASE PASTA      e.g.  Exemplo.exe http://localhost:8080 /tmp/exemplo
// URL_BASE: where Servidores.exe serves (its SMTP sink on the next port). PASTA: a work folder, telrevan's PathPrincipal.
// HKCU\cte, where telrevan reads its settings, is set for the run and put back as it was afterwards.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using NF_e_lib;
using NF_e_lib.SEFAZ;
using NFS_e_Abrasf_Lib.NF;

/// <summary>
/// Each section's calls run in sequence and feed their results forward. A failure is printed by M
/// and returns a default value, so the run keeps going and Main still returns 0.
/// </summary>
static class Program
{
    /// <summary>
    /// Base has no trailing slash, so "/cte/2/" and "/nfse.asmx" can be appended directly. Pasta is
    /// an absolute path and serves as telrevan's PathPrincipal.
    /// </summary>
    static string Base, Pasta;
    /// <summary>
    /// A single telrevan instance serves every CT-e call, so all calls in Telrevan and Autorizar
    /// share its state.
    /// </summary>
    static readonly telrevan.telrevan cte = new telrevan.telrevan();
    /// <summary>
    /// Undo actions for registry changes. Registro inserts each one at index 0, so ForEach replays
    /// them newest first.
    /// </summary>
    static readonly List<Action> desfaz = new List<Action>();

    // Prints "call: result"; a SEFAZ reply as its cStat/xMotivo pairs with nRec and nProt.
    static T M<T>(string chamada, Func<T> f)
    {
        // Any exception from f is caught below. The line then shows "ERRO" and the caller receives
        // default(T), which is null for strings.
        try
        {
            // The raw result is what gets returned. Only the printed text is shortened, so callers
            // can still pull tags out of the full XML.
            T r = f();
            // For example, "<cStat>103</cStat><xMotivo>Lote recebido</xMotivo>" becomes "103 Lote
            // recebido". With several pairs, they are joined by "; ".
            string s = Convert.ToString(r), x = string.Join("; ", Regex.Matches(s ?? "", @"<cStat>(\d+)</cStat>\s*<xMotivo>([^<]*)<").Cast<Match>().Select(m => m.Groups[1] + " " + m.Groups[2]));
            // The right-hand side is evaluated before s is reassigned, so Tag still reads the
            // original XML. A reply with nRec 123 prints "103 Lote recebido, nRec 123".
            if (x != "") s = x + string.Concat(new[] { "nRec", "nProt" }.Where(t => Tag(s, t) != "").Select(t => ", " + t + " " + Tag(s, t)));
            Console.WriteLine(chamada + ": " + s);
            return r;
        }
        catch (Exception ex) { Console.WriteLine(chamada + ": ERRO " + ex.Message); return default(T); }
    }

    /// <summary>
    /// Returns the text of the first matching element only. It gives "" when the tag is absent or
    /// xml is null, which lets a failed call's null flow on into the next call.
    /// </summary>
    static string Tag(string xml, string t) => Regex.Match(xml ?? "", "<" + t + ">([^<]*)</" + t + ">").Groups[1].Value;
    /// <summary>
    /// Uses backslash paths under Pasta\cte, the folder tree that Telrevan copies there.
    /// </summary>
    static string Arq(string nome) => Pasta + "\\cte\\" + nome;
    /// <summary>
    /// Pads to n entries with "". For example, V(4, "150.00", "150.00") yields two values and then
    /// two empty strings. If more than n values are given, Enumerable.Repeat receives a negative
    /// count and throws.
    /// </summary>
    static string[] V(int n, params string[] inicio) => inicio.Concat(Enumerable.Repeat("", n - inicio.Length)).ToArray();

    // Sets values under HKCU\chave; desfaz puts them (or the key's absence) back.
    static void Registro(string chave, params string[] nomeValor)
    {
        // Whether the key existed decides the undo: delete the whole key, or restore each value it
        // had.
        bool existia;
        using (var k = Registry.CurrentUser.OpenSubKey(chave)) existia = k != null;
        // A key that is created here is removed entirely, which also removes every value set
        // below. For that reason no per-value undo is recorded in that case.
        if (!existia) desfaz.Insert(0, () => Registry.CurrentUser.DeleteSubKeyTree(chave, false));
        // Arguments are name/value pairs. An odd count makes nomeValor[i + 1] go out of range
        // after the earlier values have already been written.
        using (var k = Registry.CurrentUser.CreateSubKey(chave))
            for (int i = 0; i < nomeValor.Length; i += 2)
            {
                // nome and antes are declared inside the loop. Each undo lambda therefore captures
                // its own pair, not the last one.
                string nome = nomeValor[i];
                object antes = k.GetValue(nome);
                // A value that was absent before is deleted on undo, and an existing one gets its
                // old value back.
                if (existia) desfaz.Insert(0, () => { using (var r = Registry.CurrentUser.CreateSubKey(chave)) if (antes == null) r.DeleteValue(nome, false); else r.SetValue(nome, antes); });
                k.SetValue(nome, nomeValor[i + 1]);
            }
    }

    /// <summary>
    /// Needed for the Windows Forms timer and dialogs used around ValidaRegistro.
    /// </summary>
    [STAThread]
    static int Main(string[] args)
    {
        if (args.Length < 2) { Console.Error.WriteLine("uso: Exemplo.exe URL_BASE PASTA   (ex.: Exemplo.exe http://localhost:8080 /tmp/exemplo)"); return 1; }
        Base = args[0].TrimEnd('/');
        Pasta = Path.GetFullPath(args[1]);
        Console.OutputEncoding = new System.Text.UTF8Encoding(false);
        // The program's users run it in pt-BR; GeraCTe and the serializers format amounts through it.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
        // If the certificate is not found, the run stops here with exit code 1, before any
        // registry change.
        var cert = new NFeLib().FindCertBySubjectName("EMPRESA TESTE LTDA:11222333000181");
        if (cert == null) { Console.Error.WriteLine("Certificado de teste não encontrado: bash stubs/certificado-teste.sh"); return 1; }
        Console.WriteLine("Certificado: " + cert.Subject);
        // Numbers that change from run to run, so that a second run against the same data folder is not a duplicate.
        int n = (int)DateTime.Now.TimeOfDay.TotalSeconds;
        // The finally block restores HKCU\cte even if Telrevan throws. Abrasf and NF_e_lib run
        // after the restore because they do not read it.
        try { Telrevan(cert, 2 * n + 1); }
        finally { desfaz.ForEach(a => a()); }
        Abrasf(cert, n);
        NFeLibSefaz(cert, n);
        return 0;
    }

    // telrevan (CT-e). Its folder tree (cte\arquivos, lotes, retornos, schemas) is copied to PASTA.
    static void Telrevan(System.Security.Cryptography.X509Certificates.X509Certificate2 cert, int numero)
    {
        Console.WriteLine("== telrevan: CT-e, SEFAZ CT-e em " + Base + "/cte/2/");
        string origem = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cte");
        // f.Substring(origem.Length) keeps the relative path. CreateDirectory builds any missing
        // folders, and overwrite is set to true so that a second run into the same PASTA succeeds.
        foreach (string f in Directory.GetFiles(origem, "*", SearchOption.AllDirectories))
            File.Copy(f, Path.Combine(Directory.CreateDirectory(Path.GetDirectoryName(Pasta + "/cte" + f.Substring(origem.Length))).FullName, Path.GetFileName(f)), true);
        // The company's logo and the DACTE renderer's template, whose paths ValidaRegistro checks (the stand-in renderer reads neither).
        using (var logo = new System.Drawing.Bitmap(120, 40)) logo.Save(Pasta + "/cte/logo.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
        File.WriteAllText(Pasta + "/cte/CteDtPkt.xtr", "");
        // HKCU\cte as NF_e.exe writes it on its first run (frmPrincipal.NF2122CTe.cs), the URLs at the stand-in. The licence values
        // (val-ASS, val-MD5) come only from that first run and are left as they are.
        var v = new List<string> { "Ambiente", "2", "AtivaTrace", "0", "AvisoCertificado", "30", "CNPJ", "11.222.333/0001-81", "IE", "123.456.789.110",
            "Modelo", "57", "Serie", "1", "UnidadeFederada", "SP", "UnidadeFederadaCodigo", "35", "VerProc", "2.00", "PathPrincipal", Pasta,
            "NoSerieCertificado", cert.SerialNumber, "DacteLogo", Arq("logo.jpg"), "DataPacket", Arq("CteDtPkt.xtr"), "DataPacket-FS", Arq("CteDtPkt.xtr") };
        // There are seven services, for example "CteRecepcao" set to Base +
        // "/cte/2/cteRecepcao.asmx".
        foreach (string w in new[] { "Cancelamento", "Consulta", "Inutilizacao", "Recepcao", "RecepcaoEvento", "RetRecepcao", "StatusServico" })
            v.AddRange(new[] { "Cte" + w, Base + "/cte/2/cte" + w + ".asmx" });
        Registro("cte", v.ToArray());
        // The SMTP port is the base URL's port plus one, for example 8080 gives 8081, on the same
        // host.
        Registro("cte\\eMail", "eMail", "cte@empresa.example", "NomeExibicao", "EMPRESA TESTE", "Porta", (new Uri(Base).Port + 1).ToString(),
            "Senha", "x", "ServidorSMTP", new Uri(Base).Host, "SSL", "0");

        // a[0] is the CT-e key and a[1] the protocol from the return query.
        string[] a = Autorizar(numero);
        M("telrevan.CTeConsulta", () => cte.CTeConsulta(a[0]));
        M("telrevan.CTeStatusServico", () => cte.CTeStatusServico());
        // The distribution result is passed unchanged to DACTE as the document to print.
        string proc = M("telrevan.DistribuicaoCTe", () => cte.DistribuicaoCTe(a[0]));
        M("telrevan.DACTE -> " + Pasta + "/dacte.pdf", () => cte.DACTE(proc, Pasta + "\\dacte.pdf", 1, false));
        M("telrevan.GeraCCe", () => cte.GeraCCe(a[0], "1", "ide", "xObs", "ENTREGA NO DEPOSITO"));
        // The file that GeraCCe wrote is read from a folder named "20" plus key characters 2 to 5.
        // A key beginning "352405" therefore gives folder "202405". This call must follow GeraCCe.
        M("telrevan.impCCe -> " + Pasta + "/cce.pdf", () => cte.impCCe(Arq("arquivos\\procCTe\\20" + a[0].Substring(2, 4) + "\\110110-" + a[0] + "-procEventoCTe.xml"), Pasta + "\\cce.pdf", 0));
        M("telrevan.CTeCancelamentoEvento", () => cte.CTeCancelamentoEvento("1", a[0], "1", a[1], "Prestacao nao realizada"));
        // A second CT-e is authorised so that CTeCancelamento cancels a different document from
        // the one the event cancelled.
        string[] b = Autorizar(numero + 1);
        M("telrevan.CTeCancelamento", () => cte.CTeCancelamento(b[0], b[1], "Prestacao nao realizada"));
        // Numbers from 200000 + 5·numero through four more. For numero 7201 that is 236005 to
        // 236009. Runs with distinct numero never overlap.
        M("telrevan.CTeInutilizacao", () => cte.CTeInutilizacao(DateTime.Now.Year.ToString(), (200000 + numero * 5).ToString(), (200000 + numero * 5 + 4).ToString(), "Numeracao pulada no sistema"));
        M("telrevan.EnviaEmail", () => cte.EnviaEmail("cliente@destino.example", "CT-e " + a[0], "<b>DACTE do CT-e " + a[0] + "</b>", Pasta + "\\dacte.pdf"));
        // ValidaRegistro lists what is wrong in a dialog (frmMsg); it is read here and closed.
        string aviso = "";
        // A Forms timer ticks on this thread only while a message loop is running, such as one
        // opened inside ValidaRegistro. This is why the tick can close the dialog while the call
        // is still in progress.
        var t = new System.Windows.Forms.Timer { Interval = 200 };
        // Each line of the form "##<n>. text" in the message contributes its text to aviso.
        t.Tick += (o, e) => { foreach (var f in Application.OpenForms.OfType<telrevan.frmMsg>().ToList()) { aviso = string.Join(" ", Regex.Matches(f.txtMsg.Text, @"##\d+\. ([^\r\n]*)").Cast<Match>().Select(m => m.Groups[1].Value)); f.Close(); } };
        t.Start();
        // The concatenation evaluates ValidaRegistro first, so aviso has already been filled by
        // the tick when it is appended.
        M("telrevan.util.ValidaRegistro", () => telrevan.util.ValidaRegistro() + (aviso == "" ? "" : " - " + aviso));
        t.Stop();
    }

    // A new CT-e through key, document, validation, signing, batch, reception and return; gives key and protocol.
    static string[] Autorizar(int numero)
    {
        // cct is the 8-digit code that is also passed as an int. dhEmi has no UTC offset.
        string cct = (10000000 + numero).ToString(), dhEmi = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
        // The printed key is only shown. The key that later steps use comes from GeraCTe.
        M("telrevan.ChaveCTe", () => cte.ChaveCTe(dhEmi, numero, "1", int.Parse(cct)));
        // The 61 positional fields start from 22 leading values, with the rest left empty until
        // set by index below.
        string[] ide = V(61, cct, "5353", "PRESTACAO DE SERVICO", "0", "1", numero.ToString(), dhEmi, "1", "0", "3550308", "SAO PAULO", "SP", "01", "0",
                "3550308", "SAO PAULO", "SP", "3304557", "RIO DE JANEIRO", "RJ", "1", "0");
        // An observation and the delivery terms without a route (compl without fluxo).
        ide[36] = "CARGA FRAGIL"; ide[43] = "0"; ide[45] = "0";
        // The key returned here names every file below. If this call fails, ch is null, so the
        // paths become "CTe.xml" and the later calls report errors.
        string ch = M("telrevan.GeraCTe", () => cte.GeraCTe(ide,
            "EMPRESA TESTE LTDA|TESTE|RUA A|10||CENTRO|3550308|SAO PAULO|01001-000|1133334444|SP".Split('|'),
            "99.888.777/0001-66|123456789110|REMETENTE LTDA||RUA B|20|CENTRO|3550308|SAO PAULO|01001000|SP||||||||".Split('|'),
            new string[,] { { "", "", "", "", "", "", "", "", "", "", "", "", "35240599888777000166550010000000111000000112", "", "", "", "", "" } }, V(12), V(12),
            "55444333000122|DESTINATARIO SA||RUA C|30||CENTRO|3304557|RIO DE JANEIRO|20040030|RJ||1058|987654321098".Split('|'),
            V(4, "150.00", "150.00"), V(7, "00", "150.00", "12.00", "18.00"), V(3, "1000.00", "PECAS"), new string[,] { { "01", "PESO BRUTO", "10.5" } }, new string[0, 8],
            V(20), V(5), V(33, "12345678", DateTime.Today.AddDays(1).ToString("yyyy-MM-dd"), "1"), V(2, "JOSE", "12345678909"), V(4), V(6), V(4), V(3), V(2), true));
        // Validation runs on the unsigned file. Signing then writes
        // arquivos\assinado\CTe<key>-assinado.xml, which GerarLote reads.
        M("telrevan.ValidarArquivoXML", () => cte.ValidarArquivoXML(Arq("arquivos\\CTe" + ch + ".xml"), "cte_v2.00.xsd", false));
        M("telrevan.AssinarArquivoXML", () => cte.AssinarArquivoXML(Arq("arquivos\\CTe" + ch + ".xml"), "infCte"));
        string lote = M("telrevan.GerarLote", () => cte.GerarLote(Arq("arquivos\\assinado\\CTe" + ch + "-assinado.xml"), numero));
        string rec = M("telrevan.CTeRecepcao", () => cte.CTeRecepcao(lote));
        // The receipt number is taken from the reception reply and sent to the return query, whose
        // nProt becomes a[1].
        return new[] { ch, Tag(M("telrevan.CTeRetRecepcao", () => cte.CTeRetRecepcao(Tag(rec, "nRec"))), "nProt") };
    }

    // NFS_e_Abrasf_Lib, an ABRASF batch at the city stand-in.
    static void Abrasf(System.Security.Cryptography.X509Certificates.X509Certificate2 cert, int numero)
    {
        Console.WriteLine("== NFS_e_Abrasf_Lib: lote ABRASF, prefeitura em " + Base + "/nfse.asmx");
        var lote = new NFS_e_Abrasf_Lib.ABRASF.Lote("11222333000181", "123456", cert) { Url = Base + "/nfse.asmx" };
        lote.Rps.Add(new Rps { Id = "R" + numero, IdentificacaoRps = new IdentificacaoRPS { Numero = numero, Serie = "A", Tipo = 1 }, DataEmissao = DateTime.Today, StatusRps = 1,
            Servico = new DadosServico { Valores = new ValoresServico { ValorServicos = 100m, BaseCalculo = 100m, Aliquota = 0.05m }, ItemListaServico = "14.01", CodigoCnae = "4520001",
                CodigoTributacaoMunicipio = "1401", Discriminacao = "Revisão", CodigoMunicipio = "3509502" } });
        M("Lote.GetDocument", () => { var d = lote.GetDocument(); d.Save(Pasta + "/LoteRps.xml"); return d.DocumentElement.Name + " NumeroLote " + lote.NumeroLote + ", " + lote.QuantidadeRps + " RPS, assinaturas " + d.GetElementsByTagName("Signature").Count + " -> " + Pasta + "/LoteRps.xml"; });
        M("Lote.Enviar", () => { lote.Enviar(); return "Protocolo " + lote.Protocolo; });
    }

    // NF_e_lib's calls without a caller in the program, at the SEFAZ NF-e stand-in (its URLs from GetUrlSefaz).
    static void NFeLibSefaz(System.Security.Cryptography.X509Certificates.X509Certificate2 cert, int numero)
    {
        Console.WriteLine("== NF_e_lib: SEFAZ NF-e, endereços por " + Base + "/portalnfe/GetUrlSefaz.asmx");
        // Points NF_e_lib's GetUrlSefaz client at Base. It is set before the first NF_e_lib call
        // so that every later service address resolves there.
        NF_e_lib.Properties.Settings.Default["NF_e_lib_WSUrlSefaz_GetUrlSefaz"] = Base + "/portalnfe/GetUrlSefaz.asmx";
        M("Lote.VerificarStatus", () => new Lote { Versao = "3.10", Certificate = cert }.VerificarStatus(eAmbiente.Homologacao, "SP").OuterXml);
        M("LoteCartaCorrecao.VerificarStatus", () => new LoteCartaCorrecao { Versao = "3.10", Certificate = cert }.VerificarStatus(eAmbiente.Homologacao, "SP").OuterXml);
        // A batch saved as built (enviNFe, its note signed), loaded back and sent again.
        DateTime agora = DateTime.Now;
        // The key is 43 characters: 2 + 4 + 14 + 6 + 8 + 1 + 8. For example, numero 3600 gives
        // "00003600" and then "10003600".
        string ch = "35" + agora.ToString("yyMM") + "11222333000181550010" + numero.ToString("D8") + "1" + (10000000 + numero);
        // ch[43] below reads the first character that calcDV appends. Substring(35, 8) is 10000000
        // + numero.
        ch += ch.calcDV();
        var nota = new XmlDocument();
        // Both "DH" placeholders become the current time with its offset. The item totals agree: 2
        // × 10.50 = 21.00, and 18% of 21.00 = 3.78.
        nota.LoadXml(("<NFe xmlns=\"http://www.portalfiscal.inf.br/nfe\"><infNFe versao=\"3.10\" Id=\"NFe" + ch + "\"><ide><cUF>35</cUF><cNF>" + ch.Substring(35, 8) + "</cNF><natOp>VENDA DE MERCADORIA</natOp>" +
            "<indPag>0</indPag><mod>55</mod><serie>1</serie><nNF>" + numero + "</nNF><dhEmi>DH</dhEmi><dhSaiEnt>DH</dhSaiEnt><tpNF>1</tpNF><idDest>1</idDest><cMunFG>3550308</cMunFG><tpImp>1</tpImp>" +
            "<tpEmis>1</tpEmis><cDV>" + ch[43] + "</cDV><tpAmb>2</tpAmb><finNFe>1</finNFe><indFinal>0</indFinal><indPres>1</indPres><procEmi>0</procEmi><verProc>1.0</verProc></ide>" +
            "<emit><CNPJ>11222333000181</CNPJ><xNome>EMPRESA TESTE LTDA</xNome><enderEmit><xLgr>RUA A</xLgr><nro>10</nro><xBairro>CENTRO</xBairro><cMun>3550308</cMun><xMun>SAO PAULO</xMun>" +
            "<UF>SP</UF><CEP>01001000</CEP><cPais>1058</cPais><xPais>BRASIL</xPais></enderEmit><IE>111222333444</IE><CRT>3</CRT></emit>" +
            "<dest><CNPJ>99888777000166</CNPJ><xNome>CLIENTE LTDA</xNome><enderDest><xLgr>RUA B</xLgr><nro>20</nro><xBairro>CENTRO</xBairro><cMun>3550308</cMun><xMun>SAO PAULO</xMun>" +
            "<UF>SP</UF><CEP>01001000</CEP><cPais>1058</cPais><xPais>BRASIL</xPais></enderDest><indIEDest>1</indIEDest><IE>123456789110</IE></dest>" +
            "<det nItem=\"1\"><prod><cProd>P1</cProd><cEAN></cEAN><xProd>PARAFUSO</xProd><NCM>73181500</NCM><CFOP>5102</CFOP><uCom>UN</uCom><qCom>2.0000</qCom><vUnCom>10.500000000</vUnCom>" +
            "<vProd>21.00</vProd><cEANTrib></cEANTrib><uTrib>UN</uTrib><qTrib>2.0000</qTrib><vUnTrib>10.500000000</vUnTrib><indTot>1</indTot></prod><imposto><ICMS><ICMS00><orig>0</orig>" +
            "<CST>00</CST><modBC>3</modBC><vBC>21.00</vBC><pICMS>18.00</pICMS><vICMS>3.78</vICMS></ICMS00></ICMS><PIS><PISNT><CST>07</CST></PISNT></PIS><COFINS><COFINSNT><CST>07</CST></COFINSNT></COFINS></imposto></det>" +
            "<total><ICMSTot><vBC>21.00</vBC><vICMS>3.78</vICMS><vICMSDeson>0.00</vICMSDeson><vBCST>0.00</vBCST><vST>0.00</vST><vProd>21.00</vProd><vFrete>0.00</vFrete><vSeg>0.00</vSeg>" +
            "<vDesc>0.00</vDesc><vII>0.00</vII><vIPI>0.00</vIPI><vPIS>0.00</vPIS><vCOFINS>0.00</vCOFINS><vOutro>0.00</vOutro><vNF>21.00</vNF></ICMSTot></total><transp><modFrete>9</modFrete></transp>" +
            "</infNFe></NFe>").Replace("DH", agora.ToString("yyyy-MM-ddTHH:mm:sszzz")));
        var montado = new Lote { Versao = "3.10", Certificate = cert, Id = numero.ToString() };
        // The XML note is turned into the library's NFe object before the batch is built.
        montado.Notas_Fiscais.Add(new NFeSerializer(nota).NFe);
        montado.getXmlDoc("SP").Save(Pasta + "/lote-nfe.xml");
        var salvo = new XmlDocument();
        salvo.Load(Pasta + "/lote-nfe.xml");
        var lote = new Lote(salvo) { Certificate = cert };
        // Reenviar sets StatusLote and Numero_Recibo, and ConsultarLote below depends on them.
        M("Lote.Reenviar(" + Pasta + "/lote-nfe.xml)", () => { lote.Reenviar("SP"); return lote.StatusLote + ", recibo " + lote.Numero_Recibo; });
        // The receipt's result, as the program queries it, gives the note's protocol for the cancellation request.
        string nProt = M("Lote.ConsultarLote", () => { lote.ConsultarLote(eAmbiente.Homologacao, "SP"); return lote.StatusLote + ", NF-e " + ch + " protocolo " + lote.Notas_Fiscais[0].InfoNfe.Protocolo.Numero_Protocolo; })?.Split(' ').Last();
        // pedido is filled inside the lambda. If building it fails, it stays null for the send
        // that follows.
        XmlDocument pedido = null;
        M("Lote.GetPedidoCancelamento", () => { pedido = lote.GetPedidoCancelamento(eAmbiente.Homologacao, "SP", "11.222.333/0001-81", 1, numero, "Nota emitida com valor errado", ch, nProt);
            return pedido.DocumentElement.Name + " Id " + ((XmlElement)pedido.GetElementsByTagName("infCanc")[0]).GetAttribute("Id") + ", assinaturas " + pedido.GetElementsByTagName("Signature").Count; });
        M("Lote.EnviarPedidoCancelamento", () => lote.EnviarPedidoCancelamento(pedido, eAmbiente.Homologacao));
        var cobr = new XmlDocument();
        // The amounts are consistent: 21 − 1 = 20 net. The elements go into an empty document, and
        // its XML is printed.
        M("Cobranca.insertXmlElements", () => { new Cobranca { Numero = numero.ToString(), Valor_Bruto = 21m, Desconto = 1m, Valor_Liquido = 20m }.insertXmlElements(cobr); return cobr.OuterXml; });
    }
}

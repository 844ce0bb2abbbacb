// The stand-in company services and NF-e portal (stubs/Servidores, Empresa/), driven through the program's own
// SOAP clients (003_NFe ServidorNFe, ServidorNF2122, ServidorNFSe, ServidorCTe, PortalNFe) against the running server.
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml;
using NF_e.ServidorCTe;
using NF_e.ServidorNF2122;
using NF_e.ServidorNFe;
using NF_e.ServidorNFSe;
using Xunit;

namespace NFe.Tests
{
    public class EmpresaServidoresTests : IClassFixture<EmpresaServidoresTests.Servidor>
    {
        // Servidores.exe on a free port (and SMTP port) with a temporary data folder; NF_e_lib's settings point at it.
        public class Servidor : IDisposable
        {
            public readonly string Pasta = Path.Combine(Path.GetTempPath(), "servidores-" + Guid.NewGuid().ToString("N")), Base;
            public readonly int Smtp = Livre();
            readonly Process p;
            static int Livre() { var l = new TcpListener(IPAddress.Loopback, 0); l.Start(); int n = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop(); return n; }
            public Servidor()
            {
                var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                while (!File.Exists(Path.Combine(d.FullName, "stubs/Servidores/bin/Debug/net48/Servidores.exe"))) d = d.Parent;
                // Windows Explorer's stand-in, which the exports call to show the saved file.
                Environment.SetEnvironmentVariable("PATH", Path.Combine(d.FullName, "stubs/explorer") + ":" + Environment.GetEnvironmentVariable("PATH"));
                int porta = Livre();
                p = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" {1} \"{2}\" {3}", Path.Combine(d.FullName, "stubs/Servidores/bin/Debug/net48/Servidores.exe"), porta, Pasta, Smtp))
                    { UseShellExecute = false, RedirectStandardOutput = true });
                p.StandardOutput.ReadLine();
                Base = "http://localhost:" + porta + "/";
                NF_e_lib.Properties.Settings.Default["NF_e_lib_WSUrlSefaz_GetUrlSefaz"] = Base + "portalnfe/GetUrlSefaz.asmx";
                NF_e_lib.Properties.Settings.Default["NF_e_lib_br_gov_fazenda_nfe_distribuicaoDFe_NFeDistribuicaoDFe"] = Base + "NFeDistribuicaoDFe/NFeDistribuicaoDFe.asmx";
            }
            public void Dispose() { p.Kill(); p.WaitForExit(); Directory.Delete(Pasta, true); }
        }

        readonly Servidor s;
        public EmpresaServidoresTests(Servidor s) { this.s = s; }
        void Por(string arquivo, string xml) { var f = Path.Combine(s.Pasta, arquivo); Directory.CreateDirectory(Path.GetDirectoryName(f)); File.WriteAllText(f, xml); }
        const string Ns = "http://www.portalfiscal.inf.br/nfe", Chave = "35240511222333000181550010000000051000000015";
        static string Nfe(int n) => "<NFe xmlns=\"" + Ns + "\"><infNFe versao=\"3.10\"><ide><cUF>35</cUF><natOp>VENDA</natOp><mod>55</mod><serie>1</serie><nNF>" + n +
            "</nNF><dhEmi>2024-05-01T10:00:00-03:00</dhEmi><tpAmb>1</tpAmb></ide><emit><CNPJ>11222333000181</CNPJ><xNome>EMPRESA TESTE LTDA</xNome></emit>" +
            "<dest><CNPJ>99888777000166</CNPJ><xNome>CLIENTE</xNome><email>nota@cliente.example</email></dest></infNFe></NFe>";
        void Empresa() => Por("empresa/empresa.xml", "<empresas><Empresa CNPJ=\"11.222.333/0001-81\" RazaoSocial=\"EMPRESA TESTE LTDA\" UF=\"SP\" Cidade=\"Campinas\" Estacionamento=\"true\"/></empresas>");
        ServNF_e Nf() => new ServNF_e { Url = s.Base + "emissor.servnf-e2.0/servnf-e.asmx" };

        [Fact]
        public void NotaPendenteVaiAoEmissorEVoltaComProtocolo()
        {
            Por("empresa/nfe/n5.xml", Nfe(5));
            Por("empresa/nfe-emails.xml", "<emails><email numero=\"5\" serie=\"1\"><mail>compras@cliente.example</mail></email></emails>");
            var ws = Nf();
            var c = ws.getNotasPendentes().Single(x => x.Numero == 5);
            Assert.Equal("11.222.333/0001-81", c.Emitente);
            var nos = ws.getNotas(new[] { c }, NF_e.ServidorNFe.eAmbiente.Homologacao, "3.10");
            Assert.Equal("2", nos.Single(x => x.LocalName == "NFe").SelectSingleNode("//*[local-name()='tpAmb']").InnerText);
            Assert.Equal("compras@cliente.example", nos.Single(x => x.Name == "emails").InnerText);

            var prot = new XmlDocument();
            prot.LoadXml("<infProt xmlns=\"" + Ns + "\"><tpAmb>2</tpAmb><chNFe>" + Chave + "</chNFe><dhRecbto>2024-05-01T10:05:00-03:00</dhRecbto><nProt>135240000000001</nProt><cStat>100</cStat><xMotivo>Autorizado o uso da NF-e</xMotivo></infProt>");
            ws.setProtocoloEnvio(c, "240501100500000", "135240000000001", 100, "Autorizado o uso da NF-e", DateTime.Now, DateTime.Now, eFormatoImpressao.Retrato, 1, true, prot.DocumentElement.InnerXml, "3.10");
            Assert.DoesNotContain(ws.getNotasPendentes(), x => x.Numero == 5);
            var info = ws.getNotaInfo(c);
            Assert.True(info.Aprovada && !info.Cancelada);
            Assert.Equal(Chave, info.Chave);
            Assert.Equal(NF_e.ServidorNFe.eAmbiente.Homologacao, info.Ambiente);

            // The stored note reads back through NF_e_lib as the cancellation form reads it, protocol included.
            var doc = new XmlDocument();
            doc.AppendChild(doc.ImportNode(ws.getNota(c, info.Versao, true), true));
            var lida = new NF_e_lib.SEFAZ.NFeSerializer(doc).NFe;
            Assert.Equal(Chave, lida.InfoNfe.Identificacao.Chave);
            Assert.Equal("135240000000001", lida.InfoNfe.Protocolo.Numero_Protocolo);

            ws.setCancelamento(Chave, 135, "Evento registrado", "135240000000002", DateTime.Now, true, "<retEnvEvento/>");
            Assert.True(ws.getNotaInfo(c).Cancelada);
            Assert.Null(ws.getNotaInfo(new NFeCache { Emitente = c.Emitente, Serie = 1, Numero = 999 }));
        }

        [Fact]
        public void NotaRecusadaOuInutilizadaDeixaDeEstarPendente()
        {
            Por("empresa/nfe/n6.xml", Nfe(6)); Por("empresa/nfe/n7.xml", Nfe(7)); Por("empresa/nfe/n8.xml", Nfe(8));
            var ws = Nf();
            ws.setDesmarcaEnvio(new NFeCache { Emitente = "11.222.333/0001-81", Serie = 1, Numero = 6 }, "539 - Duplicidade de NF-e");
            ws.setInutilizacao("11.222.333/0001-81", 7, 7, 1, DateTime.Now, "<retInutNFe/>");
            var pendentes = ws.getNotasPendentes().Select(x => x.Numero).ToList();
            Assert.DoesNotContain(6, pendentes);
            Assert.DoesNotContain(7, pendentes);
            Assert.Contains(8, pendentes);
            Assert.Contains("539 - Duplicidade", File.ReadAllText(Path.Combine(s.Pasta, "empresa/registro-nfe.xml")));
        }

        [Fact]
        public void CartaDeCorrecaoPendenteEProtocolada()
        {
            Por("empresa/cce/c3.xml", "<evento xmlns=\"" + Ns + "\" versao=\"1.00\"><infEvento Id=\"ID1101103524\"><cOrgao>35</cOrgao><tpAmb>1</tpAmb><CNPJ>11222333000181</CNPJ><chNFe>" + Chave +
                "</chNFe><dhEvento>2024-05-02T10:00:00-03:00</dhEvento><tpEvento>110110</tpEvento><nSeqEvento>1</nSeqEvento><idcarta>3</idcarta><detEvento versao=\"1.00\"><descEvento>Carta de Correcao</descEvento><xCorrecao>Peso bruto 10 kg</xCorrecao></detEvento></infEvento></evento>");
            var ws = Nf();
            var c = ws.getCartasPendentes().Single(x => x.id == 3);
            var doc = new XmlDocument();
            doc.AppendChild(doc.ImportNode(ws.getCartas(new[] { c }, NF_e.ServidorNFe.eAmbiente.Homologacao, "1.00").Single(), true));
            var cc = new NF_e_lib.SEFAZ.CCSerializer(doc).CC.InfoCC;
            Assert.Equal(3, cc.id);
            Assert.Equal("Peso bruto 10 kg", cc.Correcao);
            ws.setProtocoloEnvioCC(c, "1", "135240000000003", 135, "Evento registrado", DateTime.Now, DateTime.Now, true, "<cStat xmlns=\"" + Ns + "\">135</cStat>", "1.00");
            Assert.DoesNotContain(ws.getCartasPendentes(), x => x.id == 3);
        }

        [Fact]
        public void DesmancheLegadoEtiquetasELogin()
        {
            Empresa();
            Por("empresa/veiculos/v40.xml", "<veiculo VeiculoID=\"40\" VeiculoTipoDesmancheID=\"1\" TipoCompra=\"1\" Chassi=\"9BWZZZ377VT004251\" Marca=\"VW\" Modelo=\"GOL\" Ano=\"2010\" AnoModelo=\"2011\" DataCadastro=\"2024-04-01\">" +
                "<peca VeiculoProdutoID=\"401\" ProdutoID=\"7\" Nome=\"Porta\" Status=\"1\" Etiqueta=\"E401\" EtiquetaDetran=\"D401\" Valor=\"120.50\" Localizacao=\"A1\"/><peca VeiculoProdutoID=\"402\" ProdutoID=\"9\" Nome=\"Capo\" Status=\"2\"/></veiculo>");
            var ws = Nf();
            Assert.Equal("EMPRESA TESTE LTDA", ((MSNotaFiscal.EmpresaRow)ws.getEmpresa().Rows[0]).RazaoSocial);
            var pecas = ws.getVeiculosProdutosExcelQuavevan().Where(r => r.VeiculoID == 40).ToList();
            Assert.Equal(new[] { 401, 402 }, pecas.Select(r => r.VeiculoProdutoID));
            Assert.True(pecas[0].IsVeiculoEntradaVeiculoIDNull() && !pecas[0].IsChassiNull() && pecas[1].IsEtiquetaDetranNull());
            Assert.Contains(ws.getVeiculosExcelQuavevan(), r => r.VeiculoID == 40 && r.DataCadastro == new DateTime(2024, 4, 1));
            Assert.True(ws.getPrimeiroLegadoGerado());
            ws.setUpdateEnvioCodevProd(true, 1, DateTime.Now, "1", "Excel Primeiro Legado Gerado", "Tipo: 007 - Porta", true, 401);
            ws.setUpdatePrimeiroLegado();
            Assert.Equal(new[] { 402 }, ws.getVeiculosProdutosExcelQuavevanSegundo().Where(r => r.VeiculoID == 40).Select(r => r.VeiculoProdutoID));
            Assert.False(ws.getPrimeiroLegadoGerado());

            var etiquetas = ws.getEtiquetasDesmanche(40);
            Assert.Equal(3, etiquetas.Length);
            var cab = etiquetas[0].Split('|');
            Assert.True(cab.Length >= 26 && cab[0] == "40" && cab[6] == "VW" && cab[23] == "true");
            Assert.Equal(new[] { "401", "Porta", "E401", "D401", "120,50", "A1" }, new[] { 0, 1, 3, 4, 6, 10 }.Select(i => etiquetas[1].Split('|')[i]));
            Assert.Empty(ws.getEtiquetasDesmanche(41));
            var peca = ws.getPeca(401);
            Assert.True(peca.EtiquetaDiginota == "E401" && peca.Marca == "VW" && peca.AnoModel == "2011" && peca.Valor == 120.50m);
            Assert.Null(ws.getPeca(499));

            Por("empresa/usuarios.xml", "<usuarios><usuario id=\"7\" login=\"joao\" senha=\"s3nha\"/><usuario id=\"8\" login=\"ana\" senha=\"x\" permissao=\"false\"/></usuarios>");
            Assert.Equal(new[] { 7, 0, 0 }, new[] { ws.getLogin("joao", "s3nha"), ws.getLogin("joao", "errada"), ws.getLogin("ana", "x") });
        }

        [Fact]
        public void RpsPendenteVemComItensEResultadoORetira()
        {
            Por("empresa/rps/r1.xml", "<rps RPSRemessaID=\"11\" id_origem=\"501\" InscricaoMunicipalPrestador=\"000123456\" RazaoSocialPrestador=\"EMPRESA TESTE LTDA\" TipoRPS=\"RPS\" SerieRPS=\"NF\" NumeroRPS=\"21\" " +
                "DataEmissaoRPS=\"2024-05-01T09:00:00\" SituacaoRPS=\"N\" ValorTotalRPS=\"100.00\"><item DiscriminacaoServico=\"Estacionamento\" Quantidade=\"2\" ValorUnitario=\"50\" ValorTotal=\"100\"/></rps>");
            var ws = new ServNFS_e_DSF { Url = s.Base + "servnfs-e_dsf.asmx" };
            var pend = ws.getNotasPendentes("123456").Where(x => x.NumeroRPS == 21).ToArray();
            var rem = ws.getRPSRemessa(pend).Single();
            Assert.Equal(11, rem.RPSRemessaID);
            Assert.Equal("{}", rem.OutrasInfo);
            var item = ws.getRPSItem(11).Single();
            Assert.Equal("100.00", item.ValorTotal.ToString(System.Globalization.CultureInfo.InvariantCulture));
            Assert.Empty(ws.getRPSDeducao(11));
            Assert.Equal("", ws.getNotaErro(11));

            var envio = ws.setEnvio("", "S", true, 77, 0, 100m, 0m, 0, 0, "EMPRESA TESTE LTDA", "11222333000181", 6291, 2, DateTime.Now,
                new[] { new NFSeInfo { InscricaoMunicipalEmitente = "123456", NumeroRPS = 21, SerieRPS = "NF", DataEmissaoRps = rem.DataEmissaoRPS } });
            Assert.DoesNotContain(ws.getNotasPendentes("123456"), x => x.NumeroRPS == 21);
            var lote = ws.getLotesPendentes().Single(l => l.EnviarDeclaracaoID == envio);
            Assert.Equal(77, lote.pNumeroLote);
            Assert.True(lote.IsAmbienteNull() == false && lote.Ambiente == 2);

            // An error puts the RPS back in the pending list with its message; a result takes it out for good.
            ws.setErro(new NFSeInfo { InscricaoMunicipalEmitente = "123456", NumeroRPS = 21, SerieRPS = "NF" }, envio, 0, 1059, "Valor inválido");
            Assert.Contains(ws.getNotasPendentes("123456"), x => x.NumeroRPS == 21);
            Assert.Equal("1059 - Valor inválido", ws.getNotaErro(11));
            ws.setRetorno(new NFSeInfo { InscricaoMunicipalEmitente = "123456", NumeroRPS = 21, SerieRPS = "NF", DataEmissaoRps = rem.DataEmissaoRPS }, 0, 3301, "ABCD1234", envio);
            ws.setRetornoLote(envio, true, null, DateTime.Now, DateTime.Now);
            Assert.DoesNotContain(ws.getNotasPendentes("123456"), x => x.NumeroRPS == 21);
            Assert.DoesNotContain(ws.getLotesPendentes(), l => l.EnviarDeclaracaoID == envio);
            Assert.Equal(21, ws.getUltimaRpsEnviado("123456").NumeroRPS);
            ws.updateNumeroNF(501, "3301");
            Assert.Equal("3301", ws.getRPSRemessa(new[] { new NFSeInfo { RpsRemessaId = 11 } }).Single().NumeroNF);
            Empresa();
            Assert.True(ws.getEstacionamento("11.222.333/0001-81"));
            Assert.Equal(6291, ws.getCodigoMunicipio("6291", null));
        }

        [Fact]
        public void CteVemComTodasAsSecoes()
        {
            Por("empresa/cte/t1.xml", "<cte ID=\"9\" CNPJ_Emitente=\"11.222.333/0001-81\" Numero=\"15\" Serie=\"1\" IDCARGA=\"90\" IDOCC=\"91\"><ide>35|1|15|57</ide><emit>11222333000181|123456789110</emit>" +
                "<vPrest>150.00|150.00</vPrest><infQ CodUnid=\"01\" TipoMedida=\"PESO BRUTO\" Qtd=\"10.0000\"/><docAnt CNPJ=\"99888777000166\" Serie=\"1\" Numero=\"44\"/><moto Nome=\"JOSE\" CPF=\"12345678909\"/>" +
                "<nfe>" + Chave + "</nfe></cte>");
            var ws = new ServCT_e { Url = s.Base + "servct-e.asmx" };
            var c = ws.getCTPendentes().Single(x => x.ID == 9);
            Assert.Equal(new[] { "35", "1", "15", "57" }, ws.getIdeServ(c.CNPJ_Emitente, c.Numero, c.Serie));
            Assert.Equal("123456789110", ws.getEmitServ(c.ID)[1]);
            Assert.Empty(ws.getRemServ(c.ID));
            Assert.Equal("PESO BRUTO", ws.getInfQ(c.IDCARGA).Single().TipoMedida);
            Assert.Equal(44, ws.getDocAnt(c.ID).Single().Numero);
            Assert.Equal("12345678909", ws.getRodoMoto(c.IDOCC).Single().CPF);
            Assert.Equal(new[] { Chave }, ws.getNFe(c.ID));
        }

        [Fact]
        public void NotasModelo21ImportadasVoltamComSeuHtml()
        {
            Func<int, string, string> campo = (n, t) => t.PadRight(n).Substring(0, n);
            string mestre = campo(14, "99888777000166") + campo(14, "ISENTO") + campo(35, "CLIENTE TELECOM") + "SP" + "11" + "00" + campo(12, "1") + "20240510" + "21" + campo(3, "U") + "000000061" +
                campo(32, "0123456789ABCDEF0123456789ABCDEF") + "000000012345" + new string('0', 48) + "N" + "2405";
            string item = campo(14, "99888777000166") + "SP" + "11" + "00" + "20240510" + "21" + campo(3, "U") + "000000061" + "5301" + "001" + campo(10, "SRV") + campo(40, "Link dedicado") + "0101" + campo(6, "UN") +
                "000000001000" + "000000001000" + "00000012345";
            var ws = new ServNF2122 { Url = s.Base + "servnf2122.asmx" };
            var up = ws.setSalvarArquivosNF21Import(Encoding.ASCII.GetBytes(mestre + "\r\n"), Encoding.ASCII.GetBytes(item + "\r\n")).Split('|');
            Assert.Equal("ok|", ws.setGravarArquivosNF21Import(up[0], up[1], false, false, 0, 0, 0, 0, 1, true, 10m, null, null));
            Assert.Equal("ok|Nota 61 série U já importada", ws.setGravarArquivosNF21Import(up[0], up[1], false, false, 0, 0, 0, 0, 1, false, 0m, null, null));
            Assert.StartsWith("erro|", ws.setSalvarArquivosNF21Import(Encoding.ASCII.GetBytes("curta"), Encoding.ASCII.GetBytes(item)));

            var rec = ws.getNotas21(60, 70, false, 5, 2024).Single().Split('|');
            Assert.Equal(new[] { "99888777000166", "CLIENTE TELECOM", "61", "U", "0123456789ABCDEF0123456789ABCDEF", "", "21" }, rec.Take(7));
            var html = ws.getHTMLNota21(int.Parse(rec[7]), false);
            Assert.Contains("Link dedicado", html);
            Assert.Contains("123,45", html);
            Assert.ThrowsAny<System.Web.Services.Protocols.SoapException>(() => ws.getHTMLNota21(int.Parse(rec[7]), true));
        }

        [Fact]
        public void BoletoEnviadoSaiDaListaDoSeuTipo()
        {
            Por("empresa/boletos/b5.xml", "<boleto BoletoID=\"5\" Cnpj=\"11222333000181\" Nome=\"CLIENTE\" Email=\"c@cliente.example\" Numero=\"NF 61\" Vencimento=\"2020-05-10\" Valor=\"1234.5\" LinhaDigitavel=\"23790.00000\"/>");
            var ws = new ServNF2122 { Url = s.Base + "servnf2122.asmx" };
            DateTime ini = new DateTime(2020, 5, 1), fim = new DateTime(2020, 5, 31);
            Assert.Equal(new[] { "5|CLIENTE|c@cliente.example|NF 61|10/05/2020|1.234,50|23790.00000" }, ws.getBoletos("11.222.333/0001-81", "pgto", ini, fim));
            Assert.Empty(ws.getBoletos("99.888.777/0001-66", "pgto", ini, fim));
            Assert.Contains("23790.00000", ws.getHTMLBoleto(5));
            int falho = ws.setEmailBoletoEmissorEnviadoInicio(5, "pgto", "c@cliente.example");
            ws.setEmailBoletoEmissorEnviadoFim(falho, "Falha no envio", true);
            Assert.Single(ws.getBoletos("11.222.333/0001-81", "pgto", ini, fim));
            ws.setEmailBoletoEmissorEnviadoFim(ws.setEmailBoletoEmissorEnviadoInicio(5, "pgto", "c@cliente.example"), "E-mail enviado", false);
            Assert.Empty(ws.getBoletos("11.222.333/0001-81", "pgto", ini, fim));
            Assert.Single(ws.getBoletos("11.222.333/0001-81", "", ini, fim));
        }

        [Fact]
        public void PortalGuardaLoteEListaNotasDestinadas()
        {
            var ws = new NF_e.PortalNFe.NF_e { Url = s.Base + "portalnfe/nf-e.asmx" };
            var lote = new XmlDocument(); lote.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?><enviNFe xmlns=\"" + Ns + "\" versao=\"3.10\"><idLote>1</idLote></enviNFe>");
            string cnpj = "11.222.333/0001-81";
            Assert.Equal(0, ws.SetLote(cnpj, NF_e_lib.Utils.getMD5("outra coisa"), lote, lote, lote, ""));
            int id = ws.SetLote(cnpj, NF_e_lib.Utils.getMD5("NOTA" + cnpj + "ELETRONICA"), lote, lote, lote, "");
            Assert.True(id > 0);
            ws.SetNota(NF_e_lib.Utils.getMD5("NOTA" + id + "ELETRONICA"), id, new[] { "<nfeProc xmlns=\"" + Ns + "\"><protNFe><infProt><chNFe>" + Chave + "</chNFe></infProt></protNFe></nfeProc>" });
            Assert.True(File.Exists(Path.Combine(s.Pasta, "portal/notas/NFe_" + Chave + ".xml")));

            Assert.Equal("0", ws.GetUltimoNSU(cnpj));
            var zip = new MemoryStream();
            using (var g = new GZipStream(zip, CompressionMode.Compress))
            {
                var b = Encoding.UTF8.GetBytes("<resNFe xmlns=\"" + Ns + "\" versao=\"1.01\"><chNFe>" + Chave + "</chNFe><CNPJ>99888777000166</CNPJ><xNome>FORNECEDOR</xNome><IE>1</IE><dhEmi>2024-05-01T10:00:00-03:00</dhEmi><tpNF>1</tpNF><vNF>250.00</vNF><cSitNFe>1</cSitNFe></resNFe>");
                g.Write(b, 0, b.Length);
            }
            string ret = "<retDistDFeInt xmlns=\"" + Ns + "\" versao=\"1.00\"><cStat>138</cStat><ultNSU>000000000000007</ultNSU><maxNSU>{0}</maxNSU><loteDistDFeInt><docZip NSU=\"000000000000007\" schema=\"resNFe_v1.01.xsd\">" + Convert.ToBase64String(zip.ToArray()) + "</docZip></loteDistDFeInt></retDistDFeInt>";
            Assert.Equal("000000000000007", ws.SetNFsConsDestinadas(string.Format(ret, "000000000000009"), cnpj));
            Assert.Equal("", ws.SetNFsConsDestinadas(string.Format(ret, "000000000000007"), cnpj));
            Assert.Equal("000000000000007", ws.GetUltimoNSU(cnpj));
            ws.SetManifestoNFe(NF_e_lib.Utils.getManifestoString(0), Chave);
            ws.SetNFeRecebida("<nfeProc xmlns=\"" + Ns + "\"><protNFe><infProt><chNFe>" + Chave + "</chNFe></infProt></protNFe></nfeProc>");
            var linha = ws.ListNfsDest(cnpj).Tables[0].Rows.Cast<System.Data.DataRow>().Single();
            Assert.Equal(new object[] { Chave, "99.888.777/0001-66", "FORNECEDOR", 250.00m, true, "Ciência da Operação" }, new[] { 0, 1, 2, 5, 6, 7 }.Select(i => linha[i]));
        }
    }
}

// The government stand-ins (stubs/Servidores) driven through the project's own clients: NF_e_lib's Lote and
// LoteCartaCorrecao (SEFAZ NF-e) and the program's EmailClient (SMTP sink).
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Xml;
using NF_e_lib;
using NF_e_lib.SEFAZ;
using Xunit;

// The tests share static settings (SEFAZ URLs, HKCU\cte, the DSF city URL): run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NFe.Tests
{
    public class ServidoresTests : IClassFixture<EmpresaServidoresTests.Servidor>, IDisposable
    {
        const string Ns = "http://www.portalfiscal.inf.br/nfe";
        readonly CultureInfo _cultura = Thread.CurrentThread.CurrentCulture;
        readonly EmpresaServidoresTests.Servidor s;
        public ServidoresTests(EmpresaServidoresTests.Servidor s) { this.s = s; Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR"); }
        public void Dispose() { Thread.CurrentThread.CurrentCulture = _cultura; }

        static readonly System.Security.Cryptography.X509Certificates.X509Certificate2 Cert = new NFeLib().FindCertBySubjectName("EMPRESA TESTE LTDA:11222333000181");

        // NFeLibTests' note as the company server sends it, with its own number (and key).
        static NF_e_lib.NFe Nota(int numero)
        {
            string xml = NFeLibTests.NotaServidor;
            string chave = "352405112223330001815500100" + numero.ToString("D7") + "112345678";
            xml = xml.Replace("35240511222333000181550010000012341123456789", chave + chave.calcDV()).Replace("<nNF>1234</nNF>", "<nNF>" + numero + "</nNF>");
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            return new NFeSerializer(doc).NFe;
        }

        static Lote Autorizado(int numero, eAmbiente amb = eAmbiente.Homologacao)
        {
            var lote = new Lote { Versao = "3.10", Certificate = Cert, Id = numero.ToString() };
            lote.Notas_Fiscais.Add(Nota(numero));
            lote.Enviar(amb, "SP");
            Assert.Equal(eStatusLote.LoteRecebido, lote.StatusLote);
            lote.ConsultarLote(amb, "SP");
            Assert.Equal(eStatusLote.Processado, lote.StatusLote);
            return lote;
        }

        static XmlDocument Xml(string texto) { var d = new XmlDocument(); d.LoadXml(texto); return d; }
        static string Chave(Lote l) => l.Notas_Fiscais[0].InfoNfe.Identificacao.Chave;
        static string CStat(string xml) => Xml(xml).GetElementsByTagName("cStat")[0].InnerText;

        [Fact]
        public void LoteRecebeReciboEDepoisProtocoloPorNota()
        {
            Assert.Equal("107", Utils.getElementText(new Lote { Versao = "3.10", Certificate = Cert }.VerificarStatus(eAmbiente.Homologacao, "SP"), "cStat"));
            var lote = Autorizado(1);
            var prot = lote.Notas_Fiscais[0].InfoNfe.Protocolo;
            Assert.Equal(100, prot.Status_Protocolo);
            Assert.True(prot.Autorizada);
            var proc = (XmlDocument)lote.NfeDistribuicao[Chave(lote)];
            Assert.Equal("nfeProc", proc.DocumentElement.LocalName);
            Assert.Equal(prot.Numero_Protocolo, proc.GetElementsByTagName("nProt")[0].InnerText);
            Assert.Equal(proc.GetElementsByTagName("DigestValue")[0].InnerText, proc.GetElementsByTagName("digVal")[0].InnerText);
            Assert.True(File.Exists(Path.Combine(s.Pasta, "nfe", Chave(lote) + ".xml")));
            Assert.Equal("100", CStat(Lote.ConsultarNFe(Chave(lote), eAmbiente.Homologacao, "3.10", "SP", Cert, eFormaEmissao.Normal)));
        }

        [Fact]
        public void NotaRepetidaOuDeOutroAmbienteERejeitada()
        {
            var lote = Autorizado(2);
            lote = new Lote { Versao = "3.10", Certificate = Cert, Id = "20" };
            lote.Notas_Fiscais.Add(Nota(2));
            lote.Enviar(eAmbiente.Homologacao, "SP");
            lote.ConsultarLote(eAmbiente.Homologacao, "SP");
            Assert.Equal(204, lote.Notas_Fiscais[0].InfoNfe.Protocolo.Status_Protocolo);
            // a note of homologação sent to produção
            lote = new Lote { Versao = "3.10", Certificate = Cert, Id = "21" };
            lote.Notas_Fiscais.Add(Nota(3));
            lote.Enviar(eAmbiente.Producao, "SP");
            lote.ConsultarLote(eAmbiente.Producao, "SP");
            Assert.Equal(252, lote.Notas_Fiscais[0].InfoNfe.Protocolo.Status_Protocolo);
            Assert.Equal("106", CStat(Lote.ConsultarLote(Cert, eAmbiente.Homologacao, "SP", "35999", eFormaEmissao.Normal, "3.10")));
            // a saved batch resent (Reenviar) after its note was changed, then without the signature
            lote = new Lote { Versao = "3.10", Certificate = Cert, Id = "22" };
            lote.Notas_Fiscais.Add(Nota(8));
            var doc = Xml(lote.getXmlDoc("SP").OuterXml);
            doc.GetElementsByTagName("vNF")[0].InnerText = "1.00";
            foreach (int cStat in new[] { 297, 225 })
            {
                var reenvio = new Lote(doc) { Certificate = Cert };
                reenvio.Reenviar("SP");
                reenvio.ConsultarLote(eAmbiente.Homologacao, "SP");
                Assert.Equal(cStat, reenvio.Notas_Fiscais[0].InfoNfe.Protocolo.Status_Protocolo);
                var sig = doc.GetElementsByTagName("Signature")[0];
                sig?.ParentNode.RemoveChild(sig);
            }
        }

        [Fact]
        public void CancelamentoPorEventoConfereOProtocolo()
        {
            var lote = Autorizado(4);
            string chave = Chave(lote), nProt = lote.Notas_Fiscais[0].InfoNfe.Protocolo.Numero_Protocolo;
            var errado = lote.GetPedidoCancelamentoEvento(eAmbiente.Homologacao, "SP", "11.222.333/0001-81", 1, 4, "Nota emitida com valor errado", chave, "135240000000001");
            Assert.Equal("222", Xml(lote.EnviarPedidoCancelamento(errado, eAmbiente.Homologacao)).ChildNodes[0].ChildNodes[6].ChildNodes[0].ChildNodes[3].InnerText);
            var pedido = lote.GetPedidoCancelamentoEvento(eAmbiente.Homologacao, "SP", "11.222.333/0001-81", 1, 4, "Nota emitida com valor errado", chave, nProt);
            var ret = Xml(lote.EnviarPedidoCancelamento(pedido, eAmbiente.Homologacao));
            // read as frmCancelamentoNota reads it
            var inf = ret.ChildNodes[0].ChildNodes[6].ChildNodes[0];
            Assert.Equal("135", inf.ChildNodes[3].InnerText);
            Assert.Equal("cliente@teste.com", inf.ChildNodes[10].InnerText);
            Assert.Equal("procEventoNFe", NFeSerializer.GetNFeDistribuicaoCancelEvento(pedido.DocumentElement, ret.DocumentElement).DocumentElement.Name);
            Assert.Equal("101", CStat(Lote.ConsultarNFe(chave, eAmbiente.Homologacao, "3.10", "SP", Cert, eFormaEmissao.Normal)));
            Assert.Equal("573", Xml(lote.EnviarPedidoCancelamento(pedido, eAmbiente.Homologacao)).GetElementsByTagName("cStat")[1].InnerText);
        }

        [Fact]
        public void InutilizacaoHomologadaSoParaNumerosLivres()
        {
            var lote = Autorizado(5);
            lote = new Lote { Versao = "3.10", Certificate = Cert };
            Directory.CreateDirectory(Path.Combine(s.Pasta, "inut"));
            var inut = new Inutilizacao(lote.InutilizaNumeroNF(eAmbiente.Homologacao, "MG", "11.222.333/0001-81", 1, 10, 20, "Numeração pulada por falha no sistema", Path.Combine(s.Pasta, "inut")));
            Assert.True(inut.Sucesso);
            Assert.Equal(10, inut.Numero_Inicial);
            Assert.Equal(20, inut.Numero_Final);
            Assert.Equal(15, inut.Numero_Protocolo.Length);
            Assert.Equal(256, new Inutilizacao(lote.InutilizaNumeroNF(eAmbiente.Homologacao, "MG", "11.222.333/0001-81", 1, 15, 30, "Numeração pulada por falha no sistema", Path.Combine(s.Pasta, "inut"))).Status);
            Assert.Equal(241, new Inutilizacao(lote.InutilizaNumeroNF(eAmbiente.Homologacao, "MG", "11.222.333/0001-81", 1, 5, 5, "Numeração pulada por falha no sistema", Path.Combine(s.Pasta, "inut"))).Status);
        }

        [Fact]
        public void CartasDeCorrecaoRecebemProtocolo()
        {
            var nota = Autorizado(6);
            string carta = NFeLibTests.CartaServidor;
            var cc = new CCSerializer(Xml(carta.Replace("35240511222333000181550010000012341123456789", Chave(nota)))).CC;
            cc.Certificate = Cert;
            var lote = new LoteCartaCorrecao { Versao = "3.10", Certificate = Cert, Id = "6" };
            lote.Cartas_Correcao.Add(cc);
            lote.Enviar(eAmbiente.Homologacao, lote.UF);
            Assert.Equal(LoteCartaCorrecao.eStatusLote.Processado, lote.StatusLote);
            Assert.True(cc.InfoCC.Protocolo.Autorizada);
            Assert.Equal(lote.Numero_Recibo, cc.InfoCC.Protocolo.Numero_Protocolo);
            Assert.Equal("procEventoNFe", ((XmlDocument)lote.CCeDistribuicao[Chave(nota)]).DocumentElement.Name);
        }

        [Fact]
        public void NotasDestinadasListadasManifestadasEBaixadas()
        {
            string chave = Chave(Autorizado(7));
            var dest = new Lote { Versao = "3.10", Certificate = Cert, Cnpj = "99.888.777/0001-66", UFind = "SP" };
            var ret = Xml(dest.EnviarNFeConsultaDest(dest.GetNFeConsultaDest(eAmbiente.Homologacao, "0"), eAmbiente.Homologacao));
            var docs = ret.GetElementsByTagName("docZip").Cast<XmlElement>().Select(z =>
            {
                using (var g = new GZipStream(new MemoryStream(Convert.FromBase64String(z.InnerText)), CompressionMode.Decompress))
                    return Xml(new StreamReader(g).ReadToEnd());
            }).ToList();
            Assert.Equal("138", ret.GetElementsByTagName("cStat")[0].InnerText);
            Assert.Contains(docs, d => d.DocumentElement.Name == "resNFe" && d.GetElementsByTagName("chNFe")[0].InnerText == chave);
            string ult = ret.GetElementsByTagName("ultNSU")[0].InnerText;
            Assert.Equal("137", CStat(dest.EnviarNFeConsultaDest(dest.GetNFeConsultaDest(eAmbiente.Homologacao, ult), eAmbiente.Homologacao)));

            var man = dest.SetManifestoNFe(dest.GetManifestoNFe(eAmbiente.Homologacao, dest.Cnpj, "", chave, "210210"), eAmbiente.Homologacao);
            var ns = new XmlNamespaceManager(man.NameTable);
            ns.AddNamespace("nfe", Ns);
            Assert.Equal("135", Utils.getElementText(man.SelectSingleNode("./nfe:retEnvEvento/nfe:retEvento/nfe:infEvento", ns), ns, "./nfe:cStat"));
            var nota = Xml(dest.EnviarNfeDownloadNF(dest.GetNfeDownloadNF(eAmbiente.Homologacao, dest.Cnpj, chave), eAmbiente.Homologacao));
            Assert.Equal(chave, nota.SelectSingleNode("/nfe:retNFe/nfe:procNFe/nfe:nfeProc/nfe:protNFe/nfe:infProt/nfe:chNFe", ns).InnerText);
            var outro = new Lote { Versao = "3.10", Certificate = Cert, Cnpj = "55.444.333/0001-22", UFind = "SP" };
            Assert.Equal("641", Xml(outro.EnviarNfeDownloadNF(outro.GetNfeDownloadNF(eAmbiente.Homologacao, outro.Cnpj, chave), eAmbiente.Homologacao)).GetElementsByTagName("cStat")[0].InnerText);
        }

        [Fact]
        public void EmailDoProgramaChegaComoEml()
        {
            var cfg = new NF_e.configuracao().Geral.NewGeralRow();
            cfg.SMTP = "localhost"; cfg.EmailPorta = s.Smtp; cfg.SSL = false; cfg.Usuario = "nfe@empresa.example"; cfg.Senha = "senha";
            using (var m = new System.Net.Mail.MailMessage("nfe@empresa.example", "cliente@teste.com", "NF-e 1234", "Segue a nota fiscal."))
            {
                m.Attachments.Add(new System.Net.Mail.Attachment(new MemoryStream(new byte[] { 60, 78, 70, 101, 47, 62 }), "NFe.xml"));
                new NF_e.EmailClient(cfg).Send(m);
            }
            string eml = File.ReadAllText(Directory.GetFiles(Path.Combine(s.Pasta, "emails"), "*.eml").Single());
            Assert.Contains("To: cliente@teste.com", eml);
            Assert.Contains("Subject: NF-e 1234", eml);
            Assert.Contains("filename=NFe.xml", eml);
        }
    }
}

// NF_e_lib's Lote calls without a caller in the program (status, send, query) against the SEFAZ NF-e stand-in.
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml;
using NF_e_lib;
using NF_e_lib.SEFAZ;
using Xunit;

namespace NFe.Tests
{
    /// <summary>
    /// xUnit builds one Servidor for the whole class and a new instance of this class for each
    /// test, so all tests share one server process and its data folder.
    /// </summary>
    public class ServidoresTests : IClassFixture<Servidor>, IDisposable
    {
        readonly CultureInfo _cultura = Thread.CurrentThread.CurrentCulture;
        readonly Servidor s;
        public ServidoresTests(Servidor s) { this.s = s; Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR"); }
        public void Dispose() { Thread.CurrentThread.CurrentCulture = _cultura; }

        /// <summary>
        /// Static, so the certificate is looked up once and shared by every lote and query below.
        /// </summary>
        static readonly System.Security.Cryptography.X509Certificates.X509Certificate2 Cert = new NFeLib().FindCertBySubjectName("EMPRESA TESTE LTDA:11222333000181");

        // NFeLibTests' note as the company server sends it, with its own number (and key).
        static NF_e_lib.NFe Nota(int numero)
        {
            string xml = NFeLibTests.NotaServidor;
            string chave = "352405112223330001815500100" + numero.ToString("D7") + "112345678";
            // Replacing the key and nNF gives each number its own note, so notes sent by different
            // tests don't share a key on the shared server.
            xml = xml.Replace("35240511222333000181550010000012341123456789", chave + chave.calcDV()).Replace("<nNF>1234</nNF>", "<nNF>" + numero + "</nNF>");
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            return new NFeSerializer(doc).NFe;
        }

        static Lote Autorizado(int numero)
        {
            var lote = new Lote { Versao = "3.10", Certificate = Cert, Id = numero.ToString() };
            lote.Notas_Fiscais.Add(Nota(numero));
            // ConsultarLote must follow Enviar: the first call sets LoteRecebido, and only the
            // query moves the lote to Processado.
            lote.Enviar(eAmbiente.Homologacao, "SP");
            Assert.Equal(eStatusLote.LoteRecebido, lote.StatusLote);
            lote.ConsultarLote(eAmbiente.Homologacao, "SP");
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
            // The protocol's digVal must equal the note signature's DigestValue.
            Assert.Equal(proc.GetElementsByTagName("DigestValue")[0].InnerText, proc.GetElementsByTagName("digVal")[0].InnerText);
            // The server writes each authorized note to Pasta/nfe under its key.
            Assert.True(File.Exists(Path.Combine(s.Pasta, "nfe", Chave(lote) + ".xml")));
            Assert.Equal("100", CStat(Lote.ConsultarNFe(Chave(lote), eAmbiente.Homologacao, "3.10", "SP", Cert, eFormaEmissao.Normal)));
        }
    }
}

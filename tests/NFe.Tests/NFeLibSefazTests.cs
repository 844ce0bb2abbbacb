/*
 * Exercises NF-e library parts that need no live SEFAZ reply: a batch with a signed note, a
 * cancellation event, a signed number-voiding request, an Excel export and a DANFE PDF. Signatures
 * are checked on a reparsed copy with the certificate found by subject name. Each test runs in
 * pt-BR with its own temp folder, and Dispose restores the culture and deletes the folder.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Threading;
using System.Xml;
using NF_e_lib;
using NF_e_lib.SEFAZ;
using NPOI.HSSF.UserModel;
using Xunit;

namespace NFe.Tests
{
    public class NFeLibSefazTests : IDisposable
    {
        const string Chave = "35240511222333000181550010000012341123456789";
        readonly CultureInfo _cultura = Thread.CurrentThread.CurrentCulture;
        readonly string _pasta = Path.Combine(Path.GetTempPath(), "nfelib-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// xUnit makes a new instance per test, so each test switches the culture and creates its
        /// folder afresh.
        /// </summary>
        public NFeLibSefazTests() { Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR"); Directory.CreateDirectory(_pasta); }
        public void Dispose() { Thread.CurrentThread.CurrentCulture = _cultura; Directory.Delete(_pasta, true); }

        // A nota 3.10 de NFeLibTests, como o servidor da empresa a envia
        static NF_e_lib.NFe Nota()
        {
            // Parses the note text shared with NFeLibTests and lets NFeSerializer turn it into the
            // library's NFe object.
            var doc = new XmlDocument();
            doc.LoadXml(NFeLibTests.NotaServidor);
            return new NFeSerializer(doc).NFe;
        }

        static X509Certificate2 Certificado() => new NFeLib().FindCertBySubjectName("EMPRESA TESTE LTDA:11222333000181");

        /// <summary>
        /// Verifies the signature with the given certificate and checks that its single reference
        /// points at the Id of the named element. With any other reference count, the expected Uri
        /// is compared with an empty string and the assertion fails.
        /// </summary>
        static void Assinado(XmlDocument doc, string tag, X509Certificate2 cert)
        {
            // Works on a reparsed copy, so the check sees the signature as the serialized text
            // carries it, and the caller's document is left alone.
            doc = Copia(doc);
            var ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("ds", SignedXml.XmlDsigNamespaceUrl);
            var signed = new SignedXml(doc);
            signed.LoadXml((XmlElement)doc.SelectSingleNode("//ds:Signature", ns));
            // Passing true verifies only the signature value, not the certificate's chain.
            Assert.True(signed.CheckSignature(cert, true));
            Assert.Equal("#" + ((XmlElement)doc.GetElementsByTagName(tag)[0]).GetAttribute("Id"), signed.SignedInfo.References.Count == 1 ? ((Reference)signed.SignedInfo.References[0]).Uri : "");
        }

        static XmlDocument Copia(XmlDocument doc) { var d = new XmlDocument(); d.LoadXml(doc.OuterXml); return d; }

        [Fact]
        public void LoteMontaEnviNFeComNotasAssinadasEValidas()
        {
            var cert = Certificado();
            var lote = new Lote { Versao = "3.10", Certificate = cert, Id = "42" };
            lote.Notas_Fiscais.Add(Nota());

            // With SP, indSinc is expected to be 1.
            XmlDocument env = Copia(lote.getXmlDoc("SP"));

            Assert.Equal("enviNFe", env.DocumentElement.LocalName);
            Assert.Equal(NF_e_lib.NFe.NFeNamespace, env.DocumentElement.NamespaceURI);
            Assert.Equal("42", env.DocumentElement["idLote"].InnerText);
            Assert.Equal("1", env.DocumentElement["indSinc"].InnerText);
            var nfe = new XmlDocument();
            // Imports the NFe element into a document of its own, so schema validation and the
            // signature check see it as a standalone note.
            nfe.AppendChild(nfe.ImportNode(env.GetElementsByTagName("NFe")[0], true));
            // Validate returns an empty string when the schema reports no errors.
            Assert.Equal("", new NFeSerializer("3.10").Validate(nfe, ""));
            Assinado(nfe, "infNFe", cert);
            // fora de AM/MS/SP o lote é assíncrono; a nota já assinada é reaproveitada
            Assert.Equal("0", Copia(lote.getXmlDoc("PR")).DocumentElement["indSinc"].InnerText);
            Assert.Equal(nfe.DocumentElement.OuterXml, Copia(lote.getXmlDoc("PR")).GetElementsByTagName("NFe")[0].OuterXml);
        }

        [Fact]
        public void PedidoDeCancelamentoEEventoAssinadoEValido()
        {
            var cert = Certificado();
            var lote = new Lote { Versao = "3.10", Certificate = cert };

            // The CNPJ is passed with punctuation, and the assertions below expect digits only
            // inside the event.
            XmlDocument ev = lote.GetPedidoCancelamentoEvento(eAmbiente.Homologacao, "SP", "11.222.333/0001-81", 1, 1234, "Nota emitida com valor errado", Chave, "135240000000002");

            lote.validaCancelamentoEvento(Copia(ev));
            Assinado(ev, "infEvento", cert);
            var inf = Copia(ev).GetElementsByTagName("infEvento")[0];
            // The Id is ID110111, then the 44-character key, then 01, which makes 54 characters in
            // all.
            Assert.Equal("ID110111" + Chave + "01", ((XmlElement)inf).GetAttribute("Id"));
            // cOrgao 35 follows from the SP passed in.
            Assert.Equal("35", inf["cOrgao"].InnerText);
            Assert.Equal("11222333000181", inf["CNPJ"].InnerText);
            Assert.Equal("135240000000002", inf["detEvento"]["nProt"].InnerText);
        }

        [Fact]
        public void InutilizacaoAssinadaValidaEGravadaAntesDoEnvio()
        {
            var cert = Certificado();
            var lote = new Lote { Versao = "3.10", Certificate = cert };
            var settings = NF_e_lib.Properties.Settings.Default;
            string url = settings.NF_e_lib_WSUrlSefaz_GetUrlSefaz;
            // Settings.Default is shared by the whole process, so the finally puts the original
            // URL back for any later caller.
            settings["NF_e_lib_WSUrlSefaz_GetUrlSefaz"] = "http://localhost:1/portalnfe/GetUrlSefaz.asmx";
            try
            {
                // sem o serviço de endereços a chamada falha, mas o pedido já foi validado e gravado
                Assert.ThrowsAny<Exception>(() => lote.InutilizaNumeroNF(eAmbiente.Homologacao, "SP", "11.222.333/0001-81", 1, 10, 20, "Numeração pulada por falha no sistema", _pasta));
            }
            finally { settings["NF_e_lib_WSUrlSefaz_GetUrlSefaz"] = url; }

            string nome = "ENVIO_INUT_10a20_serie1.xml";
            // Accepts either a Path.Combine path or one joined with a backslash; on non-Windows
            // systems the backslash is part of the file name, not a separator.
            string arquivo = File.Exists(Path.Combine(_pasta, nome)) ? Path.Combine(_pasta, nome) : _pasta + "\\" + nome;
            var inut = new XmlDocument();
            inut.LoadXml(File.ReadAllText(arquivo));
            // Deleted here because a backslash-joined file sits beside the temp folder rather than
            // inside it, where Dispose would miss it.
            File.Delete(arquivo);
            Assinado(inut, "infInut", cert);
            var inf = inut.GetElementsByTagName("infInut")[0];
            // The two-digit year comes from today's date, so this expected Id changes every year.
            Assert.Equal("ID35" + DateTime.Today.ToString("yy") + "11222333000181" + "55001000000010000000020", ((XmlElement)inf).GetAttribute("Id"));
            Assert.Equal("3.10", inut.DocumentElement.GetAttribute("versao"));
            Assert.Equal("20", inf["nNFFin"].InnerText);
        }

        [Fact]
        public void ExportacaoExcelGravaXlsComAsCelulasEscritas()
        {
            string arquivo = Path.Combine(_pasta, "ExportacaoPrimeiroLegadoCodev.xls");
            var cedoc = new CreateExcelDocQuavevanPecas();
            // Merges A1:G1 into one bold title cell on the parts sheet.
            cedoc.createHeaders(1, 1, "Peças", "A1", "G1", 20, "", true, 175, "n");
            cedoc.createHeaders(2, 1, "Tipo do peças", "A2", "A2", 0, "", true, 25, "");
            cedoc.createHeadersEtiqueta(2, 4, "Numero da Etiqueta", "D2", "D2", 0, "", true, 25, "");
            cedoc.addData(3, 1, "007", "A3", "A3", "");
            // The label number is passed with format argument "0", yet the assertions expect its
            // cell format to read #0.
            cedoc.addDataEtiqueta(3, 4, "123456789012", "D3", "D3", "0");
            // addTabVeiculos starts another sheet, and the later calls write to it; the assertions
            // then expect that sheet at index 0, ahead of the parts sheet.
            cedoc.addTabVeiculos();
            cedoc.createHeaders(2, 1, "RENAVAM", "A2", "A2", 0, "", true, 25, "");
            cedoc.addData(3, 1, "00123456789", "A3", "A3", "0");
            cedoc.save(arquivo);

            // a cultura en-US da exportação não fica na thread (o lote de NF-e lê decimais em pt-BR)
            Assert.Equal("pt-BR", Thread.CurrentThread.CurrentCulture.Name);
            // Reopens the saved file with NPOI's HSSF reader, which reads the binary .xls format.
            using (var fs = File.OpenRead(arquivo))
            {
                var wb = new HSSFWorkbook(fs);
                Assert.Equal(2, wb.NumberOfSheets);
                var veiculo = wb.GetSheetAt(0);
                var pecas = wb.GetSheetAt(1);
                Assert.Equal("Veiculo", veiculo.SheetName);
                Assert.Equal("Peças", pecas.SheetName);
                Assert.Equal("RENAVAM", veiculo.GetRow(1).GetCell(0).StringCellValue);
                Assert.Equal("00123456789", veiculo.GetRow(2).GetCell(0).StringCellValue);
                // The RENAVAM value is stored as text with format 0, which keeps its leading
                // zeros.
                Assert.Equal("0", veiculo.GetRow(2).GetCell(0).CellStyle.GetDataFormatString());
                Assert.Equal("Peças", pecas.GetRow(0).GetCell(0).StringCellValue);
                Assert.Equal("A1:G1", pecas.GetMergedRegion(0).FormatAsString());
                Assert.True(pecas.GetRow(0).GetCell(0).CellStyle.GetFont(wb).IsBold);
                Assert.Equal("007", pecas.GetRow(2).GetCell(0).StringCellValue);
                Assert.Equal("123456789012", pecas.GetRow(2).GetCell(3).StringCellValue);
                Assert.Equal("#0", pecas.GetRow(2).GetCell(3).CellStyle.GetDataFormatString());
            }
        }

        [Fact]
        public void DanfeDaNotaAutorizadaEmPdf()
        {
            var nfe = Nota();
            string pdf;
            // Danfe is disposable, and the assertion after the using block shows its PDF is gone
            // once it is disposed.
            using (var danfe = new Danfe(nfe, _pasta, new Autorizacao { Protocolo = "135240000000002", Data = new DateTime(2024, 5, 10, 10, 5, 0) }))
            {
                // The logo URL points to no existing file; the PDF must still be produced, and its
                // text is expected to contain the URL.
                danfe.Configuracoes.Logo = "file:///nao/existe/logo.jpg";
                pdf = danfe.GetPdfReport();
                byte[] bytes = File.ReadAllBytes(pdf);
                // ISO-8859-1 maps every byte to one character, so the PDF's ASCII text can be
                // searched with no decoding errors.
                string texto = Encoding.GetEncoding("iso-8859-1").GetString(bytes);
                Assert.StartsWith("%PDF-", texto);
                Assert.Contains("%%EOF", texto);
                // Expects the key grouped in fours, the protocol with its date and time, and
                // amounts with comma decimals as in pt-BR.
                foreach (var esperado in new[] { "3524 0511 2223 3300 0181 5500 1000 0012 3411 2345 6789", "135240000000002 10/05/2024 10:05:00", "EMPRESA TESTE LTDA",
                    "CLIENTE LTDA", "99.888.777/0001-66", "PARAFUSO", "PORCA", "TotalNF: 133,78", "ValorICMSST: 10,68", "000.001.234", "file:///nao/existe/logo.jpg" })
                    Assert.Contains(esperado, texto);
            }
            // o PDF é temporário: existe até o e-mail ser enviado
            Assert.False(File.Exists(pdf));
        }
    }
}

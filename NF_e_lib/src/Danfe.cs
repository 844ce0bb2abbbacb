using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.Reporting.WinForms;

namespace NF_e_lib
{
    /// <summary>
    /// DANFE (Documento Auxiliar da NF-e) de uma nota autorizada, pelo relatório local Danfe.rdlc: impressão numa
    /// impressora e PDF para o e-mail. O PDF fica na pasta temp do programa e é apagado no Dispose.
    /// </summary>
    public class Danfe : IDisposable
    {
        private static readonly CultureInfo ptBR = new CultureInfo("pt-BR");
        private NFe _nfe;
        private string _path;
        private Autorizacao _autorizacao;
        private LocalReport _report;
        private string _pdf;

        public ConfiguracoesDANFE Configuracoes { get; set; }

        public Danfe(NFe nfe, string path, Autorizacao autorizacao)
        {
            _nfe = nfe;
            _path = path;
            _autorizacao = autorizacao;
            Configuracoes = new ConfiguracoesDANFE();
        }

        public void Print(string printer)
        {
            var paginas = new List<MemoryStream>();
            Warning[] warnings;
            // The stream callback gives each rendered page its own MemoryStream, added to paginas
            // in page order. Each page is a PNG sized to A4 (21 x 29.7 cm).
            getReport().Render("Image", "<DeviceInfo><OutputFormat>PNG</OutputFormat><PageWidth>21cm</PageWidth><PageHeight>29.7cm</PageHeight></DeviceInfo>",
                (name, extension, encoding, mimeType, willSeek) => { var s = new MemoryStream(); paginas.Add(s); return s; }, out warnings);
            // The PrintPage lambda captures this counter. Each call draws one page and advances
            // it, and HasMorePages turns false after the last stream.
            int pagina = 0;
            using (var doc = new PrintDocument())
            {
                doc.PrinterSettings.PrinterName = printer;
                doc.DocumentName = "DANFE " + _nfe.InfoNfe.Identificacao.Chave;
                doc.PrintPage += (s, e) =>
                {
                    // Rendering leaves each stream positioned at its end, so it is rewound before
                    // the image is read.
                    paginas[pagina].Position = 0;
                    // The image is stretched to the whole PageBounds, so printer margins are not
                    // applied.
                    using (var img = Image.FromStream(paginas[pagina])) e.Graphics.DrawImage(img, e.PageBounds);
                    e.HasMorePages = ++pagina < paginas.Count;
                };
                doc.Print();
            }
        }

        /// <summary>Gera o PDF do DANFE e devolve o caminho do arquivo.</summary>
        public string GetPdfReport()
        {
            string mimeType, encoding, extension;
            string[] streams;
            Warning[] warnings;
            byte[] pdf = getReport().Render("PDF", null, out mimeType, out encoding, out extension, out streams, out warnings);
            string pasta = Path.Combine(_path, "temp");
            Directory.CreateDirectory(pasta);
            // The name comes from the key, so generating the same note again overwrites the file.
            // _pdf keeps only the latest path, and only that file is deleted in Dispose.
            _pdf = Path.Combine(pasta, string.Format("DANFE_{0}.pdf", _nfe.InfoNfe.Identificacao.Chave));
            File.WriteAllBytes(_pdf, pdf);
            return _pdf;
        }

        public void Dispose()
        {
            if (_report != null) _report.Dispose();
            _report = null;
            // The returned PDF path stops being valid once this runs, so it must be attached or
            // copied first.
            if (_pdf != null && File.Exists(_pdf)) File.Delete(_pdf);
        }

        private LocalReport getReport()
        {
            // Every call rebuilds the report from current data and disposes the previous one, so
            // only one LocalReport is held at a time.
            if (_report != null) _report.Dispose();
            _report = new LocalReport { EnableExternalImages = true, DisplayName = "DANFE" };
            using (var rdlc = typeof(Danfe).Assembly.GetManifestResourceStream("NF_e_lib.Danfe.rdlc"))
                _report.LoadReportDefinition(rdlc);
            _report.DataSources.Add(new ReportDataSource("NFe", getNota()));
            _report.DataSources.Add(new ReportDataSource("Itens", getItens()));
            // A null logo is passed as "" so the parameter always receives a value.
            _report.SetParameters(new[] { new ReportParameter("Logo", Configuracoes.Logo ?? "") });
            return _report;
        }

        /// <summary>
        /// N2 in pt-BR uses "." for thousands and "," for decimals, for example 1234.5 becomes
        /// "1.234,50".
        /// </summary>
        private static string fmt(decimal valor) { return valor.ToString("N2", ptBR); }

        private static string endereco(Endereco e)
        {
            if (e == null) return "";
            return string.Format("{0}, {1} {2} - {3} - {4}/{5} - CEP {6} - Fone {7}", e.Logradouro, e.Numero, e.Complemento, e.Bairro, e.Municipio, e.Uf, e.Cep, e.Fone);
        }

        private DataTable getNota()
        {
            var info = _nfe.InfoNfe;
            var id = info.Identificacao;
            var icms = info.Totais?.ICMS ?? new ICMSTotal();
            // The barcode image is generated from the key only when it is missing and a key
            // exists. Otherwise CodigoBarra goes out as DBNull.
            if (id.CodigoBarra == null && !string.IsNullOrEmpty(id.Chave)) id.geraCodigoBarra();
            byte[] barras = null;
            if (id.CodigoBarra != null)
                using (var ms = new MemoryStream()) { id.CodigoBarra.Save(ms, ImageFormat.Png); barras = ms.ToArray(); }
            var dup = info.Cobranca?.Duplicatas ?? new List<Duplicata>();
            var valores = new Dictionary<string, object>
            {
                { "Chave", System.Text.RegularExpressions.Regex.Replace(id.Chave ?? "", ".{4}(?!$)", "$0 ") },
                { "Numero", id.Numero.ToString("000,000,000", ptBR) },
                { "Serie", id.Serie.ToString() },
                { "Tipo", ((int)id.Tipo).ToString() },
                { "Ambiente", ((int)id.Ambiente).ToString() },
                { "NatOp", id.NatOp },
                { "Emissao", id.Emissao.ToString("dd/MM/yyyy", ptBR) },
                { "SaidaEntrada", id.Saida_entrada == DateTime.MinValue ? "" : id.Saida_entrada.ToString("dd/MM/yyyy HH:mm", ptBR) },
                { "Protocolo", string.Format("{0} {1:dd/MM/yyyy HH:mm:ss}", _autorizacao.Protocolo, _autorizacao.Data) },
                { "EmitNome", info.Emitente?.Nome },
                { "EmitCnpj", (info.Emitente?.Cnpj ?? info.Emitente?.Cpf ?? "").formataDocumento() },
                { "EmitIE", info.Emitente?.IE },
                { "EmitEndereco", endereco(info.Emitente?.Endereco) },
                { "DestNome", info.Destinatario?.Nome },
                { "DestCnpjCpf", (string.IsNullOrEmpty(info.Destinatario?.Cnpj) ? info.Destinatario?.Cpf ?? "" : info.Destinatario.Cnpj).formataDocumento() },
                { "DestIE", info.Destinatario?.IE },
                { "DestEndereco", endereco(info.Destinatario?.Endereco) },
                { "Fatura", string.Join("; ", dup.Select(d => string.Format("{0} {1:dd/MM/yyyy} {2}", d.Numero, d.Vencimento, fmt(d.Valor)))) },
                { "BaseICMS", fmt(icms.Base_Calculo) }, { "ValorICMS", fmt(icms.Valor_ICMS) },
                { "BaseICMSST", fmt(icms.Base_Calculo_ST) }, { "ValorICMSST", fmt(icms.Valor_ST) },
                { "ValorProdutos", fmt(icms.Total_Produtos_Servicos) }, { "Frete", fmt(icms.Frete) }, { "Seguro", fmt(icms.Seguro) },
                { "Desconto", fmt(icms.Desconto) }, { "Outro", fmt(icms.Outro) }, { "ValorIPI", fmt(icms.IPI) }, { "TotalNF", fmt(icms.Total_NF) },
                { "Transportador", info.Transporte?.Transportador?.Nome },
                { "ModalidadeFrete", info.Transporte == null ? "" : ((int)info.Transporte.Modalidade).ToString() },
                { "InfoComplementar", info.Informacoes_Adicionais?.Info_Contribuinte },
                { "CodigoBarra", barras },
            };
            var t = new DataTable("NFe");
            // Keys and Values come from the same dictionary, so the row values line up with the
            // columns. Null values become DBNull.
            foreach (var v in valores) t.Columns.Add(v.Key, v.Key == "CodigoBarra" ? typeof(byte[]) : typeof(string));
            t.Rows.Add(valores.Values.Select(v => v ?? DBNull.Value).ToArray());
            return t;
        }

        private DataTable getItens()
        {
            var t = new DataTable("Itens");
            foreach (var c in new[] { "Codigo", "Descricao", "NCM", "CST", "CFOP", "Unidade", "Quantidade", "ValorUnitario", "ValorTotal", "BaseICMS", "ValorICMS", "ValorIPI", "AliqICMS", "AliqIPI" })
                t.Columns.Add(c, typeof(string));
            foreach (var item in _nfe.InfoNfe.Produtos)
            {
                var p = item.Produto;
                var icms = item.ICMS;
                // The result is the origin digit followed by the CST, with two digits up to 100
                // and three above. For example, origin 0 with CST 40 gives "040", and CST 101
                // gives "0101".
                string cst = icms == null ? "" : (int)icms.Origem + ((int)icms.CST > 100 ? ((int)icms.CST).ToString("000") : ((int)icms.CST).ToString("00"));
                // ValorTotal is recomputed as quantity times unit price and rounded to 2 places
                // with Math.Round's default to-even rule. For example, 3 x 1.3333 = 3.9999 becomes
                // "4,00".
                t.Rows.Add(p.Codigo, p.Descricao, p.NCM, cst, p.CFOP.ToString(), p.Unidade, p.Quantidade.ToString("N4", ptBR), p.Valor_unitario.ToString("N4", ptBR),
                    fmt(Math.Round(p.Quantidade * p.Valor_unitario, 2)), fmt(icms?.Base_ICMS ?? 0), fmt(icms?.Valor_ICMS ?? 0), fmt(item.IPI?.Valor_IPI ?? 0),
                    fmt(icms?.Aliquota_ICMS ?? 0), fmt(item.IPI?.Aliquota_IPI ?? 0));
            }
            return t;
        }
    }
}

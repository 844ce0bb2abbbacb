// Stand-in for Microsoft.Reporting.WinForms (ReportViewer, a renderer not served by any registry): only the members that
// NF_e_lib's Danfe calls. It reads the report definition (.rdlc) for its data sets, fields and parameters, checks that
// each data set has its data source as the real control does, and renders a plain listing of the report's data:
// "PDF" gives a simple text PDF, "Image" one PNG per page. Layout, expressions and images of the definition are not drawn.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public delegate Stream CreateStreamCallback(string name, string extension, Encoding encoding, string mimeType, bool willSeek);

    public class Warning { public string Message { get; internal set; } }

    public class LocalProcessingException : Exception { public LocalProcessingException(string msg) : base(msg) { } }

    public class ReportDataSource
    {
        public ReportDataSource(string name, object dataSourceValue) { Name = name; Value = dataSourceValue; }
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource> { }

    public class ReportParameter
    {
        public ReportParameter(string name, string value) { Name = name; Values = new List<string> { value }; }
        public string Name { get; set; }
        public List<string> Values { get; private set; }
    }

    public class LocalReport : IDisposable
    {
        const int LinhasPorPagina = 64;
        XDocument _definicao;
        readonly Dictionary<string, string> _parametros = new Dictionary<string, string>();

        public ReportDataSourceCollection DataSources { get; } = new ReportDataSourceCollection();
        /// <summary>
        /// Only stored and never read here, whereas in the real control this setting decides
        /// whether the report may load external images.
        /// </summary>
        public bool EnableExternalImages { get; set; }
        public string DisplayName { get; set; }

        public void LoadReportDefinition(Stream definicao) { _definicao = XDocument.Load(definicao); }

        public void SetParameters(IEnumerable<ReportParameter> parametros)
        {
            var declarados = Elementos("ReportParameter").Select(e => (string)e.Attribute("Name")).ToList();
            foreach (var p in parametros)
            {
                if (!declarados.Contains(p.Name)) throw new ArgumentException(string.Format("An attempt was made to set a report parameter '{0}' that is not defined in this report.", p.Name));
                _parametros[p.Name] = p.Values.FirstOrDefault();
            }
        }

        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding, out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            // Only PDF is accepted, deviceInfo is ignored and warnings always come back empty. The
            // real LocalReport also renders Excel, Word and Image through this overload and reads
            // page size and margins from deviceInfo.
            if (!string.Equals(format, "PDF", StringComparison.OrdinalIgnoreCase)) throw new NotSupportedException(format);
            mimeType = "application/pdf"; encoding = null; fileNameExtension = "pdf"; streams = new string[0]; warnings = new Warning[0];
            return Pdf(Paginas());
        }

        public void Render(string format, string deviceInfo, CreateStreamCallback createStream, out Warning[] warnings)
        {
            // Only Image is accepted and deviceInfo is ignored, so every page is a PNG. The real
            // control also streams other formats and takes the image type from deviceInfo's
            // OutputFormat, TIFF when none is given.
            if (!string.Equals(format, "Image", StringComparison.OrdinalIgnoreCase)) throw new NotSupportedException(format);
            warnings = new Warning[0];
            int n = 0;
            foreach (var pagina in Paginas())
            {
                var s = createStream(DisplayName + "_" + (n++), "png", null, "image/png", true);
                using (var bmp = new Bitmap(827, 1169))
                using (var g = Graphics.FromImage(bmp))
                using (var fonte = new System.Drawing.Font(FontFamily.GenericMonospace, 8f))
                {
                    g.Clear(Color.White);
                    for (int i = 0; i < pagina.Count; i++) g.DrawString(pagina[i], fonte, Brushes.Black, 40, 40 + i * 17);
                    bmp.Save(s, ImageFormat.Png);
                }
            }
        }

        public void Dispose() { DataSources.Clear(); }

        IEnumerable<XElement> Elementos(string nome)
        {
            if (_definicao == null) throw new LocalProcessingException("The report definition for report '' has not been specified");
            return _definicao.Descendants().Where(e => e.Name.LocalName == nome);
        }

        /// <summary>Parameters first, then each data set's rows, field by field, cut into pages of text lines.</summary>
        List<List<string>> Paginas()
        {
            var linhas = new List<string>();
            foreach (var p in Elementos("ReportParameter"))
            {
                string nome = (string)p.Attribute("Name");
                linhas.Add(nome + ": " + (_parametros.TryGetValue(nome, out var v) ? v : ""));
            }
            foreach (var ds in Elementos("DataSet"))
            {
                string nome = (string)ds.Attribute("Name");
                var fonte = DataSources.FirstOrDefault(d => d.Name == nome);
                if (fonte == null) throw new LocalProcessingException(string.Format("A data source instance has not been supplied for the data source '{0}'.", nome));
                // Only a DataTable is taken here, whereas the real control also accepts other data
                // source objects, such as IEnumerable collections.
                var tabela = fonte.Value as DataTable ?? throw new LocalProcessingException("Data source '" + nome + "' must be a DataTable.");
                var campos = ds.Descendants().Where(e => e.Name.LocalName == "Field")
                    .Select(f => new { Nome = (string)f.Attribute("Name"), Coluna = f.Elements().First(e => e.Name.LocalName == "DataField").Value }).ToList();
                linhas.Add("");
                linhas.Add("[" + nome + "]");
                foreach (DataRow row in tabela.Rows)
                {
                    var texto = new StringBuilder();
                    foreach (var c in campos)
                    {
                        if (!tabela.Columns.Contains(c.Coluna)) continue;
                        object valor = row[c.Coluna];
                        if (valor is byte[]) continue;
                        texto.Append(c.Nome).Append(": ").Append(Convert.ToString(valor, CultureInfo.CurrentCulture)).Append("  ");
                    }
                    string t = texto.ToString().TrimEnd();
                    for (int i; t.Length > 110; t = "    " + t.Substring(i).TrimStart())
                    {
                        i = t.LastIndexOf(' ', 110);
                        if (i <= 4) i = 110;
                        linhas.Add(t.Substring(0, i));
                    }
                    linhas.Add(t);
                }
            }
            var paginas = new List<List<string>>();
            for (int i = 0; i < linhas.Count; i += LinhasPorPagina) paginas.Add(linhas.Skip(i).Take(LinhasPorPagina).ToList());
            if (paginas.Count == 0) paginas.Add(new List<string>());
            return paginas;
        }

        /// <summary>PDF 1.4 with one Helvetica (WinAnsi) text stream per A4 page.</summary>
        static byte[] Pdf(List<List<string>> paginas)
        {
            var latin1 = Encoding.GetEncoding("iso-8859-1");
            var objetos = new List<byte[]>();
            int nPag = paginas.Count;
            string kids = string.Join(" ", Enumerable.Range(0, nPag).Select(i => (4 + 2 * i) + " 0 R"));
            objetos.Add(latin1.GetBytes("<< /Type /Catalog /Pages 2 0 R >>"));
            objetos.Add(latin1.GetBytes("<< /Type /Pages /Kids [" + kids + "] /Count " + nPag + " >>"));
            objetos.Add(latin1.GetBytes("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"));
            foreach (var pagina in paginas)
            {
                var sb = new StringBuilder("BT /F1 8 Tf 10 TL 40 800 Td\n");
                foreach (var l in pagina) sb.Append('(').Append(l.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") '\n");
                sb.Append("ET");
                byte[] conteudo = latin1.GetBytes(sb.ToString());
                objetos.Add(latin1.GetBytes("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (objetos.Count + 2) + " 0 R >>"));
                objetos.Add(latin1.GetBytes("<< /Length " + conteudo.Length + " >>\nstream\n").Concat(conteudo).Concat(latin1.GetBytes("\nendstream")).ToArray());
            }
            using (var ms = new MemoryStream())
            {
                Action<string> w = s => { var b = latin1.GetBytes(s); ms.Write(b, 0, b.Length); };
                w("%PDF-1.4\n");
                var offsets = new List<long>();
                for (int i = 0; i < objetos.Count; i++)
                {
                    offsets.Add(ms.Position);
                    w((i + 1) + " 0 obj\n"); ms.Write(objetos[i], 0, objetos[i].Length); w("\nendobj\n");
                }
                long xref = ms.Position;
                w("xref\n0 " + (objetos.Count + 1) + "\n0000000000 65535 f \n");
                foreach (var o in offsets) w(o.ToString("0000000000") + " 00000 n \n");
                w("trailer\n<< /Size " + (objetos.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
                return ms.ToArray();
            }
        }
    }
}

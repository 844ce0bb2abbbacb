// Stand-in for Microsoft.Office.Interop.Excel (Excel is a host program, not available here): only the members that
// NF_e_lib's CreateExcelDocQuavevanPecas calls. Cells and their formats are kept in memory; Workbook.SaveAs writes a
// real Excel 97-2003 .xls through NPOI.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFileFormat { xlWorkbookNormal = -4143 }
    public enum XlSaveAsAccessMode { xlExclusive = 3 }

    public class Application
    {
        /// <summary>
        /// Visible is only stored here, whereas the real property shows or hides the Excel window.
        /// </summary>
        public bool Visible { get; set; }
        public Workbooks Workbooks { get; } = new Workbooks();
        /// <summary>
        /// Empty here, whereas the real Application.Quit closes the Excel instance.
        /// </summary>
        public void Quit() { }
    }

    public class ApplicationClass : Application { }

    public class Workbooks
    {
        /// <summary>Template 1 (xlWBATWorksheet): a workbook with one sheet.</summary>
        public Workbook Add(object template)
        {
            // The template argument is ignored and one sheet is always made, whereas in real Excel
            // other templates, or an omitted one, give other workbooks.
            var wb = new Workbook();
            wb.Sheets.Add(null, null, null, null);
            return wb;
        }
    }

    public class Sheets
    {
        internal readonly List<Worksheet> lista = new List<Worksheet>();
        public object this[object index] { get { return lista[Convert.ToInt32(index) - 1]; } }
        /// <summary>
        /// Count and Type are ignored, so each call adds one worksheet. With neither Before nor
        /// After, the sheet goes last here, whereas real Excel inserts it before the active sheet.
        /// </summary>
        public object Add(object Before, object After, object Count, object Type)
        {
            var ws = new Worksheet { Name = "Plan" + (lista.Count + 1) };
            int pos = Before is Worksheet b ? lista.IndexOf(b) : After is Worksheet a ? lista.IndexOf(a) + 1 : lista.Count;
            lista.Insert(pos, ws);
            return ws;
        }
    }

    public class Workbook
    {
        public Sheets Sheets { get; } = new Sheets();

        /// <summary>
        /// Only Filename is read. FileFormat, Password, WriteResPassword, AccessMode and the other
        /// arguments have no effect here, unlike Excel's SaveAs, which applies them.
        /// </summary>
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended, object CreateBackup,
            XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            var wb = new HSSFWorkbook();
            var estilos = new Dictionary<string, ICellStyle>();
            foreach (var ws in Sheets.lista)
            {
                var sheet = wb.CreateSheet(ws.Name);
                foreach (var c in ws.largura) sheet.SetColumnWidth(c.Key - 1, (int)Math.Min(255, c.Value) * 256);
                foreach (var m in ws.mesclas) sheet.AddMergedRegion(new CellRangeAddress(m[0] - 1, m[2] - 1, m[1] - 1, m[3] - 1));
                foreach (var c in ws.celulas)
                {
                    var row = sheet.GetRow(c.Key.Item1 - 1) ?? sheet.CreateRow(c.Key.Item1 - 1);
                    var cell = row.CreateCell(c.Key.Item2 - 1);
                    var v = c.Value.Valor;
                    if (v is double || v is int || v is decimal) cell.SetCellValue(Convert.ToDouble(v));
                    else if (v is DateTime) cell.SetCellValue((DateTime)v);
                    else if (v != null) cell.SetCellValue(v.ToString());
                    cell.CellStyle = Estilo(wb, estilos, c.Value);
                }
            }
            using (var fs = new FileStream(Filename.ToString(), FileMode.Create, FileAccess.Write)) wb.Write(fs);
        }

        /// <summary>
        /// Empty here, whereas the real Close with SaveChanges true first saves the workbook and
        /// then closes it.
        /// </summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook) { }

        static ICellStyle Estilo(HSSFWorkbook wb, Dictionary<string, ICellStyle> estilos, Celula c)
        {
            string chave = string.Join("|", c.Formato, c.Negrito, c.CorFonte, c.CorFundo, c.CorBorda);
            if (estilos.TryGetValue(chave, out var st)) return st;
            st = wb.CreateCellStyle();
            if (c.Formato != null) st.DataFormat = wb.CreateDataFormat().GetFormat(c.Formato);
            var font = wb.CreateFont();
            font.IsBold = c.Negrito;
            if (c.CorFonte.HasValue) font.Color = Cor(wb, c.CorFonte.Value);
            st.SetFont(font);
            if (c.CorFundo.HasValue) { st.FillForegroundColor = Cor(wb, c.CorFundo.Value); st.FillPattern = FillPattern.SolidForeground; }
            if (c.CorBorda.HasValue)
            {
                short b = Cor(wb, c.CorBorda.Value);
                st.BorderTop = st.BorderBottom = st.BorderLeft = st.BorderRight = BorderStyle.Thin;
                st.TopBorderColor = st.BottomBorderColor = st.LeftBorderColor = st.RightBorderColor = b;
            }
            return estilos[chave] = st;
        }

        static short Cor(HSSFWorkbook wb, int argb)
        {
            var c = Color.FromArgb(argb);
            return wb.GetCustomPalette().FindSimilarColor(c.R, c.G, c.B).Indexed;
        }
    }

    internal class Celula
    {
        public object Valor;
        public string Formato;
        public bool Negrito;
        public int? CorFonte, CorFundo, CorBorda;
    }

    public class Worksheet
    {
        public string Name { get; set; }
        internal readonly SortedDictionary<Tuple<int, int>, Celula> celulas = new SortedDictionary<Tuple<int, int>, Celula>();
        internal readonly Dictionary<int, double> largura = new Dictionary<int, double>();
        internal readonly List<int[]> mesclas = new List<int[]>();
        internal string formatoPadrao;

        public Range Cells { get { return new Range(this, 0, 0, 0, 0); } }

        public Range get_Range(object Cell1, object Cell2)
        {
            int[] a = Endereco(Cell1.ToString()), b = Endereco((Cell2 ?? Cell1).ToString());
            return new Range(this, Math.Min(a[0], b[0]), Math.Min(a[1], b[1]), Math.Max(a[0], b[0]), Math.Max(a[1], b[1]));
        }

        internal Celula Celula(int r, int c)
        {
            var k = Tuple.Create(r, c);
            if (!celulas.TryGetValue(k, out var cel)) celulas[k] = cel = new Celula { Formato = formatoPadrao };
            return cel;
        }

        /// <summary>"A1" -> {linha, coluna}.</summary>
        static int[] Endereco(string s)
        {
            int i = 0, col = 0;
            s = s.Trim().ToUpperInvariant();
            for (; i < s.Length && char.IsLetter(s[i]); i++) col = col * 26 + (s[i] - 'A' + 1);
            return new[] { int.Parse(s.Substring(i)), col };
        }
    }

    /// <summary>A rectangle of cells (1-based); all zeros means every cell of the sheet.</summary>
    public class Range
    {
        readonly Worksheet ws;
        readonly int r1, c1, r2, c2;
        internal Range(Worksheet ws, int r1, int c1, int r2, int c2) { this.ws = ws; this.r1 = r1; this.c1 = c1; this.r2 = r2; this.c2 = c2; }

        public object this[object RowIndex, object ColumnIndex]
        {
            get { int r = Convert.ToInt32(RowIndex), c = Convert.ToInt32(ColumnIndex); return new Range(ws, r, c, r, c); }
            set { ws.Celula(Convert.ToInt32(RowIndex), Convert.ToInt32(ColumnIndex)).Valor = value is Range ? null : value; }
        }

        internal IEnumerable<Celula> Todas()
        {
            if (r1 == 0) return new List<Celula>(ws.celulas.Values);
            var l = new List<Celula>();
            for (int r = r1; r <= r2; r++) for (int c = c1; c <= c2; c++) l.Add(ws.Celula(r, c));
            return l;
        }

        public object NumberFormat
        {
            get { return r1 == 0 ? ws.formatoPadrao : ws.Celula(r1, c1).Formato; }
            set { if (r1 == 0) ws.formatoPadrao = (string)value; foreach (var c in Todas()) c.Formato = (string)value; }
        }
        public object NumberFormatLocal { get { return NumberFormat; } set { NumberFormat = value; } }

        public object ColumnWidth
        {
            get { return ws.largura.TryGetValue(c1, out var w) ? (object)w : 8.43; }
            set { for (int c = c1; c <= c2; c++) ws.largura[c] = Convert.ToDouble(value); }
        }

        public void Merge(object Across)
        {
            if (r1 == 0 || (r1 == r2 && c1 == c2)) return;
            if (Convert.ToBoolean(Across)) { for (int r = r1; r <= r2; r++) if (c2 > c1) ws.mesclas.Add(new[] { r, c1, r, c2 }); }
            else ws.mesclas.Add(new[] { r1, c1, r2, c2 });
        }

        public Interior Interior { get { return new Interior(this); } }
        public Borders Borders { get { return new Borders(this); } }
        public Font Font { get { return new Font(this); } }
    }

    public class Interior
    {
        readonly Range r; internal Interior(Range r) { this.r = r; }
        /// <summary>
        /// The getter always gives null, whereas the real Interior.Color returns the range's
        /// colour. The same holds for the Borders.Color, Font.Bold and Font.Color getters below.
        /// </summary>
        public object Color { get { return null; } set { foreach (var c in r.Todas()) c.CorFundo = Convert.ToInt32(value); } }
    }

    public class Borders
    {
        readonly Range r; internal Borders(Range r) { this.r = r; }
        public object Color { get { return null; } set { foreach (var c in r.Todas()) c.CorBorda = Convert.ToInt32(value); } }
    }

    public class Font
    {
        readonly Range r; internal Font(Range r) { this.r = r; }
        public object Bold { get { return null; } set { foreach (var c in r.Todas()) c.Negrito = Convert.ToBoolean(value); } }
        public object Color { get { return null; } set { foreach (var c in r.Todas()) c.CorFonte = Convert.ToInt32(value); } }
    }
}

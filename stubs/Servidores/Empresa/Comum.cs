// Stand-in for the company's own ASMX services (tempuri.org) and the NF-e portal: what they share.
// Document/literal wrapped SOAP in the http://tempuri.org/ namespace; state in plain XML files under the
// data folder (empresa/ and portal/, see the README); typed DataTables go out as schema + diffgram.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Servidores.Empresa
{
    abstract class ServicoEmpresa : Servico
    {
        public static readonly XNamespace T = "http://tempuri.org/", NFe = "http://www.portalfiscal.inf.br/nfe";
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        protected abstract string Arquivo { get; }
        public override string[] Caminhos => new[] { Arquivo, "*/" + Arquivo, "*/*/" + Arquivo, "*/*/*/" + Arquivo };
        protected Pedido P;
        protected XElement Reg;
        protected virtual string Registro => null;

        public override XElement Atender(Pedido p)
        {
            P = p;
            Reg = Registro == null ? null : Dados.Ler(Registro) ?? new XElement("registro");
            var m = GetType().GetMethod(p.Nome, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly);
            if (m == null) throw new Exception("Método desconhecido: " + p.Nome);
            object r;
            try { r = m.Invoke(this, null); } catch (System.Reflection.TargetInvocationException e) { throw e.InnerException; }
            if (Reg != null) Dados.Gravar(Registro, Reg);
            var resp = new XElement(T + (p.Nome + "Response"));
            if (m.ReturnType != typeof(void) && r != null) resp.Add(new XElement(T + (p.Nome + "Result"), r));
            return resp;
        }

        // Parameters, by name.
        protected XElement Parametro(string n) => Xml.C(P.Operacao, n);
        protected string Texto(string n) { var e = Parametro(n); return e == null || (string)e.Attribute(Xsi + "nil") == "true" ? null : e.Value; }
        static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
        protected int Inteiro(string n) => int.Parse(Texto(n) ?? "0", Inv);
        protected bool Logico(string n) => Texto(n) == "true";
        protected decimal ValorDecimal(string n) => decimal.Parse(Texto(n) ?? "0", Inv);
        // A date as the sender wrote it (clock time, offset dropped).
        protected static DateTime Data(string s) => DateTimeOffset.Parse(s, Inv, DateTimeStyles.AssumeLocal).DateTime;
        protected static string Campo(XElement e, string n) => e == null ? null : (string)e.Attribute(n) ?? Xml.C(e, n)?.Value;
        protected static int Numero(XElement e, string n) { int i; int.TryParse(Campo(e, n), NumberStyles.Any, Inv, out i); return i; }
        protected static string Dig(string s) => new string((s ?? "").Where(char.IsDigit).ToArray());
        protected static string Cnpj(string s) { var d = Dig(s); return d.Length == 14 ? long.Parse(d).ToString(@"00\.000\.000\/0000\-00") : s; }
        protected static string Agora => XmlConvert.ToString(DateTime.Now, XmlDateTimeSerializationMode.Local);
        protected static XElement Filho(XElement e, params string[] nomes) { foreach (var n in nomes) e = Xml.C(e, n); return e; }
        protected static XElement Elemento(string nome, object v) => new XElement(T + nome, v);
        // An object of a data type: its fields in the tempuri namespace, in the order given.
        protected static XElement Objeto(string tipo, params object[] campos) => new XElement(T + tipo, Campos(campos));
        protected static XElement[] Campos(params object[] c) => Enumerable.Range(0, c.Length / 2).Where(i => c[2 * i + 1] != null).Select(i => Elemento((string)c[2 * i], c[2 * i + 1])).ToArray();
        protected static IEnumerable<XElement> Strings(IEnumerable<string> s) => s.Select(x => Elemento("string", x));

        // A DataTable (or a DataSet holding one) as the .NET client reads it: its IXmlSerializable output.
        // spec: "Nome Coluna:i Outra:d Data:t Flag:b" (default string); a value left out is DBNull.
        protected static object[] Tabela(string spec, IEnumerable<Func<string, string>> linhas, bool emDataSet = false, bool preencher = false)
        {
            var c = spec.Split(' ');
            var t = new DataTable(c[0]);
            foreach (var col in c.Skip(1).Select(x => x.Split(':')))
                t.Columns.Add(col[0], col.Length == 1 ? typeof(string) : col[1] == "i" ? typeof(int) : col[1] == "d" ? typeof(decimal) : col[1] == "t" ? typeof(DateTime) : typeof(bool));
            foreach (var l in linhas)
            {
                var r = t.NewRow();
                foreach (DataColumn col in t.Columns)
                {
                    var v = l(col.ColumnName);
                    if (string.IsNullOrEmpty(v) && col.DataType != typeof(string) || v == null) { if (preencher) r[col] = col.DataType == typeof(string) ? "" : col.DataType == typeof(DateTime) ? (object)DateTime.MinValue : Convert.ChangeType(0, col.DataType); continue; }
                    // Decimals leave with at least two places, as from the ERP's money columns.
                    r[col] = col.DataType == typeof(DateTime) ? DateTime.Parse(v, Inv) : col.DataType == typeof(bool) ? (object)(v == "true" || v == "1")
                        : col.DataType == typeof(decimal) ? decimal.Parse(v, Inv) + 0.00m : Convert.ChangeType(v, col.DataType, Inv);
                }
                t.Rows.Add(r);
            }
            IXmlSerializable x = t;
            if (emDataSet) { var ds = new DataSet("NewDataSet"); ds.Tables.Add(t); x = ds; }
            var res = new XElement("r");
            using (var w = res.CreateWriter()) { w.WriteStartElement("r"); x.WriteXml(w); w.WriteEndElement(); }
            return res.Elements().Elements().ToArray();
        }

        // Records of the service (its registro file), keyed by element name and attributes.
        protected XElement Registrado(string nome, params string[] chave)
        {
            var e = Reg.Elements(nome).FirstOrDefault(x => Enumerable.Range(0, chave.Length / 2).All(i => (string)x.Attribute(chave[2 * i]) == chave[2 * i + 1]));
            if (e == null) { e = new XElement(nome); for (int i = 0; i < chave.Length; i += 2) e.SetAttributeValue(chave[i], chave[i + 1]); Reg.Add(e); }
            return e;
        }
        protected XElement Achar(string nome, params string[] chave) =>
            Reg.Elements(nome).FirstOrDefault(x => Enumerable.Range(0, chave.Length / 2).All(i => (string)x.Attribute(chave[2 * i]) == chave[2 * i + 1]));
        // Attributes from name/value pairs (null values left out).
        protected static object[] Atr(params object[] p) =>
            Enumerable.Range(0, p.Length / 2).Where(i => p[2 * i + 1] != null).Select(i => new XAttribute((string)p[2 * i], p[2 * i + 1])).ToArray();
        // Parameters copied as attributes, under their own names.
        protected object[] Params(params string[] nomes) => Atr(nomes.SelectMany(n => new object[] { n, Texto(n) }).ToArray());
    }
}

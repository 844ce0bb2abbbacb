// Stand-in servers: shared SOAP plumbing and the data folder. A service is one class
// deriving from Servico, found by reflection and chosen by its URL path patterns ("*" = any segment).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Servidores
{
    abstract class Servico
    {
        public abstract string[] Caminhos { get; }
        // Returns the element that goes inside soap:Body.
        public abstract XElement Atender(Pedido p);
    }

    class Pedido
    {
        public string Caminho, Base, Acao;
        public string[] Segmentos;
        public XElement Envelope, Cabecalho, Operacao;

        public Pedido(HttpListenerRequest r, string corpo)
        {
            Caminho = r.Url.AbsolutePath;
            Segmentos = Caminho.Trim('/').Split('/');
            Base = r.Url.GetLeftPart(UriPartial.Authority);
            Acao = (r.Headers["SOAPAction"] ?? Regex.Match(r.ContentType ?? "", "action=\"?([^\";]*)").Groups[1].Value).Trim('"');
            Envelope = XElement.Parse(corpo, LoadOptions.PreserveWhitespace);
            Cabecalho = Xml.C(Xml.C(Envelope, "Header"), null);
            Operacao = Xml.C(Xml.C(Envelope, "Body"), null);
        }

        public string Nome => Operacao.Name.LocalName;
        // Environment (1/2) when the URL carries it as a path segment.
        public string Ambiente => Segmentos.FirstOrDefault(s => s == "1" || s == "2");
        // Document/bare calls (SEFAZ 2.00 on) send the document inside <xxxDadosMsg>; the others wrap string parameters.
        bool Nu => Nome.EndsWith("DadosMsg");

        XElement Dados => Nu ? Operacao : Operacao.Elements().LastOrDefault(e => e.Name.LocalName.EndsWith("DadosMsg") || e.Name.LocalName == "mensagemXml") ?? Operacao.Elements().LastOrDefault();

        public string Param(string nome) => Operacao.Elements().FirstOrDefault(e => e.Name.LocalName == nome)?.Value;

        // The business document: the element inside xxxDadosMsg, or the XML text of the data parameter.
        public XElement Documento
        {
            get
            {
                var d = Dados;
                if (d == null) return null;
                if (d.HasElements) return d.Elements().First();
                return d.Value.TrimStart().StartsWith("<") ? XElement.Parse(d.Value.Trim(), LoadOptions.PreserveWhitespace) : null;
            }
        }

        // Bare reply: <{operation}Result> in the operation's namespace, both taken from the SOAP action;
        // wrapped reply: <{Op}Response><{resultado}>...</...>, qualified like the request's parameters, holding
        // the document as text, or as an element when the request's document came as one.
        public XElement Responder(object conteudo, string resultado = null)
        {
            if (Nu)
            {
                int i = Acao.LastIndexOf('/');
                if (i < 0) throw new Exception("Chamada sem SOAPAction: " + Caminho);
                return new XElement(XNamespace.Get(Acao.Substring(0, i)) + (Acao.Substring(i + 1) + "Result"), conteudo);
            }
            var ns = Operacao.Name.Namespace;
            var pns = Operacao.Elements().FirstOrDefault()?.Name.Namespace ?? ns;
            var nome = Nome.EndsWith("Request") ? Nome.Substring(0, Nome.Length - 7) : Nome;
            var texto = conteudo is XElement x && Dados?.HasElements != true ? x.ToString(SaveOptions.DisableFormatting) : conteudo;
            return new XElement(ns + (nome + "Response"), new XElement(pns + (resultado ?? nome + "Result"), texto));
        }
    }

    // Element helpers, by local name so that namespaces never matter when reading.
    static class Xml
    {
        public static XElement C(XElement e, string nome) => e?.Elements().FirstOrDefault(x => nome == null || x.Name.LocalName == nome);
        public static string V(XElement e, string nome) => e?.Descendants().FirstOrDefault(x => x.Name.LocalName == nome)?.Value;
        public static string Agora => DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz", CultureInfo.InvariantCulture);
        public static string Texto(XElement e) => e.ToString(SaveOptions.DisableFormatting);
    }

    // The data folder: plain XML files, read and written under one lock by Program.
    static class Dados
    {
        public static string Pasta;
        public static string Arquivo(string nome)
        {
            var f = Path.Combine(Pasta, nome);
            Directory.CreateDirectory(Path.GetDirectoryName(f));
            return f;
        }
        public static XElement Ler(string nome) => File.Exists(Arquivo(nome)) ? XElement.Load(Arquivo(nome), LoadOptions.PreserveWhitespace) : null;
        public static void Gravar(string nome, XElement e) => File.WriteAllText(Arquivo(nome), Xml.Texto(e));
        public static XElement[] Todos(string pasta) => Directory.GetFiles(Path.GetDirectoryName(Arquivo(pasta + "/x")), "*.xml").OrderBy(f => f).Select(f => XElement.Load(f, LoadOptions.PreserveWhitespace)).ToArray();

        // Next value of a named counter kept in contadores.xml.
        public static long Proximo(string nome)
        {
            var c = Ler("contadores.xml") ?? new XElement("contadores");
            long n = (long?)c.Attribute(nome) + 1 ?? 1;
            c.SetAttributeValue(nome, n);
            Gravar("contadores.xml", c);
            return n;
        }
    }
}

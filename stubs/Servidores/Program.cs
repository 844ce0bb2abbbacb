// Stand-in servers: one console program that answers the SOAP services the project calls
// and that can't be had here, from what it is sent and what its data folder holds, plus an SMTP sink.
// A service matches by its path patterns: "*" is any one segment, a leading "**" any prefix.
// Servidores.exe PORTA PASTA_DE_DADOS [PORTA_SMTP]   (the SMTP port defaults to PORTA+1)
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace Servidores
{
    static class Program
    {
        static readonly object Trava = new object();
        static Servico[] Servicos;

        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("uso: Servidores.exe PORTA PASTA_DE_DADOS [PORTA_SMTP]");
                return 1;
            }
            int porta = int.Parse(args[0]), smtp = args.Length > 2 ? int.Parse(args[2]) : porta + 1;
            Dados.Pasta = Path.GetFullPath(args[1]);
            Directory.CreateDirectory(Dados.Pasta);
            Servicos = typeof(Servico).Assembly.GetTypes().Where(t => !t.IsAbstract && typeof(Servico).IsAssignableFrom(t))
                .Select(t => (Servico)Activator.CreateInstance(t)).ToArray();
            var http = new HttpListener();
            http.Prefixes.Add(string.Format("http://localhost:{0}/", porta));
            http.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", porta));
            http.Start();
            Smtp.Iniciar(smtp, Path.Combine(Dados.Pasta, "emails"));
            Console.WriteLine("Servidores prontos: http://localhost:{0}/ SMTP localhost:{1} dados {2}", porta, smtp, Dados.Pasta);
            while (true)
            {
                var ctx = http.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Atender(ctx));
            }
        }

        static void Atender(HttpListenerContext ctx)
        {
            var r = ctx.Request;
            string corpo = new StreamReader(r.InputStream, Encoding.UTF8).ReadToEnd(), resposta, tipo = "text/xml; charset=utf-8";
            int status = 200;
            XNamespace s = "http://schemas.xmlsoap.org/soap/envelope/";
            try
            {
                var p = new Pedido(r, corpo);
                s = p.Envelope.Name.Namespace;
                var servico = Servicos.FirstOrDefault(v => v.Caminhos.Any(c => Casa(c, p.Segmentos)));
                if (servico == null) throw new Exception("Nenhum serviço em " + p.Caminho);
                XElement conteudo;
                // All services answer one request at a time under this single lock, where the real
                // servers answer concurrently.
                lock (Trava) conteudo = servico.Atender(p);
                resposta = Envelope(s, conteudo);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("{0} {1}: {2}", r.HttpMethod, r.Url.AbsolutePath, ex);
                status = 500;
                bool v12 = s.NamespaceName.Contains("2003");
                resposta = Envelope(s, new XElement(s + "Fault", v12
                    ? new object[] { new XElement(s + "Code", new XElement(s + "Value", "soap:Receiver")), new XElement(s + "Reason", new XElement(s + "Text", new XAttribute(XNamespace.Xml + "lang", "pt"), ex.Message)) }
                    : new object[] { new XElement("faultcode", "soap:Server"), new XElement("faultstring", ex.Message) }));
            }
            if (s.NamespaceName.Contains("2003")) tipo = "application/soap+xml; charset=utf-8";
            var bytes = new UTF8Encoding(false).GetBytes(resposta);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = tipo;
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        static string Envelope(XNamespace s, XElement conteudo) =>
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + Xml.Texto(new XElement(s + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", s), new XElement(s + "Body", conteudo)));

        static bool Casa(string padrao, string[] segmentos)
        {
            var p = padrao.Trim('/').Split('/');
            if (p[0] == "**") { p = p.Skip(1).ToArray(); segmentos = segmentos.Skip(segmentos.Length - p.Length).ToArray(); }
            return p.Length == segmentos.Length && p.Zip(segmentos, (a, b) => a == "*" || string.Equals(a, b, StringComparison.OrdinalIgnoreCase)).All(x => x);
        }
    }
}

// Stand-in for the mail server: an SMTP sink that accepts every message (any AUTH, no TLS) and saves
// it, as received, in PASTA_DE_DADOS/emails/<time>_<n>.eml.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Servidores
{
    static class Smtp
    {
        static int _n;
        static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

        public static void Iniciar(int porta, string pasta)
        {
            Directory.CreateDirectory(pasta);
            var l = new TcpListener(IPAddress.Loopback, porta);
            l.Start();
            new Thread(() => { while (true) { var c = l.AcceptTcpClient(); ThreadPool.QueueUserWorkItem(_ => Atender(c, pasta)); } }) { IsBackground = true }.Start();
        }

        static void Atender(TcpClient c, string pasta)
        {
            using (c)
            using (var s = c.GetStream())
            {
                var r = new StreamReader(s, Latin1);
                var w = new StreamWriter(s, Latin1) { NewLine = "\r\n", AutoFlush = true };
                w.WriteLine("220 localhost SMTP Servidores");
                string linha;
                while ((linha = r.ReadLine()) != null)
                {
                    var cmd = linha.ToUpperInvariant();
                    if (cmd.StartsWith("EHLO")) { w.WriteLine("250-localhost"); w.WriteLine("250-AUTH LOGIN PLAIN"); w.WriteLine("250 8BITMIME"); }
                    else if (cmd.StartsWith("AUTH LOGIN"))
                    {
                        if (cmd.Trim() == "AUTH LOGIN") { w.WriteLine("334 VXNlcm5hbWU6"); r.ReadLine(); }
                        w.WriteLine("334 UGFzc3dvcmQ6"); r.ReadLine();
                        w.WriteLine("235 2.7.0 Authentication successful");
                    }
                    else if (cmd.StartsWith("AUTH"))
                    {
                        if (cmd.Trim() == "AUTH PLAIN") { w.WriteLine("334 "); r.ReadLine(); }
                        w.WriteLine("235 2.7.0 Authentication successful");
                    }
                    else if (cmd.StartsWith("DATA"))
                    {
                        // DATA is accepted even without MAIL and RCPT before it, where a real
                        // server answers 503; sender and recipients are not kept.
                        w.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                        var msg = new StringBuilder();
                        while ((linha = r.ReadLine()) != null && linha != ".") msg.Append(linha.StartsWith(".") ? linha.Substring(1) : linha).Append("\r\n");
                        var nome = string.Format("{0:yyyyMMddHHmmssfff}_{1}.eml", DateTime.Now, Interlocked.Increment(ref _n));
                        File.WriteAllBytes(Path.Combine(pasta, nome), Latin1.GetBytes(msg.ToString()));
                        w.WriteLine("250 2.0.0 OK " + nome);
                    }
                    else if (cmd.StartsWith("QUIT")) { w.WriteLine("221 2.0.0 Bye"); break; }
                    else if (cmd.StartsWith("HELO") || cmd.StartsWith("MAIL") || cmd.StartsWith("RCPT") || cmd.StartsWith("RSET") || cmd.StartsWith("NOOP")) w.WriteLine("250 OK");
                    else w.WriteLine("502 5.5.2 Command not recognized");
                }
            }
        }
    }
}

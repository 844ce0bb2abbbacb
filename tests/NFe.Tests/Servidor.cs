using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

// The tests share static settings (SEFAZ URLs, HKCU\cte, the DSF city URL): run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NFe.Tests
{
    // Servidores.exe on a free port (and SMTP port) with a temporary data folder; NF_e_lib's settings point at it.
    public class Servidor : IDisposable
    {
        public readonly string Pasta = Path.Combine(Path.GetTempPath(), "servidores-" + Guid.NewGuid().ToString("N")), Base;
        public readonly int Smtp = Livre();
        readonly Process p;
        static int Livre() { var l = new TcpListener(IPAddress.Loopback, 0); l.Start(); int n = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop(); return n; }
        public Servidor()
        {
            var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(d.FullName, "stubs/Servidores/bin/Debug/net48/Servidores.exe"))) d = d.Parent;
            // Windows Explorer's stand-in, which the exports call to show the saved file.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(d.FullName, "stubs/explorer") + ":" + Environment.GetEnvironmentVariable("PATH"));
            int porta = Livre();
            p = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" {1} \"{2}\" {3}", Path.Combine(d.FullName, "stubs/Servidores/bin/Debug/net48/Servidores.exe"), porta, Pasta, Smtp))
                { UseShellExecute = false, RedirectStandardOutput = true });
            p.StandardOutput.ReadLine();
            Base = "http://localhost:" + porta + "/";
            NF_e_lib.Properties.Settings.Default["NF_e_lib_WSUrlSefaz_GetUrlSefaz"] = Base + "portalnfe/GetUrlSefaz.asmx";
            NF_e_lib.Properties.Settings.Default["NF_e_lib_br_gov_fazenda_nfe_distribuicaoDFe_NFeDistribuicaoDFe"] = Base + "NFeDistribuicaoDFe/NFeDistribuicaoDFe.asmx";
        }
        public void Dispose() { p.Kill(); p.WaitForExit(); Directory.Delete(Pasta, true); }
    }
}

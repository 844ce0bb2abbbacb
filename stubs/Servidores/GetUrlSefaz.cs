// Stand-in for the project's URL directory (GetUrlSefaz.GetUrl(ambiente, versao, uf, funcao), which
// SefazUrl.cs calls for IntegracaoSefazWs): answers with this server's own SEFAZ NF-e paths, /nfe/{ambiente}/{uf}/{service}.asmx.
// An unknown funcao gets an empty answer, as the callers expect for an unsupported combination.
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Servidores
{
    class GetUrlSefaz : Servico
    {
        static readonly Dictionary<string, string> Servicos = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "status", "NfeStatusServico2" }, { "envio", "NfeAutorizacao" }, { "retorno", "NfeRetAutorizacao" },
            { "consulta", "NfeConsulta2" }, { "cancelamento", "NfeCancelamento2" }, { "inutilizacao", "NfeInutilizacao2" },
            { "retornoEvento", "RecepcaoEvento" }, { "NfeDownloadNF", "NfeDownloadNF" },
        };

        public override string[] Caminhos => new[] { "/portalnfe/GetUrlSefaz.asmx" };

        public override XElement Atender(Pedido p)
        {
            if (p.Nome != "GetUrl") throw new Exception("Operação desconhecida: " + p.Nome);
            string servico, uf = (p.Param("uf") ?? "").ToUpper();
            var url = Servicos.TryGetValue(p.Param("funcao") ?? "", out servico) && uf.Length > 0
                ? string.Format("{0}/nfe/{1}/{2}/{3}.asmx", p.Base, p.Param("ambiente"), uf, servico) : "";
            return p.Responder(url);
        }
    }
}

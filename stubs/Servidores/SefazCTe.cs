// Stand-in for the SEFAZ CT-e web services that xCTe.util calls, at /cte/[{ambiente}/]{service}.asmx or
// /cteWEB/services/{service}.asmx (the HKCU\cte URLs): reception, return, query, status, voiding,
// cancellation and events, with the rules shared with NF-e (Sefaz.cs); the request's document picks the service.
using System;
using System.Xml.Linq;

namespace Servidores
{
    class SefazCTe : Sefaz
    {
        public SefazCTe() { N = "http://www.portalfiscal.inf.br/cte"; Sigla = "CTe"; }

        public override string[] Caminhos => new[] { "/cte/*", "/cte/*/*", "/cteWEB/services/*" };

        public override XElement Atender(Pedido p)
        {
            var doc = p.Documento;
            switch (doc?.Name.LocalName)
            {
                case "consStatServCte": return p.Responder(Status(p, doc, "retConsStatServCte"));
                case "enviCTe": return p.Responder(Recepcao(p, doc));
                case "consReciCTe": return p.Responder(Retorno(p, doc));
                case "consSitCTe": return p.Responder(Consulta(p, doc));
                case "inutCTe": return p.Responder(Inutilizar(p, doc));
                case "cancCTe": return p.Responder(Cancelar(p, doc));
                case "eventoCTe": return p.Responder(Evento(p, doc));
            }
            throw new Exception("Documento não atendido: " + doc?.Name.LocalName);
        }
    }
}

// Stand-in for the SEFAZ NF-e web services at /nfe/{ambiente}/{uf}/{service}.asmx (the paths GetUrlSefaz
// gives; DF-e distribution also at /NFeDistribuicaoDFe/NFeDistribuicaoDFe.asmx): the request's document
// picks the service. Besides the shared rules (Sefaz.cs): event batches (cancel 110111, CC-e 110110,
// manifest 2102xx), DF-e distribution of the notes the data folder holds for the CNPJ (NSUs kept in
// distribuicao.xml) and download of a note's nfeProc.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Servidores
{
    class SefazNFe : Sefaz
    {
        public SefazNFe() { N = "http://www.portalfiscal.inf.br/nfe"; Sigla = "NFe"; }

        public override string[] Caminhos => new[] { "/nfe/*/*/*", "/NFeDistribuicaoDFe/*" };

        public override XElement Atender(Pedido p)
        {
            var doc = p.Documento;
            switch (doc?.Name.LocalName)
            {
                case "consStatServ": return p.Responder(Status(p, doc, "retConsStatServ"));
                case "enviNFe": return p.Responder(Recepcao(p, doc));
                case "consReciNFe": return p.Responder(Retorno(p, doc));
                case "consSitNFe": return p.Responder(Consulta(p, doc));
                case "inutNFe": return p.Responder(Inutilizar(p, doc));
                case "cancNFe": return p.Responder(Cancelar(p, doc));
                case "envEvento": return p.Responder(Eventos(p, doc));
                case "distDFeInt": return p.Responder(Distribuir(p, doc));
                case "downloadNFe": return p.Responder(Baixar(p, doc));
            }
            throw new Exception("Documento não atendido: " + doc?.Name.LocalName);
        }

        XElement Eventos(Pedido p, XElement doc)
        {
            var evs = doc.Elements().Where(e => e.Name.LocalName == "evento").ToList();
            var inf = Xml.C(evs.FirstOrDefault(), "infEvento");
            return Raiz("retEnvEvento", doc, E("idLote", F(doc, "idLote")), E("tpAmb", F(inf, "tpAmb") ?? p.Ambiente), E("verAplic", Ver), E("cOrgao", F(inf, "cOrgao")),
                Situacao(evs.Count > 0 ? 128 : 225), evs.Select(e => Evento(p, e)).ToList());
        }

        static string Nsu(long n) => n.ToString("D15");

        XElement Distribuir(Pedido p, XElement doc)
        {
            string tp = F(doc, "tpAmb"), cnpj = F(doc, "CNPJ") ?? F(doc, "CPF"), pedido = Xml.V(doc, "NSU");
            long ult = long.Parse(Xml.V(doc, "ultNSU") ?? "0");
            var indice = Dados.Ler("distribuicao.xml") ?? new XElement("distribuicao");
            foreach (var ch in Chaves.OrderBy(c => c).Where(c => !indice.Elements().Any(d => (string)d.Attribute("chave") == c)))
            {
                var dest = Xml.C(Xml.C(Xml.C(Proc(ch), "NFe"), "infNFe"), "dest");
                indice.Add(new XElement("doc", new XAttribute("NSU", indice.Elements().Count() + 1), new XAttribute("chave", ch), new XAttribute("dest", F(dest, "CNPJ") ?? F(dest, "CPF") ?? "")));
            }
            Dados.Gravar("distribuicao.xml", indice);
            // Only resNFe summaries are distributed, and only to the CNPJ or CPF named as the
            // note's recipient, while SEFAZ also distributes events and, after the recipient's
            // manifestation, the full procNFe.
            var meus = indice.Elements().Where(d => (string)d.Attribute("dest") == cnpj).ToList();
            long max = meus.Select(d => (long)d.Attribute("NSU")).DefaultIfEmpty(0).Max();
            var lote = meus.Where(d => pedido != null ? (long)d.Attribute("NSU") == long.Parse(pedido) : (long)d.Attribute("NSU") > ult).Take(50).ToList();
            if (AmbErrado(p, tp)) lote.Clear();
            return Raiz("retDistDFeInt", doc, E("tpAmb", tp), E("verAplic", Ver), Situacao(AmbErrado(p, tp) ? 252 : lote.Count > 0 ? 138 : 137), E("dhResp", Xml.Agora),
                E("ultNSU", Nsu(lote.Count > 0 ? (long)lote.Last().Attribute("NSU") : Math.Max(ult, max))), E("maxNSU", Nsu(Math.Max(ult, max))),
                lote.Count == 0 ? null : E("loteDistDFeInt", lote.Select(d => E("docZip", new XAttribute("NSU", Nsu((long)d.Attribute("NSU"))),
                    new XAttribute("schema", "resNFe_v1.00.xsd"), Zip(Resumo((string)d.Attribute("chave")))))));
        }

        XElement Resumo(string ch)
        {
            var proc = Proc(ch);
            var inf = Xml.C(Xml.C(proc, "NFe"), "infNFe");
            XElement emit = Xml.C(inf, "emit"), ide = Xml.C(inf, "ide"), prot = Xml.C(Xml.C(proc, "protNFe"), "infProt");
            return E("resNFe", new XAttribute("versao", "1.00"), E("chNFe", ch), F(emit, "CNPJ") != null ? E("CNPJ", F(emit, "CNPJ")) : E("CPF", F(emit, "CPF")),
                E("xNome", F(emit, "xNome")), E("IE", F(emit, "IE")), E("dhEmi", F(ide, "dhEmi") ?? F(ide, "dEmi")), E("tpNF", F(ide, "tpNF")),
                E("vNF", Xml.V(Xml.C(inf, "total"), "vNF")), E("digVal", F(prot, "digVal")), E("dhRecbto", F(prot, "dhRecbto")), E("nProt", F(prot, "nProt")),
                E("cSitNFe", Cancelada(ch) ? 3 : 1));
        }

        static string Zip(XElement e)
        {
            var m = new MemoryStream();
            using (var z = new GZipStream(m, CompressionMode.Compress)) { var b = Encoding.UTF8.GetBytes(Xml.Texto(e)); z.Write(b, 0, b.Length); }
            return Convert.ToBase64String(m.ToArray());
        }

        XElement Baixar(Pedido p, XElement doc)
        {
            string tp = F(doc, "tpAmb"), cnpj = F(doc, "CNPJ");
            var rets = doc.Elements().Where(e => e.Name.LocalName == "chNFe").Select(c =>
            {
                var proc = Proc(c.Value);
                var inf = Xml.C(Xml.C(proc, "NFe"), "infNFe");
                int cs = proc == null ? 217 : F(Xml.C(inf, "dest"), "CNPJ") != cnpj && F(Xml.C(inf, "emit"), "CNPJ") != cnpj ? 641 : 140;
                return E("retNFe", E("chNFe", c.Value), Situacao(cs), cs == 140 ? E("procNFe", new XAttribute("schema", "procNFe_v" + (string)proc.Attribute("versao") + ".xsd"), proc) : null);
            }).ToList();
            return Raiz("retDownloadNFe", doc, E("tpAmb", tp), E("verAplic", Ver), Situacao(AmbErrado(p, tp) ? 252 : 139), E("dhResp", Xml.Agora), AmbErrado(p, tp) ? null : rets);
        }
    }
}

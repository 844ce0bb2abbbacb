// Stand-in for the NF-e portal (PortalNFe.NF_e, .../nf-e.asmx): keeps the batches, notes, e-mails and
// cancellations the emitter uploads (portal/lotes, portal/notas, portal/emails.xml, portal/cancelamentos) and the
// notes addressed to the company that SEFAZ's distribution lists (portal/destinadas.xml, portal/recebidas).
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace Servidores.Empresa
{
    class PortalNFe : ServicoEmpresa
    {
        protected override string Arquivo => "nf-e.asmx";
        protected override string Registro => "portal/destinadas.xml";
        static string Md5(string s) => string.Concat(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(s)).Select(b => b.ToString("x2")));
        XElement No(string n) => Xml.C(E(n), null);
        static string ChaveDe(XElement doc) => doc.Descendants().FirstOrDefault(x => x.Name.LocalName == "chNFe")?.Value
            ?? ((string)doc.Descendants().FirstOrDefault(x => x.Name.LocalName == "infNFe")?.Attribute("Id"))?.Replace("NFe", "");
        XElement Empresa(string cnpj) => Registrado("empresa", "cnpj", Dig(cnpj));

        public int SetLote()
        {
            if (S("md5") != Md5("NOTA" + S("cnpj") + "ELETRONICA")) return 0;
            var id = (int)Dados.Proximo("lotePortal");
            Dados.Gravar("portal/lotes/" + id + ".xml", new XElement("lote", Atr("id", id, "data", Agora), Params("cnpj", "uf"),
                new XElement("envio", No("lote")), new XElement("recibo", No("recibo")), new XElement("protocolo", No("protocolo"))));
            return id;
        }
        public void SetNota()
        {
            if (S("md5") != Md5("NOTA" + S("idLote") + "ELETRONICA")) throw new Exception("Acesso negado");
            var lote = Dados.Ler("portal/lotes/" + I("idLote") + ".xml") ?? throw new Exception("Lote não encontrado: " + S("idLote"));
            foreach (var t in E("notas").Elements())
            {
                var nota = XElement.Parse(t.Value);
                Dados.Gravar("portal/notas/NFe_" + ChaveDe(nota) + ".xml", nota);
                lote.Add(new XElement("nota", Atr("chave", ChaveDe(nota))));
            }
            Dados.Gravar("portal/lotes/" + I("idLote") + ".xml", lote);
        }
        public void SetEmails()
        {
            var todos = Dados.Ler("portal/emails.xml") ?? new XElement("emails");
            foreach (var e in No("emails")?.Elements() ?? Enumerable.Empty<XElement>())
            {
                todos.Elements().Where(x => (string)x.Attribute("chave") == (string)e.Attribute("chave")).Remove();
                todos.Add(e);
            }
            Dados.Gravar("portal/emails.xml", todos);
        }
        public void SetCancelamento() => Dados.Gravar("portal/cancelamentos/" + Dig(S("chave")) + ".xml", new XElement("cancelamento", Params("chave", "data"), No("protocolo")));

        // Distribution of DF-e to the company: the summaries (resNFe) of each retDistDFeInt reply are kept per CNPJ.
        public string GetUltimoNSU() => V(Achar("empresa", "cnpj", Dig(S("CNPJ"))), "ultNSU") ?? "0";
        public string SetNFsConsDestinadas()
        {
            var ret = XElement.Parse(S("doc")); var emp = Empresa(S("CNPJ"));
            foreach (var z in ret.Descendants().Where(x => x.Name.LocalName == "docZip"))
            {
                XElement d;
                using (var g = new GZipStream(new MemoryStream(Convert.FromBase64String(z.Value)), CompressionMode.Decompress)) d = XElement.Load(g);
                if (d.Name.LocalName != "resNFe") continue;
                emp.Elements("nfe").Where(n => V(n, "chave") == V(d, "chNFe")).Remove();
                emp.Add(new XElement("nfe", Atr("nsu", (string)z.Attribute("NSU"), "chave", V(d, "chNFe"), "cnpj", V(d, "CNPJ") ?? V(d, "CPF"), "nome", V(d, "xNome"), "ie", V(d, "IE"),
                    "emissao", V(d, "dhEmi") ?? V(d, "dEmi"), "valor", V(d, "vNF"), "situacao", V(d, "cSitNFe"))));
            }
            string ult = V(ret, "ultNSU"), max = V(ret, "maxNSU");
            if (!string.IsNullOrEmpty(ult)) emp.SetAttributeValue("ultNSU", ult);
            return string.IsNullOrEmpty(ult) || ult == max ? "" : ult;
        }
        public object ListNfsDest() => Tabela("NfsDest ChavesNFe CNPJ_CPF Nome IE DataEmissao:t Valor:d Baixada:b Manifesto",
            (Achar("empresa", "cnpj", Dig(S("CNPJ")))?.Elements("nfe") ?? Enumerable.Empty<XElement>()).Select(n => (Func<string, string>)(c =>
                c == "ChavesNFe" ? V(n, "chave") : c == "CNPJ_CPF" ? Cnpj(V(n, "cnpj")) : c == "Nome" ? V(n, "nome") : c == "IE" ? V(n, "ie")
                : c == "DataEmissao" ? Data(V(n, "emissao")).ToString("s") : c == "Valor" ? V(n, "valor") : c == "Baixada" ? V(n, "baixada") ?? "false" : V(n, "manifesto"))), true);
        XElement[] Destinadas(string chave) => Reg.Elements("empresa").SelectMany(e => e.Elements("nfe")).Where(n => V(n, "chave") == chave).ToArray();
        public void SetNFeRecebida()
        {
            var doc = XElement.Parse(S("doc")); var chave = ChaveDe(doc);
            Dados.Gravar("portal/recebidas/NFe_" + chave + ".xml", doc);
            foreach (var n in Destinadas(chave)) n.SetAttributeValue("baixada", "true");
        }
        public void SetManifestoNFe() { foreach (var n in Destinadas(S("chave"))) n.SetAttributeValue("manifesto", S("manifesto")); }
    }
}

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
        XElement No(string n) => Xml.C(Parametro(n), null);
        static string ChaveDe(XElement doc) => doc.Descendants().FirstOrDefault(x => x.Name.LocalName == "chNFe")?.Value
            ?? ((string)doc.Descendants().FirstOrDefault(x => x.Name.LocalName == "infNFe")?.Attribute("Id"))?.Replace("NFe", "");
        XElement Empresa(string cnpj) => Registrado("empresa", "cnpj", Dig(cnpj));

        public int SetLote()
        {
            if (Texto("md5") != Md5("NOTA" + Texto("cnpj") + "ELETRONICA")) return 0;
            var id = (int)Dados.Proximo("lotePortal");
            Dados.Gravar("portal/lotes/" + id + ".xml", new XElement("lote", Atr("id", id, "data", Agora), Params("cnpj", "uf"),
                new XElement("envio", No("lote")), new XElement("recibo", No("recibo")), new XElement("protocolo", No("protocolo"))));
            return id;
        }
        public void SetNota()
        {
            if (Texto("md5") != Md5("NOTA" + Texto("idLote") + "ELETRONICA")) throw new Exception("Acesso negado");
            var lote = Dados.Ler("portal/lotes/" + Inteiro("idLote") + ".xml") ?? throw new Exception("Lote não encontrado: " + Texto("idLote"));
            foreach (var t in Parametro("notas").Elements())
            {
                var nota = XElement.Parse(t.Value);
                Dados.Gravar("portal/notas/NFe_" + ChaveDe(nota) + ".xml", nota);
                lote.Add(new XElement("nota", Atr("chave", ChaveDe(nota))));
            }
            Dados.Gravar("portal/lotes/" + Inteiro("idLote") + ".xml", lote);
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
        public void SetCancelamento() => Dados.Gravar("portal/cancelamentos/" + Dig(Texto("chave")) + ".xml", new XElement("cancelamento", Params("chave", "data"), No("protocolo")));

        // Distribution of DF-e to the company: the summaries (resNFe) of each retDistDFeInt reply are kept per CNPJ.
        public string GetUltimoNSU() => Campo(Achar("empresa", "cnpj", Dig(Texto("CNPJ"))), "ultNSU") ?? "0";
        public string SetNFsConsDestinadas()
        {
            var ret = XElement.Parse(Texto("doc")); var emp = Empresa(Texto("CNPJ"));
            foreach (var z in ret.Descendants().Where(x => x.Name.LocalName == "docZip"))
            {
                XElement d;
                using (var g = new GZipStream(new MemoryStream(Convert.FromBase64String(z.Value)), CompressionMode.Decompress)) d = XElement.Load(g);
                if (d.Name.LocalName != "resNFe") continue;
                emp.Elements("nfe").Where(n => Campo(n, "chave") == Campo(d, "chNFe")).Remove();
                emp.Add(new XElement("nfe", Atr("nsu", (string)z.Attribute("NSU"), "chave", Campo(d, "chNFe"), "cnpj", Campo(d, "CNPJ") ?? Campo(d, "CPF"), "nome", Campo(d, "xNome"), "ie", Campo(d, "IE"),
                    "emissao", Campo(d, "dhEmi") ?? Campo(d, "dEmi"), "valor", Campo(d, "vNF"), "situacao", Campo(d, "cSitNFe"))));
            }
            string ult = Campo(ret, "ultNSU"), max = Campo(ret, "maxNSU");
            if (!string.IsNullOrEmpty(ult)) emp.SetAttributeValue("ultNSU", ult);
            return string.IsNullOrEmpty(ult) || ult == max ? "" : ult;
        }
        public object ListNfsDest() => Tabela("NfsDest ChavesNFe CNPJ_CPF Nome IE DataEmissao:t Valor:d Baixada:b Manifesto",
            (Achar("empresa", "cnpj", Dig(Texto("CNPJ")))?.Elements("nfe") ?? Enumerable.Empty<XElement>()).Select(n => (Func<string, string>)(c =>
                c == "ChavesNFe" ? Campo(n, "chave") : c == "CNPJ_CPF" ? Cnpj(Campo(n, "cnpj")) : c == "Nome" ? Campo(n, "nome") : c == "IE" ? Campo(n, "ie")
                : c == "DataEmissao" ? Data(Campo(n, "emissao")).ToString("s") : c == "Valor" ? Campo(n, "valor") : c == "Baixada" ? Campo(n, "baixada") ?? "false" : Campo(n, "manifesto"))), true);
        XElement[] Destinadas(string chave) => Reg.Elements("empresa").SelectMany(e => e.Elements("nfe")).Where(n => Campo(n, "chave") == chave).ToArray();
        public void SetNFeRecebida()
        {
            var doc = XElement.Parse(Texto("doc")); var chave = ChaveDe(doc);
            Dados.Gravar("portal/recebidas/NFe_" + chave + ".xml", doc);
            foreach (var n in Destinadas(chave)) n.SetAttributeValue("baixada", "true");
        }
        public void SetManifestoNFe() { foreach (var n in Destinadas(Texto("chave"))) n.SetAttributeValue("manifesto", Texto("manifesto")); }
    }
}

// Stand-in for the city NFS-e web service of the DSF layout (NFS_e_DSF_lib, .../WsNFe2/LoteRps.jws; the ABRASF one is
// NfseAbrasf.cs). Each batch is checked (signature, header totals, each RPS's hash, customer
// CPF/CNPJ, item values, repeated RPS) and its good RPS become NFS-e numbered by the city; cancellations, the RPS
// sequence and the note query read what was issued. State: cidades/dsf.xml in the data folder.
using System;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace Servidores
{
    static class Cidade
    {
        public static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        public static string V(XElement e, string n) => Xml.V(e, n) ?? "";
        public static decimal D(XElement e, string n) { decimal d; decimal.TryParse(V(e, n), NumberStyles.Any, Inv, out d); return d; }
        public static string Dig(string s) => new string(s.Where(char.IsDigit).ToArray());
        public static string Valor(decimal d) => d.ToString("0.00", Inv);
        // True when every XML-DSig signature in the document checks with its own certificate (and there is one).
        public static bool Assinado(XElement doc)
        {
            try
            {
                var x = new XmlDocument { PreserveWhitespace = true };
                x.LoadXml(Xml.Texto(doc));
                var sigs = x.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl).Cast<XmlElement>().ToList();
                return sigs.Count > 0 && sigs.All(s => { var sx = new SignedXml(x); sx.LoadXml(s); return sx.CheckSignature(); });
            }
            catch (Exception) { return false; }
        }
        // CPF (11) or CNPJ (14 digits) with right mod-11 check digits.
        public static bool CpfCnpj(string s)
        {
            var d = Dig(s ?? "");
            if (d.Length != 11 && d.Length != 14) return false;
            for (int n = d.Length - 2; n < d.Length; n++)
            {
                int soma = 0;
                for (int i = 0; i < n; i++) soma += (d[i] - '0') * (d.Length == 11 ? n + 1 - i : (n - 1 - i) % 8 + 2);
                if (d[n] - '0' != (soma % 11 < 2 ? 0 : 11 - soma % 11)) return false;
            }
            return true;
        }
        public static string Sha1(string s) => string.Concat(SHA1.Create().ComputeHash(Encoding.ASCII.GetBytes(s)).Select(b => b.ToString("x2")));
    }

    class CidadeDsf : Servico
    {
        public override string[] Caminhos => new[] { "**/LoteRps.jws" };
        static readonly XNamespace L = "http://localhost:8080/WsNFe2/lote";
        const string Arquivo = "cidades/dsf.xml";
        XElement Reg;
        static string V(XElement e, string n) => Cidade.V(e, n);
        static XElement X(string n, object v) => new XElement(n, v);
        static XElement Raiz(string nome, params object[] c) => new XElement(L + nome, new XAttribute(XNamespace.Xmlns + "ns1", L), c);
        static string Im(string s) => Cidade.Dig(s).TrimStart('0');
        static XElement Msg(string tag, int cod, string desc, XElement chave = null) => X(tag, new object[] { X("Codigo", cod), X("Descricao", desc), chave });
        static XElement ChaveRps(XElement r) => X("ChaveRPS", new[] { X("InscricaoPrestador", V(r, "InscricaoMunicipalPrestador")), X("SerieRPS", V(r, "SerieRPS")), X("NumeroRPS", V(r, "NumeroRPS")), X("DataEmissaoRPS", V(r, "DataEmissaoRPS")) });

        public override XElement Atender(Pedido p)
        {
            var doc = p.Documento ?? throw new Exception("Mensagem vazia");
            Reg = Dados.Ler(Arquivo) ?? new XElement("dsf");
            XElement r;
            switch (p.Nome)
            {
                case "enviar": r = Enviar(doc, false); break;
                case "enviarSincrono": r = Enviar(doc, true); break;
                case "consultarLote": r = Retorno("RetornoConsultaLote", Reg.Elements("lote").FirstOrDefault(l => (string)l.Attribute("numero") == V(doc, "NumeroLote")), true); break;
                case "consultarSequencialRps":
                    var cab = Xml.C(doc, "Cabecalho");
                    r = Raiz("RetornoConsultaSeqRps", X("Cabecalho", new object[] { cab.Elements().Where(e => e.Name.LocalName != "Versao"),
                        X("NroUltimoRps", Notas(V(doc, "IMPrestador")).Select(n => (int)n.Attribute("NumeroRPS")).DefaultIfEmpty(0).Max()) }));
                    break;
                case "consultarNota":
                    // Only dtInicio filters the notes here; the dtFim sent in the request is
                    // ignored, whereas the city's service keeps to the whole period.
                    DateTime ini = DateTime.Parse(V(doc, "dtInicio"), Cidade.Inv);
                    r = Raiz("RetornoConsultaNotas", X("Cabecalho", new[] { X("CodCidade", V(doc, "CodCidade")), X("Sucesso", "true"), X("InscricaoMunicipalPrestador", V(doc, "InscricaoMunicipalPrestador")) }),
                        X("Notas", Notas(V(doc, "InscricaoMunicipalPrestador")).Where(n => (DateTime)n.Attribute("DataEmissaoRPS") >= ini).Select(n => X("Nota", n.Attributes().Select(a => X(a.Name.LocalName, a.Value))))));
                    break;
                case "cancelar": r = Cancelar(doc); break;
                default: throw new Exception("Operação desconhecida: " + p.Nome);
            }
            Dados.Gravar(Arquivo, Reg);
            return p.Responder(r, p.Nome + "Return");
        }

        System.Collections.Generic.IEnumerable<XElement> Notas(string im) => Reg.Elements("lote").Elements("Nota").Where(n => Im((string)n.Attribute("InscricaoMunicipalPrestador")) == Im(im));

        // The batch is processed on arrival; a synchronous send answers the notes at once, an asynchronous one
        // only the header (the notes come with consultarLote).
        XElement Enviar(XElement doc, bool sincrono)
        {
            var cab = Xml.C(doc, "Cabecalho");
            var rpss = doc.Descendants("RPS").ToList();
            var lote = new XElement("lote", new XAttribute("numero", Dados.Proximo("loteDsf")), new XAttribute("CodCidade", V(cab, "CodCidade")), new XAttribute("CPFCNPJRemetente", V(cab, "CPFCNPJRemetente")),
                new XAttribute("DataEnvioLote", DateTime.Now.ToString("s")));
            Reg.Add(lote);
            decimal servicos = rpss.Sum(r => r.Descendants("Item").Sum(i => Cidade.D(i, "ValorTotal"))), deducoes = rpss.Sum(r => r.Descendants("Deducao").Sum(d => Cidade.D(d, "ValorDeduzir")));
            if (!Cidade.Assinado(doc)) lote.Add(Msg("Erro", 1001, "Assinatura digital do lote inválida"));
            else if (V(cab, "QtdRPS") != rpss.Count.ToString() || Cidade.D(cab, "ValorTotalServicos") != servicos || Cidade.D(cab, "ValorTotalDeducoes") != deducoes)
                lote.Add(Msg("Erro", 1002, "Quantidade ou valores do cabeçalho diferem dos RPS do lote"));
            else
            {
                var erros = rpss.Select(r => new { r, e = Conferir(r) }).ToList();
                lote.Add(erros.Where(x => x.e != null).Select(x => Msg("Erro", x.e.Item1, x.e.Item2, ChaveRps(x.r))));
                lote.Add(rpss.Where(r => V(r, "EmailTomador") == "").Select(r => Msg("Alerta", 201, "Tomador sem e-mail: a NFS-e não lhe será enviada", ChaveRps(r))));
                if (V(cab, "transacao") != "true" || erros.All(x => x.e == null))
                    foreach (var r in erros.Where(x => x.e == null).Select(x => x.r))
                    {
                        long n = Dados.Proximo("nfseDsf");
                        lote.Add(new XElement("Nota", new XAttribute("NumeroNota", n), new XAttribute("CodigoVerificacao", Cidade.Sha1(n + V(r, "Assinatura")).Substring(0, 8).ToUpper()),
                            new XAttribute("InscricaoMunicipalPrestador", V(r, "InscricaoMunicipalPrestador")), new XAttribute("RazaoSocialPrestador", V(r, "RazaoSocialPrestador")),
                            new XAttribute("SerieRPS", V(r, "SerieRPS")), new XAttribute("NumeroRPS", V(r, "NumeroRPS")), new XAttribute("DataEmissaoRPS", V(r, "DataEmissaoRPS")),
                            new XAttribute("Valor", Cidade.Valor(r.Descendants("Item").Sum(i => Cidade.D(i, "ValorTotal"))))));
                    }
            }
            lote.SetAttributeValue("ValorTotalServicos", Cidade.Valor(servicos)); lote.SetAttributeValue("ValorTotalDeducoes", Cidade.Valor(deducoes));
            return Retorno("RetornoEnvioLoteRPS", lote, sincrono);
        }

        // Code and text of what is wrong with one RPS; null when it is good.
        Tuple<int, string> Conferir(XElement r)
        {
            decimal servicos = r.Descendants("Item").Sum(i => Cidade.D(i, "ValorTotal")), deducoes = r.Descendants("Deducao").Sum(d => Cidade.D(d, "ValorDeduzir"));
            Func<decimal, string> cent = v => ((long)Math.Round(v * 100)).ToString().PadLeft(15, '0');
            DateTime data = DateTime.Parse(V(r, "DataEmissaoRPS"), Cidade.Inv);
            string chave = Cidade.Dig(V(r, "InscricaoMunicipalPrestador")).PadLeft(11, '0') + V(r, "SerieRPS").PadRight(5) + V(r, "NumeroRPS").PadLeft(12, '0') + data.ToString("yyyyMMdd")
                + V(r, "Tributacao").PadRight(2) + V(r, "SituacaoRPS") + (V(r, "TipoRecolhimento") == "R" ? "S" : "N") + cent(servicos - deducoes) + cent(deducoes)
                + V(r, "CodigoAtividade").PadLeft(10, '0') + Cidade.Dig(V(r, "CPFCNPJTomador")).PadLeft(14, '0');
            if (Cidade.Sha1(chave) != V(r, "Assinatura")) return Tuple.Create(1101, "Assinatura do RPS difere da calculada");
            if (!Cidade.CpfCnpj(V(r, "CPFCNPJTomador"))) return Tuple.Create(1102, "CPF/CNPJ do tomador inválido: " + V(r, "CPFCNPJTomador"));
            if (r.Descendants("Item").Any(i => Math.Abs(Cidade.D(i, "Quantidade") * Cidade.D(i, "ValorUnitario") - Cidade.D(i, "ValorTotal")) >= 0.01m))
                return Tuple.Create(1103, "Valor total do item difere de quantidade x valor unitário");
            if (Notas(V(r, "InscricaoMunicipalPrestador")).Any(n => (string)n.Attribute("SerieRPS") == V(r, "SerieRPS") && (string)n.Attribute("NumeroRPS") == V(r, "NumeroRPS")))
                return Tuple.Create(1104, "RPS já convertido em NFS-e");
            return null;
        }

        XElement Retorno(string raiz, XElement lote, bool notas)
        {
            if (lote == null) return Raiz(raiz, X("Cabecalho", X("Sucesso", "false")), X("Erros", Msg("Erro", 1201, "Lote não encontrado")));
            var geral = lote.Elements("Erro").Where(e => e.Element("ChaveRPS") == null).ToList();
            return Raiz(raiz, X("Cabecalho", new[] { X("CodCidade", (string)lote.Attribute("CodCidade")), X("Sucesso", geral.Count == 0 ? "true" : "false"), X("NumeroLote", (string)lote.Attribute("numero")),
                    X("CPFCNPJRemetente", (string)lote.Attribute("CPFCNPJRemetente")), X("DataEnvioLote", (string)lote.Attribute("DataEnvioLote")),
                    X("QtdNotasProcessadas", notas ? lote.Elements("Nota").Count() : 0), X("TempoProcessamento", 0),
                    X("ValorTotalServicos", (string)lote.Attribute("ValorTotalServicos")), X("ValorTotalDeducoes", (string)lote.Attribute("ValorTotalDeducoes")) }),
                notas && lote.Elements("Alerta").Any() ? X("Alertas", lote.Elements("Alerta")) : null,
                (notas ? lote.Elements("Erro") : geral).Any() ? X("Erros", notas ? lote.Elements("Erro") : geral) : null,
                notas ? X("ChavesNFSeRPS", lote.Elements("Nota").Select(n => X("ChaveNFSeRPS", new[] {
                    X("ChaveNFe", new[] { X("InscricaoPrestador", (string)n.Attribute("InscricaoMunicipalPrestador")), X("NumeroNFe", (string)n.Attribute("NumeroNota")), X("CodigoVerificacao", (string)n.Attribute("CodigoVerificacao")) }),
                    X("ChaveRPS", new[] { X("InscricaoPrestador", (string)n.Attribute("InscricaoMunicipalPrestador")), X("SerieRPS", (string)n.Attribute("SerieRPS")), X("NumeroRPS", (string)n.Attribute("NumeroRPS")), X("DataEmissaoRPS", (string)n.Attribute("DataEmissaoRPS")) }) }))) : null);
        }

        XElement Cancelar(XElement doc)
        {
            var erros = new System.Collections.Generic.List<XElement>();
            var canceladas = new System.Collections.Generic.List<XElement>();
            if (!Cidade.Assinado(doc)) erros.Add(Msg("Erro", 1001, "Assinatura digital do pedido inválida"));
            else
                foreach (var pedida in doc.Descendants("Nota"))
                {
                    var n = Notas(V(pedida, "InscricaoMunicipalPrestador")).FirstOrDefault(x => (string)x.Attribute("NumeroNota") == V(pedida, "NumeroNota"));
                    if (n == null) erros.Add(Msg("Erro", 1301, "NFS-e " + V(pedida, "NumeroNota") + " não encontrada"));
                    else if (n.Attribute("Cancelada") != null) erros.Add(Msg("Erro", 1302, "NFS-e " + V(pedida, "NumeroNota") + " já cancelada"));
                    else canceladas.Add(n);
                }
            if (erros.Count == 0 || V(doc, "transacao") != "true")
                foreach (var n in canceladas) { n.SetAttributeValue("Cancelada", DateTime.Now.ToString("s")); n.SetAttributeValue("MotivoCancelamento", V(doc, "MotivoCancelamento")); }
            return Raiz("RetornoCancelamentoNFSe", X("Cabecalho", new[] { X("CodCidade", V(doc, "CodCidade")), X("Sucesso", erros.Count == 0 ? "true" : "false"), X("CPFCNPJRemetente", V(doc, "CPFCNPJRemetente")) }),
                erros.Count > 0 ? X("Erros", erros) : null,
                X("NotasCanceladas", canceladas.Where(n => n.Attribute("Cancelada") != null).Select(n => X("Nota", new[] { X("InscricaoMunicipalPrestador", (string)n.Attribute("InscricaoMunicipalPrestador")), X("NumeroNota", (string)n.Attribute("NumeroNota")), X("CodigoVerificacao", (string)n.Attribute("CodigoVerificacao")) }))));
        }
    }
}

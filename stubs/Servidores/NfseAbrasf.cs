// Stand-in for the city NFS-e web service of the ABRASF layout (the NfseWSService operations, at any path
// ending in NfseWSService): the data come as the nfseDadosMsg text and the answer goes back as outputXML.
// Each signed RPS becomes a note (a number each, a protocol per batch); it keeps
// PASTA_DE_DADOS/nfse-abrasf/notas/<numero>.xml (CompNfse) and nfse-abrasf/lotes/<protocolo>.xml.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Servidores
{
    class NfseAbrasf : Servico
    {
        public override string[] Caminhos => new[] { "**/NfseWSService", "**/NfseWSService.asmx", "**/nfse.asmx" };

        // Answers go in the request's namespace; a namespace-less request with a GINFES header gets the GINFES v03 answer namespaces.
        static readonly Dictionary<string, string> Ginfes = new Dictionary<string, string> { { "RecepcionarLoteRps", "enviar_lote_rps" }, { "RecepcionarLoteRpsSincrono", "enviar_lote_rps" },
            { "ConsultarLoteRps", "consultar_lote_rps" }, { "ConsultarNfsePorRps", "consultar_nfse_rps" }, { "CancelarNfse", "cancelar_nfse" }, { "GerarNfse", "gerar_nfse" }, { "SubstituirNfse", "substituir_nfse" } };
        XNamespace N;
        XElement E(string nome, params object[] c) => new XElement(N + nome, c);
        static IEnumerable<XElement> Todos(XElement e, string nome) => e?.DescendantsAndSelf().Where(x => x.Name.LocalName == nome) ?? Enumerable.Empty<XElement>();
        static string F(XElement e, string n) => Xml.V(e, n) ?? "";
        static string Doc(XElement e) => new string((e?.Descendants().FirstOrDefault(x => x.Name.LocalName == "CpfCnpj" || x.Name.LocalName == "Cnpj" || x.Name.LocalName == "Cpf")?.Value ?? "").Where(char.IsDigit).ToArray());
        static string Rps(XElement e) { var i = Todos(e, "IdentificacaoRps").FirstOrDefault(); return F(i, "Numero") + "/" + F(i, "Serie") + "/" + F(i, "Tipo"); }
        static string Prestador(XElement nota) => Doc(Todos(nota, "PrestadorServico").FirstOrDefault());
        static XElement[] Notas => Dados.Todos("nfse-abrasf/notas");
        static string Data(XElement nota) => F(nota, "DataEmissao").Substring(0, 10);
        XElement CpfCnpj(string d) => E("CpfCnpj", E(d.Length == 11 ? "Cpf" : "Cnpj", d));
        XElement Msg(string codigo, string texto, XElement rps = null) => E("MensagemRetorno", rps == null ? null : Todos(rps, "IdentificacaoRps").FirstOrDefault(), E("Codigo", codigo), E("Mensagem", texto));
        XElement Lista(IEnumerable<XElement> notas, string vazio) => notas.Any() ? E("ListaNfse", notas) : E("ListaMensagemRetorno", Msg("E07", vazio));

        public override XElement Atender(Pedido p)
        {
            var doc = p.Documento;
            string op = p.Nome.EndsWith("Request") ? p.Nome.Substring(0, p.Nome.Length - 7) : p.Nome, g;
            N = doc.Name.Namespace != XNamespace.None ? doc.Name.Namespace : !(p.Param("nfseCabecMsg") ?? "").Contains("ginfes") ? "http://www.abrasf.org.br/nfse.xsd"
                : "http://www.ginfes.com.br/servico_" + (Ginfes.TryGetValue(op, out g) ? g : "consultar_nfse") + "_resposta_v03.xsd";
            XElement r;
            var erros = new List<XElement>();
            switch (op)
            {
                case "RecepcionarLoteRps": case "RecepcionarLoteRpsSincrono": r = Recepcionar(doc, op.EndsWith("Sincrono")); break;
                case "GerarNfse":
                    var nota = Emitir(Todos(doc, "Rps").First(), "", erros);
                    r = E("GerarNfseResposta", nota != null ? E("ListaNfse", nota) : E("ListaMensagemRetorno", erros));
                    break;
                case "ConsultarLoteRps":
                    var lote = Dados.Ler("nfse-abrasf/lotes/" + new string(F(doc, "Protocolo").Where(char.IsDigit).ToArray()) + ".xml");
                    r = E("ConsultarLoteRpsResposta", lote == null || Doc(Todos(doc, "Prestador").FirstOrDefault()) is string c && c != "" && c != F(lote, "Cnpj")
                        ? (object)E("ListaMensagemRetorno", Msg("E05", "Protocolo não encontrado para o prestador"))
                        : new object[] { E("Situacao", F(lote, "Situacao")), Lista(Notas.Where(n => Todos(lote, "Numero").Any(x => x.Value == F(n, "Numero"))), "Nenhuma NFS-e emitida no lote"),
                            Xml.C(lote, "ListaMensagemRetornoLote") });
                    break;
                case "ConsultarNfsePorRps":
                    nota = Notas.FirstOrDefault(n => Rps(n) == Rps(doc) && Prestador(n) == Doc(Todos(doc, "Prestador").FirstOrDefault()));
                    r = E("ConsultarNfseRpsResposta", nota ?? E("ListaMensagemRetorno", Msg("E06", "RPS não encontrado ou ainda não convertido em NFS-e")));
                    break;
                case "ConsultarNfsePorFaixa": case "ConsultarNfseServicoPrestado": case "ConsultarNfseServicoTomado":
                    string prest = Doc(Todos(doc, "Prestador").FirstOrDefault()), tom = Doc(Todos(doc, "Tomador").FirstOrDefault()), cons = Doc(Todos(doc, "Consulente").FirstOrDefault());
                    string num = F(doc, "NumeroNfse"), ini = F(doc, "NumeroNfseInicial"), fim = F(doc, "NumeroNfseFinal"), di = F(doc, "DataInicial"), df = F(doc, "DataFinal");
                    var notas = Notas.Where(n => (prest == "" || Prestador(n) == prest) && (tom == "" || Doc(Todos(n, "TomadorServico").FirstOrDefault()) == tom)
                        && (op != "ConsultarNfseServicoTomado" || tom != "" || Doc(Todos(n, "TomadorServico").FirstOrDefault()) == cons)
                        && (num == "" || F(n, "Numero") == num) && (ini == "" || long.Parse(F(n, "Numero")) >= long.Parse(ini)) && (fim == "" || long.Parse(F(n, "Numero")) <= long.Parse(fim))
                        && (di == "" || string.CompareOrdinal(Data(n), di.Substring(0, 10)) >= 0) && (df == "" || string.CompareOrdinal(Data(n), df.Substring(0, 10)) <= 0)).ToList();
                    r = E(op.Replace("Por", "") + "Resposta", Lista(notas, "Nenhuma NFS-e encontrada"));
                    break;
                case "CancelarNfse":
                    nota = Cancelavel(Todos(doc, "Pedido").FirstOrDefault(), erros);
                    r = E("CancelarNfseResposta", nota == null ? E("ListaMensagemRetorno", erros) : E("RetCancelamento", Cancelar(nota, Todos(doc, "Pedido").First())));
                    break;
                case "SubstituirNfse":
                    var pedido = Todos(doc, "Pedido").FirstOrDefault();
                    var velha = Cancelavel(pedido, erros);
                    var nova = velha == null ? null : Emitir(Todos(doc, "Rps").First(), Prestador(velha), erros);
                    if (nova != null) Cancelar(velha, pedido);
                    r = E("SubstituirNfseResposta", nova == null ? E("ListaMensagemRetorno", erros)
                        : E("RetSubstituicao", E("NfseSubstituida", Dados.Ler("nfse-abrasf/notas/" + F(velha, "Numero") + ".xml")), E("NfseSubstituidora", nova)));
                    break;
                default: throw new Exception("Operação desconhecida: " + p.Nome);
            }
            return p.Responder(r, "outputXML");
        }

        XElement Recepcionar(XElement doc, bool sincrono)
        {
            var lote = Todos(doc, "LoteRps").FirstOrDefault();
            var rpss = Todos(lote, "Rps").Where(e => e.Parent.Name.LocalName == "ListaRps").ToList();
            string nome = sincrono ? "EnviarLoteRpsSincronoResposta" : "EnviarLoteRpsResposta";
            if (rpss.Count == 0) return E(nome, E("ListaMensagemRetorno", Msg("E04", "Lote sem RPS")));
            if (F(lote, "QuantidadeRps") != rpss.Count.ToString()) return E(nome, E("ListaMensagemRetorno", Msg("E01", "Quantidade de RPS informada difere da quantidade do lote")));
            var erros = new List<XElement>();
            var notas = rpss.Select(r => Emitir(r, Doc(lote), erros)).Where(n => n != null).ToList();
            string protocolo = DateTime.Now.ToString("yyyyMMdd") + Dados.Proximo("protocoloAbrasf").ToString("D8");
            var resultado = new XElement("Lote", new XElement("NumeroLote", F(lote, "NumeroLote")), new XElement("Protocolo", protocolo), new XElement("Cnpj", Doc(lote)),
                new XElement("Situacao", erros.Count == 0 ? 4 : 3), new XElement("Notas", notas.Select(n => new XElement("Numero", F(n, "Numero")))), erros.Count == 0 ? null : E("ListaMensagemRetornoLote", erros));
            Dados.Gravar("nfse-abrasf/lotes/" + protocolo + ".xml", resultado);
            return E(nome, E("NumeroLote", F(lote, "NumeroLote")), E("DataRecebimento", Xml.Agora), E("Protocolo", protocolo),
                sincrono && notas.Count > 0 ? E("ListaNfse", notas) : null, sincrono ? Xml.C(resultado, "ListaMensagemRetornoLote") : null);
        }

        // A signed RPS of the given provider, not issued before, becomes a note (CompNfse).
        XElement Emitir(XElement rps, string cnpj, List<XElement> erros)
        {
            var inf = rps.Elements().FirstOrDefault(e => e.Attribute("Id") != null);
            string dig, prest = Doc(Todos(rps, "Prestador").FirstOrDefault());
            if (inf == null || Sefaz.Assinatura(rps, inf, out dig) != 0) erros.Add(Msg("E02", "RPS sem assinatura válida", rps));
            else if (cnpj != "" && prest != "" && prest != cnpj) erros.Add(Msg("E09", "CNPJ do prestador do RPS difere do CNPJ do lote", rps));
            else if (Notas.Any(n => Rps(n) == Rps(rps) && Prestador(n) == (prest == "" ? cnpj : prest) && Xml.C(n, "NfseCancelamento") == null)) erros.Add(Msg("E03", "RPS já convertido em NFS-e", rps));
            else
            {
                long n = Dados.Proximo("nfseAbrasf");
                var nota = E("CompNfse", E("Nfse", new XAttribute("versao", "2.00"), E("InfNfse", new XAttribute("Id", "nfse" + n), E("Numero", n),
                    E("CodigoVerificacao", (dig ?? "").Where(char.IsLetterOrDigit).Take(9).Aggregate("", (a, ch) => a + ch).ToUpper()), E("DataEmissao", Xml.Agora),
                    Todos(rps, "IdentificacaoRps").FirstOrDefault(), E("PrestadorServico", E("IdentificacaoPrestador", CpfCnpj(prest == "" ? cnpj : prest), E("InscricaoMunicipal", F(Todos(rps, "Prestador").FirstOrDefault(), "InscricaoMunicipal")))),
                    E("TomadorServico", E("IdentificacaoTomador", CpfCnpj(Doc(Todos(rps, "Tomador").FirstOrDefault())))), E("DeclaracaoPrestacaoServico", rps))));
                Dados.Gravar("nfse-abrasf/notas/" + n + ".xml", nota);
                return nota;
            }
            return null;
        }

        // The note a signed cancellation request names, when it can be cancelled.
        XElement Cancelavel(XElement pedido, List<XElement> erros)
        {
            var inf = Todos(pedido, "InfPedidoCancelamento").FirstOrDefault();
            var id = Todos(inf, "IdentificacaoNfse").FirstOrDefault();
            var nota = Notas.FirstOrDefault(n => F(n, "Numero") == F(id, "Numero") && Prestador(n) == Doc(id));
            string dig;
            if (inf == null || Sefaz.Assinatura(pedido, inf, out dig) != 0) erros.Add(Msg("E10", "Pedido de cancelamento sem assinatura válida"));
            else if (nota == null) erros.Add(Msg("E07", "NFS-e não encontrada"));
            else if (Xml.C(nota, "NfseCancelamento") != null) erros.Add(Msg("E08", "NFS-e já cancelada"));
            else return nota;
            return null;
        }

        XElement Cancelar(XElement nota, XElement pedido)
        {
            var canc = E("NfseCancelamento", E("Confirmacao", pedido, E("DataHora", Xml.Agora)));
            nota.Add(canc);
            Dados.Gravar("nfse-abrasf/notas/" + F(nota, "Numero") + ".xml", nota);
            return canc;
        }
    }
}

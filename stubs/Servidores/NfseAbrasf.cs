// Stand-in for the city NFS-e web service of the ABRASF layout (at any path ending in NfseWSService or nfse.asmx):
// RecepcionarLoteRps, the operation NFS_e_Abrasf_Lib calls. The batch comes as the nfseDadosMsg text and the answer
// goes back as outputXML, in the GINFES v03 answer namespace the library reads.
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

        static readonly XNamespace N = "http://www.ginfes.com.br/servico_enviar_lote_rps_resposta_v03.xsd";
        static XElement E(string nome, params object[] c) => new XElement(N + nome, c);
        static IEnumerable<XElement> Todos(XElement e, string nome) => e?.DescendantsAndSelf().Where(x => x.Name.LocalName == nome) ?? Enumerable.Empty<XElement>();
        static string F(XElement e, string n) => Xml.V(e, n) ?? "";
        static string Doc(XElement e) => new string((e?.Descendants().FirstOrDefault(x => x.Name.LocalName == "CpfCnpj" || x.Name.LocalName == "Cnpj" || x.Name.LocalName == "Cpf")?.Value ?? "").Where(char.IsDigit).ToArray());
        static string Rps(XElement e) { var i = Todos(e, "IdentificacaoRps").FirstOrDefault(); return F(i, "Numero") + "/" + F(i, "Serie") + "/" + F(i, "Tipo"); }
        static string Prestador(XElement nota) => Doc(Todos(nota, "PrestadorServico").FirstOrDefault());
        static XElement CpfCnpj(string d) => E("CpfCnpj", E(d.Length == 11 ? "Cpf" : "Cnpj", d));
        static XElement Msg(string codigo, string texto, XElement rps = null) => E("MensagemRetorno", rps == null ? null : Todos(rps, "IdentificacaoRps").FirstOrDefault(), E("Codigo", codigo), E("Mensagem", texto));

        public override XElement Atender(Pedido p)
        {
            if (p.Nome != "RecepcionarLoteRpsRequest" && p.Nome != "RecepcionarLoteRps") throw new Exception("Operação desconhecida: " + p.Nome);
            var lote = Todos(p.Documento, "LoteRps").FirstOrDefault();
            var rpss = Todos(lote, "Rps").Where(e => e.Parent.Name.LocalName == "ListaRps").ToList();
            const string nome = "EnviarLoteRpsResposta";
            if (rpss.Count == 0) return p.Responder(E(nome, E("ListaMensagemRetorno", Msg("E04", "Lote sem RPS"))), "outputXML");
            if (F(lote, "QuantidadeRps") != rpss.Count.ToString()) return p.Responder(E(nome, E("ListaMensagemRetorno", Msg("E01", "Quantidade de RPS informada difere da quantidade do lote"))), "outputXML");
            var erros = new List<XElement>();
            // Each RPS is checked and, if valid, issued as a note right away, so the notes exist
            // before the reply is sent. The reply itself carries only the batch number, receipt
            // date and protocol. In the ABRASF layout, RecepcionarLoteRps is the asynchronous
            // call: there the city queues the batch and issues or rejects the notes later, and the
            // result is read through ConsultarLoteRps.
            var notas = rpss.Select(r => Emitir(r, Doc(lote), erros)).Where(n => n != null).ToList();
            string protocolo = DateTime.Now.ToString("yyyyMMdd") + Dados.Proximo("protocoloAbrasf").ToString("D8");
            Dados.Gravar("nfse-abrasf/lotes/" + protocolo + ".xml", new XElement("Lote", new XElement("NumeroLote", F(lote, "NumeroLote")), new XElement("Protocolo", protocolo),
                new XElement("Cnpj", Doc(lote)), new XElement("Situacao", erros.Count == 0 ? 4 : 3), new XElement("Notas", notas.Select(n => new XElement("Numero", F(n, "Numero")))),
                erros.Count == 0 ? null : E("ListaMensagemRetornoLote", erros)));
            return p.Responder(E(nome, E("NumeroLote", F(lote, "NumeroLote")), E("DataRecebimento", Xml.Agora), E("Protocolo", protocolo)), "outputXML");
        }

        // A signed RPS of the given provider, not issued before, becomes a note (CompNfse).
        static XElement Emitir(XElement rps, string cnpj, List<XElement> erros)
        {
            var inf = rps.Elements().FirstOrDefault(e => e.Attribute("Id") != null);
            string dig, prest = Doc(Todos(rps, "Prestador").FirstOrDefault());
            if (inf == null || Sefaz.Assinatura(rps, inf, out dig) != 0) erros.Add(Msg("E02", "RPS sem assinatura válida", rps));
            else if (cnpj != "" && prest != "" && prest != cnpj) erros.Add(Msg("E09", "CNPJ do prestador do RPS difere do CNPJ do lote", rps));
            else if (Dados.Todos("nfse-abrasf/notas").Any(n => Rps(n) == Rps(rps) && Prestador(n) == (prest == "" ? cnpj : prest))) erros.Add(Msg("E03", "RPS já convertido em NFS-e", rps));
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
    }
}

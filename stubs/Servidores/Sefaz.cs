// Stand-in for the SEFAZ web services: the rules that NF-e and CT-e share (status, batch reception with a
// receipt, return query with a protocol per document, query by key, voiding, old cancellation, events).
// It keeps in PASTA_DE_DADOS: {nfe|cte}/<key>.xml (the authorized nfeProc/cteProc), recibos/<nRec>.xml,
// eventos/{nfe|cte}/<key>_<tpEvento>_<seq>.xml and inutilizacoes/{nfe|cte}/<nProt>.xml.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.Xml;
using System.Xml;
using System.Xml.Linq;

namespace Servidores
{
    abstract class Sefaz : Servico
    {
        protected XNamespace N;
        protected string Sigla; // "NFe" or "CTe"
        protected bool CTe => Sigla == "CTe";
        protected string Ch => "ch" + Sigla;
        protected string Pasta => Sigla.ToLower();
        protected const string Ver = "Servidores_1.00";

        static readonly Dictionary<int, string> Motivos = new Dictionary<int, string>
        {
            { 100, "Autorizado o uso d{1} {0}" }, { 101, "Cancelamento de {0} homologado" }, { 102, "Inutilização de número homologado" },
            { 103, "Lote recebido com sucesso" }, { 104, "Lote processado" }, { 106, "Lote não localizado" }, { 107, "Serviço em Operação" },
            { 128, "Lote de Evento Processado" }, { 135, "Evento registrado e vinculado a {0}" }, { 137, "Nenhum documento localizado" },
            { 138, "Documento localizado" }, { 139, "Pedido de Download processado" }, { 140, "Download disponibilizado" },
            { 204, "Rejeição: Duplicidade de {0}" }, { 206, "Rejeição: {0} já está inutilizad{1} na Base de dados da SEFAZ" },
            { 217, "Rejeição: {0} não consta na base de dados da SEFAZ" }, { 218, "Rejeição: {0} já está cancelad{1} na base de dados da SEFAZ" },
            { 222, "Rejeição: Protocolo de Autorização de Uso difere do cadastrado" }, { 225, "Rejeição: Falha no Schema XML" },
            { 236, "Rejeição: Chave de Acesso com dígito verificador inválido" }, { 241, "Rejeição: Um número da faixa já foi utilizado" },
            { 252, "Rejeição: Ambiente informado diverge do Ambiente de recebimento" },
            { 256, "Rejeição: Um número da faixa já está inutilizado na Base de dados da SEFAZ" },
            { 297, "Rejeição: Assinatura difere do calculado" },
            { 502, "Rejeição: Erro na Chave de Acesso - Campo Id não corresponde à concatenação dos campos correspondentes" },
            { 573, "Rejeição: Duplicidade de Evento" }, { 641, "Rejeição: {0} indisponível para o CNPJ solicitante" },
        };

        protected XElement E(string nome, params object[] c) => new XElement(N + nome, c);
        protected XElement Opc(string nome, string valor) => valor == null ? null : E(nome, valor);
        protected XElement Raiz(string nome, XElement pedido, params object[] c) => E(nome, new XAttribute("versao", (string)pedido?.Attribute("versao") ?? "1.00"), c);
        protected XElement[] Situacao(int cs) => new[] { E("cStat", cs), E("xMotivo", string.Format(Motivos[cs], CTe ? "CT-e" : "NF-e", CTe ? "o" : "a")) };
        protected static string F(XElement e, string nome) => Xml.C(e, nome)?.Value;
        protected static bool AmbErrado(Pedido p, string tpAmb) => p.Ambiente != null && tpAmb != null && tpAmb != p.Ambiente;
        protected string Protocolo(string cUF) => "1" + cUF + DateTime.Now.ToString("yy") + Dados.Proximo("nProt").ToString("D10");
        protected XElement Proc(string ch) => Chave(ch) ? Dados.Ler(Pasta + "/" + ch + ".xml") : null;
        protected bool Cancelada(string ch) => File.Exists(Dados.Arquivo(string.Format("eventos/{0}/{1}_110111_1.xml", Pasta, ch)));
        protected string[] Chaves => Directory.GetFiles(Path.GetDirectoryName(Dados.Arquivo(Pasta + "/x")), "*.xml").Select(Path.GetFileNameWithoutExtension).ToArray();

        const string UFs = "RO11AC12AM13RR14PA15AP16TO17MA21PI22CE23RN24PB25PE26AL27SE28BA29MG31ES32RJ33SP35PR41SC42RS43MS50MT51GO52DF53AN91";
        protected static string UF(Pedido p, XElement doc)
        {
            var uf = Xml.V(doc, "cUF") ?? Xml.V(p.Cabecalho, "cUF");
            if (uf != null) return uf;
            var i = p.Segmentos.Select(s => s.Length == 2 && char.IsLetter(s[0]) ? UFs.IndexOf(s.ToUpper()) : -1).Where(x => x >= 0).DefaultIfEmpty(-1).First();
            return i >= 0 ? UFs.Substring(i + 2, 2) : "35";
        }

        // 44 digits with a right mod-11 check digit.
        protected static bool Chave(string ch)
        {
            if (ch == null || ch.Length != 44 || !ch.All(char.IsDigit)) return false;
            int s = 0, p = 2;
            for (int i = 42; i >= 0; i--) { s += (ch[i] - '0') * p; p = p == 9 ? 2 : p + 1; }
            return ch[43] - '0' == (s % 11 < 2 ? 0 : 11 - s % 11);
        }

        static bool Numero(string ch, string cnpj, string serie, int ini, int fin)
        {
            int n = int.Parse(ch.Substring(25, 9));
            return ch.Substring(6, 14) == cnpj && int.Parse(ch.Substring(22, 3)) == int.Parse(serie) && n >= ini && n <= fin;
        }

        // 0 when pai holds a valid XML-DSig signature of inf; 225 when it holds none, 297 when it doesn't match.
        internal static int Assinatura(XElement pai, XElement inf, out string digest)
        {
            var sig = Xml.C(pai, "Signature");
            digest = Xml.V(sig, "DigestValue");
            if (sig == null) return 225;
            try
            {
                var x = new XmlDocument { PreserveWhitespace = true };
                x.LoadXml(Xml.Texto(pai));
                var sx = new SignedXml(x);
                sx.LoadXml((XmlElement)x.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0]);
                // The signature is checked only against the key carried in its own KeyInfo, so the
                // certificate's validity, chain, revocation and holder are not looked at, while
                // SEFAZ rejects documents whose signing certificate fails any of these checks.
                return ((Reference)sx.SignedInfo.References[0]).Uri == "#" + (string)inf.Attribute("Id") && sx.CheckSignature() ? 0 : 297;
            }
            catch (Exception) { return 297; }
        }

        /// <summary>
        /// The status is always 107 unless the environment differs, and tMed is always 1, while
        /// SEFAZ can report the service as stopped and gives its measured mean response time in
        /// seconds.
        /// </summary>
        protected XElement Status(Pedido p, XElement doc, string ret) =>
            Raiz(ret, doc, E("tpAmb", F(doc, "tpAmb")), E("verAplic", Ver), Situacao(AmbErrado(p, F(doc, "tpAmb")) ? 252 : 107), E("cUF", UF(p, doc)), E("dhRecbto", Xml.Agora), E("tMed", 1));

        // The batch is processed on reception (as a SEFAZ that is quick); the receipt's return is kept for the query.
        protected XElement Recepcao(Pedido p, XElement doc)
        {
            var docs = doc.Elements().Where(e => e.Name.LocalName == Sigla).ToList();
            string cUF = UF(p, doc), tp = Xml.V(doc, "tpAmb") ?? p.Ambiente ?? "2", nRec = null;
            XElement rec = null;
            if (docs.Count > 0)
            {
                nRec = cUF + Dados.Proximo("nRec").ToString("D13");
                Dados.Gravar("recibos/" + nRec + ".xml", RetRecibo(doc, tp, nRec, cUF, 104, docs.Select(d => Autorizar(p, d)).ToArray()));
                rec = E("infRec", E("nRec", nRec), CTe ? E("dhRecbto", Xml.Agora) : null, E("tMed", 1));
            }
            int cs = docs.Count > 0 ? 103 : 225;
            return CTe ? Raiz("retEnviCte", doc, E("tpAmb", tp), E("cUF", cUF), E("verAplic", Ver), Situacao(cs), rec)
                       : Raiz("retEnviNFe", doc, E("tpAmb", tp), E("verAplic", Ver), Situacao(cs), E("cUF", cUF), E("dhRecbto", Xml.Agora), rec);
        }

        XElement RetRecibo(XElement doc, string tp, string nRec, string cUF, int cs, object prots) => CTe
            ? Raiz("retConsReciCTe", doc, E("tpAmb", tp), E("verAplic", Ver), E("nRec", nRec), E("cUF", cUF), Situacao(cs), prots)
            : Raiz("retConsReciNFe", doc, E("tpAmb", tp), E("verAplic", Ver), E("nRec", nRec), Situacao(cs), E("cUF", cUF),
                (string)doc.Attribute("versao") == "3.10" ? E("dhRecbto", Xml.Agora) : null, prots);

        XElement Autorizar(Pedido p, XElement doc)
        {
            var inf = doc.Elements().First(e => e.Attribute("Id") != null);
            var ide = Xml.C(inf, "ide");
            string ch = ((string)inf.Attribute("Id")).Substring(3), tp = F(ide, "tpAmb"), dig, nProt = null, cnpj = F(Xml.C(inf, "emit"), "CNPJ"), serie = F(ide, "serie");
            int num = int.Parse(F(ide, CTe ? "nCT" : "nNF"));
            int cs = Assinatura(doc, inf, out dig);
            // Of the key's fields, only cUF, mod, the CNPJ, serie and the number are compared with
            // the document. The other key fields are not compared, and the document is not
            // validated against its schema. SEFAZ validates the schema and rejects a key that
            // disagrees with the document in any field.
            if (cs == 0)
                cs = AmbErrado(p, tp) ? 252
                    : !Chave(ch) || ch.Substring(0, 2) != F(ide, "cUF") || ch.Substring(20, 2) != F(ide, "mod") || !Numero(ch, cnpj, serie, num, num) ? 502
                    : Chaves.Contains(ch) ? 204
                    : Dados.Todos("inutilizacoes/" + Pasta).Any(i => Numero(ch, Xml.V(i, "CNPJ"), Xml.V(i, "serie"), int.Parse(Xml.V(i, Ini)), int.Parse(Xml.V(i, Fin)))) ? 206 : 100;
            if (cs == 100) nProt = Protocolo(ch.Substring(0, 2));
            var prot = E("prot" + Sigla, new XAttribute("versao", (string)inf.Attribute("versao")),
                E("infProt", nProt == null ? null : new XAttribute("Id", "ID" + nProt), E("tpAmb", tp), E("verAplic", Ver), E(Ch, ch),
                    E("dhRecbto", Xml.Agora), Opc("nProt", nProt), Opc("digVal", dig), Situacao(cs)));
            if (cs == 100) Dados.Gravar(Pasta + "/" + ch + ".xml", E(Pasta + "Proc", new XAttribute("versao", (string)inf.Attribute("versao")), doc, prot));
            return prot;
        }

        protected XElement Retorno(Pedido p, XElement doc)
        {
            string nRec = F(doc, "nRec"), tp = F(doc, "tpAmb");
            var r = nRec != null && nRec.All(char.IsDigit) ? Dados.Ler("recibos/" + nRec + ".xml") : null;
            return r != null && !AmbErrado(p, tp) ? r : RetRecibo(doc, tp, nRec, UF(p, doc), r == null ? 106 : 252, null);
        }

        protected XElement Consulta(Pedido p, XElement doc)
        {
            string ch = F(doc, Ch), tp = F(doc, "tpAmb");
            var proc = Proc(ch);
            int cs = AmbErrado(p, tp) ? 252 : !Chave(ch) ? 236 : proc == null ? 217 : Cancelada(ch) ? 101 : 100;
            var evs = proc == null ? new XElement[0] : Directory.GetFiles(Path.GetDirectoryName(Dados.Arquivo("eventos/" + Pasta + "/x")), ch + "_*.xml").OrderBy(f => f).Select(f => XElement.Load(f)).ToArray();
            object[] c = { Xml.C(proc, "prot" + Sigla), evs.Select(e => Xml.C(e, "retCanc" + Sigla)), evs.Where(e => e.Name.LocalName.StartsWith("procEvento")) };
            return CTe ? Raiz("retConsSitCTe", doc, E("tpAmb", tp), E("verAplic", Ver), Situacao(cs), E("cUF", UF(p, doc)), c)
                       : Raiz("retConsSitNFe", doc, E("tpAmb", tp), E("verAplic", Ver), Situacao(cs), E("cUF", Chave(ch) ? ch.Substring(0, 2) : UF(p, doc)),
                           (string)doc.Attribute("versao") == "3.10" ? E("dhRecbto", Xml.Agora) : null, E("chNFe", ch), c);
        }

        string Ini => CTe ? "nCTIni" : "nNFIni";
        string Fin => CTe ? "nCTFin" : "nNFFin";

        protected XElement Inutilizar(Pedido p, XElement doc)
        {
            var inf = Xml.C(doc, "infInut");
            string dig, nProt = null, cnpj = F(inf, "CNPJ"), serie = F(inf, "serie");
            int a = int.Parse(F(inf, Ini)), b = int.Parse(F(inf, Fin));
            int cs = Assinatura(doc, inf, out dig);
            if (cs == 0)
                cs = AmbErrado(p, F(inf, "tpAmb")) ? 252 : a > b ? 225
                    : Chaves.Any(ch => Chave(ch) && Numero(ch, cnpj, serie, a, b)) ? 241
                    : Dados.Todos("inutilizacoes/" + Pasta).Any(i => Xml.V(i, "CNPJ") == cnpj && int.Parse(Xml.V(i, "serie")) == int.Parse(serie)
                        && int.Parse(Xml.V(i, Ini)) <= b && int.Parse(Xml.V(i, Fin)) >= a) ? 256 : 102;
            if (cs == 102) nProt = Protocolo(F(inf, "cUF"));
            var ret = Raiz("retInut" + Sigla, doc, E("infInut", nProt == null ? null : new XAttribute("Id", "ID" + nProt), E("tpAmb", F(inf, "tpAmb")), E("verAplic", Ver),
                Situacao(cs), E("cUF", F(inf, "cUF")), Opc("ano", F(inf, "ano")), E("CNPJ", cnpj), E("mod", F(inf, "mod")), E("serie", serie), E(Ini, a), E(Fin, b),
                E("dhRecbto", Xml.Agora), Opc("nProt", nProt)));
            if (cs == 102) Dados.Gravar("inutilizacoes/" + Pasta + "/" + nProt + ".xml", Raiz("procInut" + Sigla, doc, doc, ret));
            return ret;
        }

        // The cancellation request of layouts before events (cancNFe, cancCTe).
        protected XElement Cancelar(Pedido p, XElement doc)
        {
            var inf = Xml.C(doc, "infCanc");
            string ch = F(inf, Ch), tp = F(inf, "tpAmb"), dig, nProt = null;
            var proc = Proc(ch);
            int cs = Assinatura(doc, inf, out dig);
            if (cs == 0)
                cs = AmbErrado(p, tp) ? 252 : proc == null ? 217 : Xml.V(Xml.C(proc, "prot" + Sigla), "nProt") != F(inf, "nProt") ? 222 : Cancelada(ch) ? 218 : 101;
            if (cs == 101) nProt = Protocolo(ch.Substring(0, 2));
            var ret = Raiz("retCanc" + Sigla, doc, E("infCanc", nProt == null ? null : new XAttribute("Id", "ID" + nProt), E("tpAmb", tp), E("verAplic", Ver), Situacao(cs),
                Opc("cUF", Chave(ch) ? ch.Substring(0, 2) : null), E(Ch, ch), E("dhRecbto", Xml.Agora), Opc("nProt", nProt)));
            if (cs == 101) Dados.Gravar(string.Format("eventos/{0}/{1}_110111_1.xml", Pasta, ch), Raiz("procCanc" + Sigla, doc, doc, ret));
            return ret;
        }

        // One event (evento of an envEvento, or an eventoCTe): its retEvento (retEventoCTe), kept with the event when registered.
        protected XElement Evento(Pedido p, XElement evento)
        {
            var inf = Xml.C(evento, "infEvento");
            string ch = F(inf, Ch), tp = F(inf, "tpEvento"), seq = F(inf, "nSeqEvento"), dig, nProt = null;
            var proc = Proc(ch);
            string arq = proc == null ? null : string.Format("eventos/{0}/{1}_{2}_{3}.xml", Pasta, ch, tp, int.Parse(seq));
            int cs = Assinatura(evento, inf, out dig);
            // No deadline is checked, so a note can be cancelled here at any time after
            // authorization, while SEFAZ rejects a cancellation event sent after its time limit.
            if (cs == 0)
                cs = AmbErrado(p, F(inf, "tpAmb")) ? 252 : proc == null ? 217 : File.Exists(Dados.Arquivo(arq)) ? 573
                    : tp == "110111" ? (Xml.V(Xml.C(inf, "detEvento"), "nProt") != Xml.V(Xml.C(proc, "prot" + Sigla), "nProt") ? 222 : 135)
                    : !tp.StartsWith("2102") && Cancelada(ch) ? 218 : 135;
            if (cs == 135) nProt = Protocolo(F(inf, "cOrgao"));
            var dest = CTe ? null : Xml.C(Xml.C(Xml.C(proc, "NFe"), "infNFe"), "dest");
            var ret = Raiz(CTe ? "retEventoCTe" : "retEvento", evento, E("infEvento", nProt == null ? null : new XAttribute("Id", "ID" + nProt),
                E("tpAmb", F(inf, "tpAmb")), E("verAplic", Ver), E("cOrgao", F(inf, "cOrgao")), Situacao(cs), E(Ch, ch), E("tpEvento", tp),
                Opc("xEvento", Xml.V(inf, "descEvento")), E("nSeqEvento", seq),
                dest == null ? null : Opc(F(dest, "CNPJ") != null ? "CNPJDest" : "CPFDest", F(dest, "CNPJ") ?? F(dest, "CPF")), Opc("emailDest", F(dest, "email")),
                E("dhRegEvento", Xml.Agora), Opc("nProt", nProt)));
            if (cs == 135) Dados.Gravar(arq, Raiz("procEvento" + Sigla, evento, evento, ret));
            return ret;
        }
    }
}

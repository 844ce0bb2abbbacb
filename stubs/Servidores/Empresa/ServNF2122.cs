// Stand-in for the company's ServNF2122 service (.../servnf2122.asmx): model 21/22 notes and their HTML, the
// import of model 21/22 master/item files (Convênio ICMS 115/03 layout), boletos and their e-mail status.
// Input: empresa/nf21/*.xml (notes; imports are written there too), empresa/boletos/*.xml.
// Records: empresa/registro-nf2122.xml; uploaded files in empresa/nf21-importacao/N/.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace Servidores.Empresa
{
    class ServNF2122 : ServicoEmpresa
    {
        protected override string Arquivo => "servnf2122.asmx";
        protected override string Registro => "empresa/registro-nf2122.xml";
        static readonly CultureInfo Br = new CultureInfo("pt-BR");
        IEnumerable<XElement> Notas() => Dados.Todos("empresa/nf21");
        static string H(string s) => WebUtility.HtmlEncode(s ?? "");

        // One pipe record per note: name|name|number|series|key|e-mails|model|id (read by frmPrincipal enviaEmailNF2122).
        public object getNotas21()
        {
            int ini = Inteiro("numeroInicial"), fim = Inteiro("numeroFinal"), mes = Inteiro("mes"), ano = Inteiro("ano"); bool digi = Logico("diginota");
            return Strings(Notas().Where(n => Numero(n, "numero") >= ini && Numero(n, "numero") <= fim && Numero(n, "mes") == mes && Numero(n, "ano") == ano && (Campo(n, "origem") != "Importada") == digi)
                .OrderBy(n => Numero(n, "numero")).Select(n => string.Join("|", new[] { "documento", "nome", "numero", "serie", "chave", "email", "modelo", "id" }.Select(c => Campo(n, c) ?? "")))).ToArray();
        }

        public string getHTMLNota21()
        {
            bool tormenix = Logico("tormenix");
            var n = Notas().FirstOrDefault(x => Numero(x, "id") == Inteiro("id") && (Campo(x, "origem") != "Importada") == tormenix);
            if (n == null) throw new Exception("Nota não encontrada");
            var sb = new StringBuilder();
            sb.AppendFormat("<html><head><meta charset=\"utf-8\"><title>Nota Fiscal Modelo {0} N° {1}</title></head><body>", H(Campo(n, "modelo")), H(Campo(n, "numero")));
            sb.AppendFormat("<h2>{0}</h2>", Numero(n, "modelo") == 21 ? "Nota Fiscal de Serviço de Comunicação - Modelo 21" : "Nota Fiscal de Serviço de Telecomunicações - Modelo 22");
            sb.AppendFormat("<p>Número: {0} Série: {1} Emissão: {2} Referência: {3:00}/{4}</p><p>Destinatário: {5} - {6}</p><p>Código de autenticação: {7}</p>",
                H(Campo(n, "numero")), H(Campo(n, "serie")), H(Campo(n, "data")), Numero(n, "mes"), Numero(n, "ano"), H(Campo(n, "documento")), H(Campo(n, "nome")), H(Campo(n, "chave")));
            sb.Append("<table border=\"1\"><tr><th>Descrição</th><th>CFOP</th><th>Quantidade</th><th>Valor</th></tr>");
            foreach (var i in n.Elements("item"))
                sb.AppendFormat("<tr><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td></tr>", H(Campo(i, "descricao")), H(Campo(i, "cfop")), H(Campo(i, "quantidade")), Valor(Campo(i, "valor")));
            sb.AppendFormat("</table><p>Valor total: {0}</p>", Valor(Campo(n, "valor")));
            if (Campo(n, "tributos") != null) sb.AppendFormat("<p>Valor aproximado dos tributos: {0}</p>", Valor(Campo(n, "tributos")));
            return sb.Append("</body></html>").ToString();
        }
        static string Valor(string v) => decimal.Parse(string.IsNullOrEmpty(v) ? "0" : v, CultureInfo.InvariantCulture).ToString("N2", Br);

        // Upload: the two files are kept; the answer names the upload for setGravarArquivosNF21Import.
        public string setSalvarArquivosNF21Import()
        {
            byte[] m = Convert.FromBase64String(Texto("master") ?? ""), d = Convert.FromBase64String(Texto("detail") ?? "");
            var erro = Erro(m, 103, "mestre") ?? Erro(d, 144, "item");
            if (erro != null) return "erro|" + erro;
            var id = Dados.Proximo("importacaoNF21");
            File.WriteAllBytes(Dados.Arquivo("empresa/nf21-importacao/" + id + "/mestre.txt"), m);
            File.WriteAllBytes(Dados.Arquivo("empresa/nf21-importacao/" + id + "/item.txt"), d);
            return "importacao|" + id;
        }
        static string[] Linhas(byte[] b) => Encoding.GetEncoding("ISO-8859-1").GetString(b).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        static string Erro(byte[] b, int min, string nome)
        {
            var l = Linhas(b);
            if (l.Length == 0) return "Arquivo " + nome + " vazio";
            int i = Array.FindIndex(l, x => x.Length < min);
            return i < 0 ? null : string.Format("Arquivo {0} fora do layout na linha {1}", nome, i + 1);
        }

        // Master record: CNPJ/CPF 0-14, IE 14-28, name 28-63, UF 63-65, ..., date 81-89 (AAAAMMDD), model 89-91,
        // series 91-94, number 94-103, authentication code 103-135, total 135-147 (cents), ..., reference 196-200 (AAMM).
        // Item record: ..., series 30-33, number 33-42, CFOP 42-46, item 46-49, code 49-59, description 59-99,
        // ..., quantity 121-133 (3 decimals), total 133-144 (cents).
        public string setGravarArquivosNF21Import()
        {
            string pasta = "empresa/nf21-importacao/" + Dig(Texto("valor")) + "/";
            if (Texto("tipo") != "importacao" || !File.Exists(Dados.Arquivo(pasta + "mestre.txt"))) return "Importação não encontrada: " + Texto("valor");
            Func<string, int, int, string> c = (l, a, b) => l.Length >= b ? l.Substring(a, b - a).Trim() : "";
            Func<string, int, int, decimal, decimal> num = (l, a, b, div) => { decimal v; return decimal.TryParse(c(l, a, b), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v / div : 0; };
            var itens = Linhas(File.ReadAllBytes(Dados.Arquivo(pasta + "item.txt"))).ToLookup(l => c(l, 30, 33) + "|" + c(l, 33, 42).TrimStart('0'));
            var existentes = new HashSet<string>(Notas().Select(n => Campo(n, "modelo") + "|" + Campo(n, "serie") + "|" + Campo(n, "numero")));
            var falhas = new List<string>(); int gravadas = 0;
            foreach (var l in Linhas(File.ReadAllBytes(Dados.Arquivo(pasta + "mestre.txt"))))
            {
                string modelo = c(l, 89, 91), serie = c(l, 91, 94), numero = c(l, 94, 103).TrimStart('0'), data = c(l, 81, 89), refe = c(l, 196, 200);
                if (existentes.Contains(modelo + "|" + serie + "|" + numero)) { falhas.Add(string.Format("Nota {0} série {1} já importada", numero, serie)); continue; }
                DateTime dt;
                if (!DateTime.TryParseExact(data, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out dt)) { falhas.Add(string.Format("Nota {0} série {1}: data de emissão inválida", numero, serie)); continue; }
                int mes = Dig(refe).Length == 4 ? int.Parse(refe.Substring(2)) : dt.Month, ano = Dig(refe).Length == 4 ? 2000 + int.Parse(refe.Substring(0, 2)) : dt.Year;
                if (Logico("mudar")) { mes = Inteiro("mes"); ano = Inteiro("ano"); }
                decimal total = num(l, 135, 147, 100);
                var id = Dados.Proximo("notaNF21");
                var nota = new XElement("nota", Atr("id", id, "origem", "Importada", "numero", numero, "serie", serie, "modelo", modelo, "documento", c(l, 0, 14), "ie", c(l, 14, 28),
                    "nome", c(l, 28, 63), "uf", c(l, 63, 65), "data", dt.ToString("yyyy-MM-dd"), "chave", c(l, 103, 135), "valor", total, "mes", mes, "ano", ano, "importacao", Dig(Texto("valor")),
                    "prestacao", Logico("mudarPrestacao") ? string.Format("{0:00}/{1}", Inteiro("mesPrestacao"), Inteiro("anoPrestacao")) : null,
                    "tributos", Logico("mudarTributosAprox") ? (object)Math.Round(total * ValorDecimal("aliquotaTributos") / 100, 2) : null, "cfop", Texto("cfop"), "observacao", Texto("observacao")),
                    itens[serie + "|" + numero].Select(i => new XElement("item", Atr("cfop", c(i, 42, 46), "codigo", c(i, 49, 59), "descricao", c(i, 59, 99), "quantidade", num(i, 121, 133, 1000), "valor", num(i, 133, 144, 100)))));
                Dados.Gravar("empresa/nf21/importada-" + id + ".xml", nota);
                existentes.Add(modelo + "|" + serie + "|" + numero); gravadas++;
            }
            Reg.Add(new XElement("importacao", Atr("id", Dig(Texto("valor")), "data", Agora, "gravadas", gravadas), Params("usuario", "mudar", "mes", "ano", "mudarPrestacao", "mesPrestacao", "anoPrestacao", "mudarTributosAprox", "aliquotaTributos")));
            return "ok|" + string.Join("\n", falhas);
        }

        // Boletos (empresa/boletos/*.xml) of each emitter, and the e-mails sent for them (tipo "boleto" | "aviso" | "pgto").
        bool Enviado(XElement b, string tipo) => Reg.Elements("email").Any(e => Campo(e, "BoletoID") == Campo(b, "BoletoID") && Campo(e, "TipoEmailBoleto") == tipo && Campo(e, "EmailFalhou") == "false");
        // Pipe records: BoletoID|Nome|Email|Numero|Vencimento (dd/MM/yyyy)|Valor|LinhaDigitavel. modo "" = not yet sent,
        // "aviso" = unpaid and not yet reminded, "pgto" = unpaid, overdue and not yet reminded.
        public object getBoletos()
        {
            string tipo = Texto("modo") ?? ""; DateTime ini = Data(Texto("dataInicial")).Date, fim = Data(Texto("dataFinal")).Date;
            return Strings(Dados.Todos("empresa/boletos").Where(b =>
            {
                var venc = Data(Campo(b, "Vencimento")).Date; bool pago = Campo(b, "Pago") == "true";
                return Dig(Campo(b, "Cnpj")) == Dig(Texto("cnpj")) && venc >= ini && venc <= fim && !Enviado(b, tipo == "" ? "boleto" : tipo) && (tipo == "" || !pago && (tipo != "pgto" || venc < DateTime.Today));
            }).Select(b => string.Join("|", Campo(b, "BoletoID"), Campo(b, "Nome"), Campo(b, "Email"), Campo(b, "Numero"), Data(Campo(b, "Vencimento")).ToString("dd/MM/yyyy"), Valor(Campo(b, "Valor")), Campo(b, "LinhaDigitavel")))).ToArray();
        }
        public string getHTMLBoleto()
        {
            var b = Dados.Todos("empresa/boletos").FirstOrDefault(x => Numero(x, "BoletoID") == Inteiro("boletoId")) ?? throw new Exception("Boleto não encontrado");
            return "<html><head><meta charset=\"utf-8\"><title>Boleto " + H(Campo(b, "Numero")) + "</title></head><body><table border=\"1\">" +
                string.Concat("Nome Cnpj Numero NossoNumero Vencimento Valor LinhaDigitavel".Split(' ').Select(c => "<tr><th>" + c + "</th><td>" +
                H(c == "Valor" ? Valor(Campo(b, c)) : c == "Vencimento" ? Data(Campo(b, c)).ToString("dd/MM/yyyy") : Campo(b, c)) + "</td></tr>")) + "</table></body></html>";
        }
        public void setEmailBoletoEmissorEnviado() => Reg.Add(new XElement("email", Atr("id", Dados.Proximo("emailBoleto"), "inicio", Agora, "fim", Agora), Params("BoletoID", "TipoEmailBoleto", "Email", "EmailFalhou"), Texto("MensagemEmissor")));
        public int setEmailBoletoEmissorEnviadoInicio()
        {
            var id = (int)Dados.Proximo("emailBoleto");
            Reg.Add(new XElement("email", Atr("id", id, "inicio", Agora), Params("BoletoID", "TipoEmailBoleto", "Email")));
            return id;
        }
        public void setEmailBoletoEmissorEnviadoFim()
        {
            var e = Achar("email", "id", Texto("id")) ?? throw new Exception("Envio não encontrado: " + Texto("id"));
            e.SetAttributeValue("fim", Agora); e.SetAttributeValue("EmailFalhou", Texto("EmailFalhou")); e.Value = Texto("MensagemEmissor") ?? "";
        }
    }
}

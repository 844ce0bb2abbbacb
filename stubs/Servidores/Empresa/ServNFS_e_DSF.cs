// Stand-in for the company's ServNFS_e_DSF service (.../servnfs-e_dsf.asmx): the RPS the ERP hands to the
// emitter (empresa/rps/*.xml: one rps element with its items and deductions), the batches sent and their results.
// Input: empresa/rps/*.xml, empresa/municipios.xml, empresa/empresa.xml. Records: empresa/registro-nfse.xml.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Servidores.Empresa
{
    class ServNFS_e_DSF : ServicoEmpresa
    {
        protected override string Arquivo => "servnfs-e_dsf.asmx";
        protected override string Registro => "empresa/registro-nfse.xml";

        IEnumerable<XElement> Rps() => Dados.Todos("empresa/rps");
        static string Im(string s) => Dig(s).TrimStart('0');
        // An RPS sent to the city is known by its remessa id or by municipal registration, series and number.
        static bool Mesma(XElement rps, XElement info) => N(info, "RpsRemessaId") != 0 ? N(rps, "RPSRemessaID") == N(info, "RpsRemessaId")
            : Im(V(rps, "InscricaoMunicipalPrestador")) == Im(V(info, "InscricaoMunicipalEmitente")) && V(rps, "SerieRPS") == V(info, "SerieRPS") && N(rps, "NumeroRPS") == N(info, "NumeroRPS");
        IEnumerable<XElement> De(string nome, XElement rps) => Reg.Elements(nome).Where(r => Mesma(rps, r));
        // Pending: no NFS-e number yet, and not in a batch unless that batch gave it an error.
        bool Pendente(XElement rps) => !De("retorno", rps).Any() && (!Reg.Elements("envio").SelectMany(e => e.Elements("rps")).Any(r => Mesma(rps, r)) || De("erro", rps).Any());
        static XElement Info(XElement rps) => Obj("NFSeInfo", "InscricaoMunicipalEmitente", V(rps, "InscricaoMunicipalPrestador"), "RazaoSocialEmitente", V(rps, "RazaoSocialPrestador"),
            "RpsRemessaId", N(rps, "RPSRemessaID"), "NumeroRPS", N(rps, "NumeroRPS"), "SerieRPS", V(rps, "SerieRPS"), "DataEmissaoRps", Data(V(rps, "DataEmissaoRPS")).ToString("s"));
        XElement RpsDe(string info) => Rps().FirstOrDefault(r => Mesma(r, E(info)));
        static XElement Nfse(XElement info, string nome, params object[] atr) => new XElement(nome, Atr("RpsRemessaId", V(info, "RpsRemessaId"), "InscricaoMunicipalEmitente", V(info, "InscricaoMunicipalEmitente"),
            "SerieRPS", V(info, "SerieRPS"), "NumeroRPS", V(info, "NumeroRPS"), "DataEmissaoRps", V(info, "DataEmissaoRps")), Atr(atr.TakeWhile(a => !"".Equals(a)).ToArray()), atr.SkipWhile(a => !"".Equals(a)).Skip(1));

        public object getNotasPendentes() => Rps().Where(r => Im(V(r, "InscricaoMunicipalPrestador")) == Im(S("inscricaoMunicipal")) && Pendente(r)).Select(Info).ToArray();

        const string Remessa = "tab_nfse_RPSRemessa RPSRemessaID:i id_origem:i InscricaoMunicipalPrestador RazaoSocialPrestador TipoRPS SerieRPS NumeroRPS:i NumeroNF DataEmissaoRPS:t SituacaoRPS " +
            "SerieRPSSubstituido NumeroRPSSubstituido:i NumeroNFSeSubstituida:i DataEmissaoNFSeSubstituida:t SeriePrestacao InscricaoMunicipalTomador CPFCNPJTomador RazaoSocialTomador " +
            "TipoLogradouroTomador LogradouroTomador NumeroEnderecoTomador TipoBairroTomador BairroTomador CidadeTomador CidadeTomadorDescricao CEPTomador EmailTomador TomadorUF " +
            "CodigoAtividade AliquotaAtividade:d TipoRecolhimento MunicipioPrestacao MunicipioPrestacaoDescricao Operacao Tributacao ValorPIS:d ValorCOFINS:d ValorINSS:d ValorIR:d ValorCSLL:d " +
            "AliquotaPIS:d AliquotaCOFINS:d AliquotaINSS:d AliquotaIR:d AliquotaCSLL:d DescricaoRPS DDDPrestador TelefonePrestador DDDTomador TelefoneTomador MotCancelamento " +
            "ValorTotalRPS:d Aliquota:d ValorTotalBaseCalc:d ValorTotalISS:d OutrasInfo";
        public object getRPSRemessa()
        {
            var pedidas = E("rps")?.Elements().ToList() ?? new List<XElement>();
            return Tabela(Remessa, Rps().Where(r => pedidas.Any(i => Mesma(r, i))).Select(r => (Func<string, string>)(n =>
                n == "NumeroNF" ? V(Achar("numeroNF", "nfId", V(r, "id_origem")), "numeroNF") ?? V(r, n) ?? "0" : n == "OutrasInfo" ? V(r, n) ?? "{}" : V(r, n))), preencher: true);
        }
        XElement Remessa1() => Rps().FirstOrDefault(r => N(r, "RPSRemessaID") == I("rpsRemessaId"));
        public object getRPSItem() => Tabela("tab_nfse_RPSItem RPSRemessaID:i DiscriminacaoServico Quantidade:d ValorUnitario:d ValorTotal:d",
            (Remessa1()?.Elements("item") ?? Enumerable.Empty<XElement>()).Select(i => (Func<string, string>)(n => n == "RPSRemessaID" ? S("rpsRemessaId") : V(i, n))), preencher: true);
        public object getRPSDeducao() => Tabela("tab_nfse_RPSDeducao RPSRemessaID:i DeducaoPor TipoDeducao CPFCNPJReferencia NumeroNFReferencia:i ValorTotalReferencia:d PercentualDeduzir:d ValorDeduzir:d",
            (Remessa1()?.Elements("deducao") ?? Enumerable.Empty<XElement>()).Select(i => (Func<string, string>)(n => n == "RPSRemessaID" ? S("rpsRemessaId") : V(i, n))), preencher: true);
        public string getNotaErro()
        {
            var r = Remessa1();
            return r == null ? "" : string.Join("; ", De("erro", r).Select(e => V(e, "codigo") + " - " + e.Value));
        }
        public void updateNumeroNF() { var e = Registrado("numeroNF", "nfId", S("nfId")); e.SetAttributeValue("numeroNF", S("numeroNF")); }

        public int getCodigoMunicipio()
        {
            var c = S("cidade") ?? "";
            if (c.Length > 0 && c.All(char.IsDigit)) return int.Parse(c);
            var m = (Dados.Ler("empresa/municipios.xml")?.Elements() ?? Enumerable.Empty<XElement>())
                .FirstOrDefault(x => string.Equals(V(x, "nome"), c.Trim(), StringComparison.OrdinalIgnoreCase) && (S("uf") == null || V(x, "uf") == S("uf")));
            if (m == null) throw new Exception("Município não encontrado: " + c);
            return N(m, "codigo");
        }
        public bool getEstacionamento() => (Dados.Ler("empresa/empresa.xml")?.Elements() ?? Enumerable.Empty<XElement>())
            .Any(e => Dig(V(e, "CNPJ")) == Dig(S("cnpj")) && V(e, "Estacionamento") == "true");

        public int setEnvio()
        {
            var id = (int)Dados.Proximo("envioNFSe");
            Reg.Add(new XElement("envio", Atr("id", id), Params("assincrono", "sucesso", "numeroLote", "qtdNotasProcessadas", "totalServicos", "totalDeducoes", "qtdErros", "qtdAlertas",
                "razaoSocial", "cpfCnpj", "codCidade", "ambiente", "dataEnvio"), S("xml") ?? "", (E("xmlAssinados")?.Elements() ?? Enumerable.Empty<XElement>()).Select(i => Nfse(i, "rps"))));
            return id;
        }
        // Batches sent asynchronously whose result has not been recorded yet.
        public object getLotesPendentes() => Tabela("tab_nfse_EnviarDeclaracao EnviarDeclaracaoID:i pNumeroLote:i CodCidade:i CpfCnpjEmitente RazaoSocial Ambiente:i",
            Reg.Elements("envio").Where(e => V(e, "assincrono") == "S" && V(e, "sucesso") == "true" && V(e, "retornoLote") == null).Select(e => (Func<string, string>)(n =>
                V(e, new Dictionary<string, string> { { "EnviarDeclaracaoID", "id" }, { "pNumeroLote", "numeroLote" }, { "CodCidade", "codCidade" }, { "CpfCnpjEmitente", "cpfCnpj" }, { "RazaoSocial", "razaoSocial" }, { "Ambiente", "ambiente" } }[n]) is string v && v != "" ? v : null)));
        public void setRetornoLote()
        {
            var e = Achar("envio", "id", S("envioId")) ?? throw new Exception("Envio não encontrado: " + S("envioId"));
            e.SetAttributeValue("retornoLote", S("sucesso")); e.SetAttributeValue("dataRetorno", S("dataRetorno"));
            e.SetAttributeValue("dataEnvioLote", S("dataEnvio")); e.SetAttributeValue("dataProcessamento", S("dataProcessamento"));
        }
        // The NFSeInfo sent, completed with the remessa id and registration of the RPS it names.
        XElement Pedida()
        {
            var info = new XElement(E("rps")); var r = RpsDe("rps");
            if (r != null) { info.SetElementValue(T + "InscricaoMunicipalEmitente", V(r, "InscricaoMunicipalPrestador")); info.SetElementValue(T + "RpsRemessaId", V(r, "RPSRemessaID")); }
            return info;
        }
        public void setRetorno() => Reg.Add(Nfse(Pedida(), "retorno", "indice", S("indice"), "numeroNFe", S("numeroNFe"), "codigoVerificacao", S("codigoVerificacao"), "envioId", S("envioId")));
        public void setAlerta() => Reg.Add(Nfse(Pedida(), "alerta", "indice", S("indice"), "codigo", S("codigo"), "", S("mensagem")));
        public void setErro() => Reg.Add(Nfse(Pedida(), "erro", "envioId", S("envioId"), "indice", S("indice"), "codigo", S("codigo"), "", S("mensagem")));
        public object getUltimaRpsEnviado()
        {
            var u = Reg.Elements("retorno").Where(r => Im(V(r, "InscricaoMunicipalEmitente")) == Im(S("inscricaoMunicipal"))).OrderBy(r => N(r, "NumeroRPS")).LastOrDefault();
            return Campos("InscricaoMunicipalEmitente", S("inscricaoMunicipal"), "RpsRemessaId", N(u, "RpsRemessaId"), "NumeroRPS", N(u, "NumeroRPS"), "SerieRPS", V(u, "SerieRPS"),
                "DataEmissaoRps", V(u, "DataEmissaoRps") ?? "0001-01-01T00:00:00");
        }
        public void setCancelamento() => Reg.Add(new XElement("cancelamento", Params("numeroNFSe"), Atr("data", Agora)));
    }
}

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
        static bool Mesma(XElement rps, XElement info) => Numero(info, "RpsRemessaId") != 0 ? Numero(rps, "RPSRemessaID") == Numero(info, "RpsRemessaId")
            : Im(Campo(rps, "InscricaoMunicipalPrestador")) == Im(Campo(info, "InscricaoMunicipalEmitente")) && Campo(rps, "SerieRPS") == Campo(info, "SerieRPS") && Numero(rps, "NumeroRPS") == Numero(info, "NumeroRPS");
        IEnumerable<XElement> De(string nome, XElement rps) => Reg.Elements(nome).Where(r => Mesma(rps, r));
        // Pending: no NFS-e number yet, and not in a batch unless that batch gave it an error.
        bool Pendente(XElement rps) => !De("retorno", rps).Any() && (!Reg.Elements("envio").SelectMany(e => e.Elements("rps")).Any(r => Mesma(rps, r)) || De("erro", rps).Any());
        static XElement Info(XElement rps) => Objeto("NFSeInfo", "InscricaoMunicipalEmitente", Campo(rps, "InscricaoMunicipalPrestador"), "RazaoSocialEmitente", Campo(rps, "RazaoSocialPrestador"),
            "RpsRemessaId", Numero(rps, "RPSRemessaID"), "NumeroRPS", Numero(rps, "NumeroRPS"), "SerieRPS", Campo(rps, "SerieRPS"), "DataEmissaoRps", Data(Campo(rps, "DataEmissaoRPS")).ToString("s"));
        XElement RpsDe(string info) => Rps().FirstOrDefault(r => Mesma(r, Parametro(info)));
        static XElement Nfse(XElement info, string nome, params object[] atr) => new XElement(nome, Atr("RpsRemessaId", Campo(info, "RpsRemessaId"), "InscricaoMunicipalEmitente", Campo(info, "InscricaoMunicipalEmitente"),
            "SerieRPS", Campo(info, "SerieRPS"), "NumeroRPS", Campo(info, "NumeroRPS"), "DataEmissaoRps", Campo(info, "DataEmissaoRps")), Atr(atr.TakeWhile(a => !"".Equals(a)).ToArray()), atr.SkipWhile(a => !"".Equals(a)).Skip(1));

        public object getNotasPendentes() => Rps().Where(r => Im(Campo(r, "InscricaoMunicipalPrestador")) == Im(Texto("inscricaoMunicipal")) && Pendente(r)).Select(Info).ToArray();

        const string Remessa = "tab_nfse_RPSRemessa RPSRemessaID:i id_origem:i InscricaoMunicipalPrestador RazaoSocialPrestador TipoRPS SerieRPS NumeroRPS:i NumeroNF DataEmissaoRPS:t SituacaoRPS " +
            "SerieRPSSubstituido NumeroRPSSubstituido:i NumeroNFSeSubstituida:i DataEmissaoNFSeSubstituida:t SeriePrestacao InscricaoMunicipalTomador CPFCNPJTomador RazaoSocialTomador " +
            "TipoLogradouroTomador LogradouroTomador NumeroEnderecoTomador TipoBairroTomador BairroTomador CidadeTomador CidadeTomadorDescricao CEPTomador EmailTomador TomadorUF " +
            "CodigoAtividade AliquotaAtividade:d TipoRecolhimento MunicipioPrestacao MunicipioPrestacaoDescricao Operacao Tributacao ValorPIS:d ValorCOFINS:d ValorINSS:d ValorIR:d ValorCSLL:d " +
            "AliquotaPIS:d AliquotaCOFINS:d AliquotaINSS:d AliquotaIR:d AliquotaCSLL:d DescricaoRPS DDDPrestador TelefonePrestador DDDTomador TelefoneTomador MotCancelamento " +
            "ValorTotalRPS:d Aliquota:d ValorTotalBaseCalc:d ValorTotalISS:d OutrasInfo";
        public object getRPSRemessa()
        {
            var pedidas = Parametro("rps")?.Elements().ToList() ?? new List<XElement>();
            return Tabela(Remessa, Rps().Where(r => pedidas.Any(i => Mesma(r, i))).Select(r => (Func<string, string>)(n =>
                n == "NumeroNF" ? Campo(Achar("numeroNF", "nfId", Campo(r, "id_origem")), "numeroNF") ?? Campo(r, n) ?? "0" : n == "OutrasInfo" ? Campo(r, n) ?? "{}" : Campo(r, n))), preencher: true);
        }
        XElement Remessa1() => Rps().FirstOrDefault(r => Numero(r, "RPSRemessaID") == Inteiro("rpsRemessaId"));
        public object getRPSItem() => Tabela("tab_nfse_RPSItem RPSRemessaID:i DiscriminacaoServico Quantidade:d ValorUnitario:d ValorTotal:d",
            (Remessa1()?.Elements("item") ?? Enumerable.Empty<XElement>()).Select(i => (Func<string, string>)(n => n == "RPSRemessaID" ? Texto("rpsRemessaId") : Campo(i, n))), preencher: true);
        public object getRPSDeducao() => Tabela("tab_nfse_RPSDeducao RPSRemessaID:i DeducaoPor TipoDeducao CPFCNPJReferencia NumeroNFReferencia:i ValorTotalReferencia:d PercentualDeduzir:d ValorDeduzir:d",
            (Remessa1()?.Elements("deducao") ?? Enumerable.Empty<XElement>()).Select(i => (Func<string, string>)(n => n == "RPSRemessaID" ? Texto("rpsRemessaId") : Campo(i, n))), preencher: true);
        public string getNotaErro()
        {
            var r = Remessa1();
            return r == null ? "" : string.Join("; ", De("erro", r).Select(e => Campo(e, "codigo") + " - " + e.Value));
        }
        public void updateNumeroNF() { var e = Registrado("numeroNF", "nfId", Texto("nfId")); e.SetAttributeValue("numeroNF", Texto("numeroNF")); }

        public int getCodigoMunicipio()
        {
            var c = Texto("cidade") ?? "";
            if (c.Length > 0 && c.All(char.IsDigit)) return int.Parse(c);
            var m = (Dados.Ler("empresa/municipios.xml")?.Elements() ?? Enumerable.Empty<XElement>())
                .FirstOrDefault(x => string.Equals(Campo(x, "nome"), c.Trim(), StringComparison.OrdinalIgnoreCase) && (Texto("uf") == null || Campo(x, "uf") == Texto("uf")));
            if (m == null) throw new Exception("Município não encontrado: " + c);
            return Numero(m, "codigo");
        }
        public bool getEstacionamento() => (Dados.Ler("empresa/empresa.xml")?.Elements() ?? Enumerable.Empty<XElement>())
            .Any(e => Dig(Campo(e, "CNPJ")) == Dig(Texto("cnpj")) && Campo(e, "Estacionamento") == "true");

        public int setEnvio()
        {
            var id = (int)Dados.Proximo("envioNFSe");
            Reg.Add(new XElement("envio", Atr("id", id), Params("assincrono", "sucesso", "numeroLote", "qtdNotasProcessadas", "totalServicos", "totalDeducoes", "qtdErros", "qtdAlertas",
                "razaoSocial", "cpfCnpj", "codCidade", "ambiente", "dataEnvio"), Texto("xml") ?? "", (Parametro("xmlAssinados")?.Elements() ?? Enumerable.Empty<XElement>()).Select(i => Nfse(i, "rps"))));
            return id;
        }
        // Batches sent asynchronously whose result has not been recorded yet.
        public object getLotesPendentes() => Tabela("tab_nfse_EnviarDeclaracao EnviarDeclaracaoID:i pNumeroLote:i CodCidade:i CpfCnpjEmitente RazaoSocial Ambiente:i",
            Reg.Elements("envio").Where(e => Campo(e, "assincrono") == "S" && Campo(e, "sucesso") == "true" && Campo(e, "retornoLote") == null).Select(e => (Func<string, string>)(n =>
                Campo(e, new Dictionary<string, string> { { "EnviarDeclaracaoID", "id" }, { "pNumeroLote", "numeroLote" }, { "CodCidade", "codCidade" }, { "CpfCnpjEmitente", "cpfCnpj" }, { "RazaoSocial", "razaoSocial" }, { "Ambiente", "ambiente" } }[n]) is string v && v != "" ? v : null)));
        public void setRetornoLote()
        {
            var e = Achar("envio", "id", Texto("envioId")) ?? throw new Exception("Envio não encontrado: " + Texto("envioId"));
            e.SetAttributeValue("retornoLote", Texto("sucesso")); e.SetAttributeValue("dataRetorno", Texto("dataRetorno"));
            e.SetAttributeValue("dataEnvioLote", Texto("dataEnvio")); e.SetAttributeValue("dataProcessamento", Texto("dataProcessamento"));
        }
        // The NFSeInfo sent, completed with the remessa id and registration of the RPS it names.
        XElement Pedida()
        {
            var info = new XElement(Parametro("rps")); var r = RpsDe("rps");
            if (r != null) { info.SetElementValue(T + "InscricaoMunicipalEmitente", Campo(r, "InscricaoMunicipalPrestador")); info.SetElementValue(T + "RpsRemessaId", Campo(r, "RPSRemessaID")); }
            return info;
        }
        public void setRetorno() => Reg.Add(Nfse(Pedida(), "retorno", "indice", Texto("indice"), "numeroNFe", Texto("numeroNFe"), "codigoVerificacao", Texto("codigoVerificacao"), "envioId", Texto("envioId")));
        public void setAlerta() => Reg.Add(Nfse(Pedida(), "alerta", "indice", Texto("indice"), "codigo", Texto("codigo"), "", Texto("mensagem")));
        public void setErro() => Reg.Add(Nfse(Pedida(), "erro", "envioId", Texto("envioId"), "indice", Texto("indice"), "codigo", Texto("codigo"), "", Texto("mensagem")));
        public object getUltimaRpsEnviado()
        {
            var u = Reg.Elements("retorno").Where(r => Im(Campo(r, "InscricaoMunicipalEmitente")) == Im(Texto("inscricaoMunicipal"))).OrderBy(r => Numero(r, "NumeroRPS")).LastOrDefault();
            return Campos("InscricaoMunicipalEmitente", Texto("inscricaoMunicipal"), "RpsRemessaId", Numero(u, "RpsRemessaId"), "NumeroRPS", Numero(u, "NumeroRPS"), "SerieRPS", Campo(u, "SerieRPS"),
                "DataEmissaoRps", Campo(u, "DataEmissaoRps") ?? "0001-01-01T00:00:00");
        }
        public void setCancelamento() => Reg.Add(new XElement("cancelamento", Params("numeroNFSe"), Atr("data", Agora)));
    }
}

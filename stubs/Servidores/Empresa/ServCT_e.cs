// Stand-in for the company's ServCT_e service (.../servct-e.asmx): the CT-e the ERP hands to the emitter,
// one file each in empresa/cte/*.xml. Each section that telrevan.GeraCTe reads by position is the pipe-separated
// text of an element of the same name (ide, emit, rem, exped, receb, dest, vPrest, imp, rodo, infCTeNorm);
// infQ, docAnt and moto elements carry the fields of the arrays, nfe elements one NF-e key each.
// A CT-e stays pending while its file has no enviado="true".
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Servidores.Empresa
{
    class ServCT_e : ServicoEmpresa
    {
        protected override string Arquivo => "servct-e.asmx";
        IEnumerable<XElement> Ctes() => Dados.Todos("empresa/cte");
        XElement Por(string atributo, string param) => Ctes().FirstOrDefault(c => Numero(c, atributo) == Inteiro(param));
        object Secao(string nome) => Posicoes(Campo(Por("ID", "id"), nome));
        static object Posicoes(string s) => Strings(s?.Split('|') ?? new string[0]).ToArray();
        object Lista(string atributo, string param, string elemento, string tipo, params string[] campos) =>
            (Por(atributo, param)?.Elements(elemento) ?? Enumerable.Empty<XElement>()).Select(e => Objeto(tipo, campos.SelectMany(c => new object[] { c, Campo(e, c) }).ToArray())).ToArray();

        public object getCTPendentes() => Ctes().Where(c => Campo(c, "enviado") != "true").Select(c => Objeto("CTeInfo", "ID", Numero(c, "ID"), "CNPJ_Emitente", Campo(c, "CNPJ_Emitente"),
            "Numero", Numero(c, "Numero"), "Serie", Numero(c, "Serie"), "IDCARGA", Numero(c, "IDCARGA"), "IDOCC", Numero(c, "IDOCC"))).ToArray();
        public object getIdeServ() => Posicoes(Campo(Ctes().FirstOrDefault(c => Dig(Campo(c, "CNPJ_Emitente")) == Dig(Texto("cnpjEmitente")) && Numero(c, "Numero") == Inteiro("numero") && Numero(c, "Serie") == Inteiro("serie")), "ide"));
        public object getEmitServ() => Secao("emit");
        public object getRemServ() => Secao("rem");
        public object getExpedServ() => Secao("exped");
        public object getRecebServ() => Secao("receb");
        public object getDestServ() => Secao("dest");
        public object getvPrestServ() => Secao("vPrest");
        public object getImp() => Secao("imp");
        public object getRodo() => Secao("rodo");
        public object getInfCTeNorm() => Secao("infCTeNorm");
        public object getInfQ() => Lista("IDCARGA", "idCarga", "infQ", "CTeCargaQtd", "CodUnid", "TipoMedida", "Qtd");
        public object getDocAnt() => Lista("ID", "id", "docAnt", "CTeEmitAnterior", "CNPJ", "IE", "UF", "Nome", "Tipo", "Serie", "Numero", "Data_Emissao");
        public object getRodoMoto() => Lista("IDOCC", "idOcc", "moto", "CTeRodoMoto", "Nome", "CPF");
        public object getNFe() => Strings((Por("ID", "id")?.Elements("nfe") ?? Enumerable.Empty<XElement>()).Select(e => e.Value)).ToArray();
    }
}

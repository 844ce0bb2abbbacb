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
        XElement Por(string atributo, string param) => Ctes().FirstOrDefault(c => N(c, atributo) == I(param));
        object Secao(string nome) => Posicoes(V(Por("ID", "id"), nome));
        static object Posicoes(string s) => Strings(s?.Split('|') ?? new string[0]).ToArray();
        object Lista(string atributo, string param, string elemento, string tipo, params string[] campos) =>
            (Por(atributo, param)?.Elements(elemento) ?? Enumerable.Empty<XElement>()).Select(e => Obj(tipo, campos.SelectMany(c => new object[] { c, V(e, c) }).ToArray())).ToArray();

        public object getCTPendentes() => Ctes().Where(c => V(c, "enviado") != "true").Select(c => Obj("CTeInfo", "ID", N(c, "ID"), "CNPJ_Emitente", V(c, "CNPJ_Emitente"),
            "Numero", N(c, "Numero"), "Serie", N(c, "Serie"), "IDCARGA", N(c, "IDCARGA"), "IDOCC", N(c, "IDOCC"))).ToArray();
        public object getIdeServ() => Posicoes(V(Ctes().FirstOrDefault(c => Dig(V(c, "CNPJ_Emitente")) == Dig(S("cnpjEmitente")) && N(c, "Numero") == I("numero") && N(c, "Serie") == I("serie")), "ide"));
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

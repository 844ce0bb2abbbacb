// Stand-in for the company's ServNF_e service (.../servnf-e2.0/servnf-e.asmx): the notes, correction letters,
// vehicles and company data that the ERP hands to the emitter, and what the emitter records back.
// Input: empresa/nfe/*.xml (unsigned NFe), empresa/cce/*.xml (CC-e evento), empresa/veiculos/*.xml,
// empresa/empresa.xml, empresa/versoes.xml, empresa/usuarios.xml, empresa/nfe-emails.xml.
// Records: empresa/registro-nfe.xml.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Servidores.Empresa
{
    class ServNF_e : ServicoEmpresa
    {
        protected override string Arquivo => "servnf-e.asmx";
        protected override string Registro => "empresa/registro-nfe.xml";

        // Notes: key = emitter digits|serie|numero.
        static string Chave(string emit, object serie, object numero) => Dig(emit) + "|" + serie + "|" + numero;
        static string Chave(XElement c) => Chave(Campo(c, "Emitente"), Numero(c, "Serie"), Numero(c, "Numero"));
        static XElement Inf(XElement nfe) => Xml.C(nfe, "infNFe");
        static string ChaveNota(XElement nfe)
        {
            var ide = Filho(nfe, "infNFe", "ide"); var emit = Filho(nfe, "infNFe", "emit");
            return Chave(Campo(emit, "CNPJ") ?? Campo(emit, "CPF"), Numero(ide, "serie"), Numero(ide, "nNF"));
        }
        Dictionary<string, XElement> Notas() => Dados.Todos("empresa/nfe").GroupBy(ChaveNota).ToDictionary(g => g.Key, g => g.Last());
        XElement Nota(string k) => Registrado("nota", "chave", k);
        XElement NotaReg(string k) => Achar("nota", "chave", k);
        static bool Pendente(XElement reg) => reg == null || !reg.HasElements;
        IEnumerable<XElement> Lista(string n) => (Parametro(n)?.Elements() ?? Enumerable.Empty<XElement>());

        static XElement Ambiente(XElement doc, string ambiente, string inf)
        {
            doc = new XElement(doc);
            var tp = doc.Descendants().FirstOrDefault(x => x.Name.LocalName == "tpAmb" && x.Parent.Name.LocalName == inf);
            if (tp != null && ambiente != null) tp.Value = ambiente == "Producao" ? "1" : "2";
            return doc;
        }

        public string getVersaoWebService() => Campo(Dados.Ler("empresa/versoes.xml"), "webservice") ?? "2.0";
        public string getVersaoERP() => Campo(Dados.Ler("empresa/versoes.xml"), "erp") ?? "";
        public void setVersoes() { var e = Registrado("versoes"); e.RemoveAttributes(); e.Add(Params("versaoWebService", "versaoEmissor"), Atr("data", Agora)); }
        public void setTabNFe() { var e = Registrado("tabNFe"); e.SetAttributeValue("ultimo", Agora); e.SetAttributeValue("vezes", Numero(e, "vezes") + 1); }
        public bool getPrimeiroLegadoGerado() => Achar("primeiroLegado") == null;
        public void setUpdatePrimeiroLegado() => Registrado("primeiroLegado").SetAttributeValue("data", Agora);

        public int getLogin()
        {
            var u = (Dados.Ler("empresa/usuarios.xml")?.Elements() ?? Enumerable.Empty<XElement>())
                .FirstOrDefault(x => Campo(x, "login") == Texto("usuario") && Campo(x, "senha") == Texto("senha") && Campo(x, "permissao") != "false");
            return u == null ? 0 : Numero(u, "id");
        }

        public void setInutilizacao()
        {
            int ini = Inteiro("numeroInicial"), fim = Inteiro("numeroFinal"), serie = Inteiro("serie"); var notas = Notas();
            Reg.Add(new XElement("inutilizacao", Params("cnpj", "numeroInicial", "numeroFinal", "serie", "data"), Texto("xml")));
            for (int n = ini; n <= fim; n++) if (notas.ContainsKey(Chave(Texto("cnpj"), serie, n))) Nota(Chave(Texto("cnpj"), serie, n)).Add(new XElement("inutilizada", Atr("data", Texto("data"))));
        }

        public object getNotasPendentes() => Notas().Where(n => Pendente(NotaReg(n.Key))).Select(n =>
        {
            var ide = Filho(n.Value, "infNFe", "ide"); var emit = Filho(n.Value, "infNFe", "emit");
            return Objeto("NFeCache", "Emitente", Cnpj(Campo(emit, "CNPJ") ?? Campo(emit, "CPF")), "Serie", Numero(ide, "serie"), "Numero", Numero(ide, "nNF"));
        }).ToArray();

        public object getNotas()
        {
            var notas = Notas(); var pedidas = Lista("notas").Select(Chave).ToList();
            var r = pedidas.Where(notas.ContainsKey).Select(k => Elemento("XmlNode", Ambiente(notas[k], Texto("ambiente"), "ide"))).ToList();
            var mails = (Dados.Ler("empresa/nfe-emails.xml")?.Elements() ?? Enumerable.Empty<XElement>())
                .Where(m => Lista("notas").Any(c => Campo(c, "Numero") == Campo(m, "numero") && Campo(c, "Serie") == Campo(m, "serie"))).ToList();
            if (mails.Count > 0) r.Add(Elemento("XmlNode", new XElement("emails", mails)));
            return r.ToArray();
        }

        // The stored note: the ERP's NFe with its key as Id and, once authorised, the protocol inside infNFe
        // (the form NF_e_lib's NFeSerializer reads).
        public object getNota()
        {
            var k = Chave(Parametro("nota")); XElement nfe;
            if (!Notas().TryGetValue(k, out nfe)) throw new Exception("Nota não encontrada");
            nfe = new XElement(nfe);
            var prot = Xml.C(NotaReg(k), "protocolo");
            if (prot != null)
            {
                if (Inf(nfe).Attribute("Id") == null && Campo(prot, "chave") != null) Inf(nfe).SetAttributeValue("Id", "NFe" + Campo(prot, "chave"));
                if (Xml.C(prot, "infProt") != null) Inf(nfe).Add(Xml.C(prot, "infProt"));
            }
            return nfe;
        }

        public object getNotaInfo()
        {
            var c = Parametro("nota"); var k = Chave(c); XElement nfe; var reg = NotaReg(k);
            if (!Notas().TryGetValue(k, out nfe) && reg == null) return null;
            var prot = Xml.C(reg, "protocolo"); var inf = Inf(nfe); var canc = Xml.C(reg, "cancelamento");
            var tpAmb = Campo(Xml.C(prot, "infProt"), "tpAmb") ?? Campo(Filho(inf, "ide"), "tpAmb");
            return Campos("Versao", Campo(inf, "versao") ?? Campo(prot, "versao"), "Id_Nota", Numero(c, "Numero"), "CNPJ_Emitente", Cnpj(Campo(c, "Emitente")),
                "Serie", Numero(c, "Serie"), "Numero", Numero(c, "Numero"), "Ambiente", tpAmb == "1" ? "Producao" : "Homologacao",
                "Chave", Campo(prot, "chave") ?? ((string)inf?.Attribute("Id"))?.Replace("NFe", ""), "Numero_Lote", Campo(prot, "idLote"),
                "Numero_Protocolo", Campo(prot, "numeroProtocolo"), "Status_Protocolo", Numero(prot, "statusProtocolo"), "Motivo_Protocolo", Campo(prot, "motivoProtocolo"),
                "Data_Aprovacao", Campo(prot, "dataAutorizacao") ?? "0001-01-01T00:00:00", "Aprovada", Campo(prot, "autorizada") == "true", "Cancelada", Campo(canc, "cancelada") == "true");
        }

        public void setProtocoloEnvio()
        {
            var reg = Nota(Chave(Parametro("nota")));
            reg.Elements("protocolo").Remove();
            var inf = XElement.Parse("<infProt xmlns=\"" + NFe + "\">" + Texto("infProt") + "</infProt>");
            reg.Add(new XElement("protocolo", Params("idLote", "numeroProtocolo", "statusProtocolo", "motivoProtocolo", "dataAutorizacao", "dataRecibo", "formatoImpressao", "formaEmissao", "autorizada", "versao"),
                Atr("chave", Campo(inf, "chNFe")), inf));
        }
        public void setDesmarcaEnvio() => Nota(Chave(Parametro("nota"))).Add(new XElement("desmarcada", Atr("data", Agora), Texto("motivo")));
        public void setMarcaEnvio() { foreach (var c in Lista("notas")) Nota(Chave(c)).Add(new XElement("enviada", Atr("data", Agora))); }

        public void setCancelamento()
        {
            var chave = Texto("chave");
            var reg = Reg.Elements("nota").FirstOrDefault(n => Campo(Xml.C(n, "protocolo"), "chave") == chave)
                ?? Notas().Where(n => ((string)Inf(n.Value).Attribute("Id"))?.EndsWith(chave) == true).Select(n => Nota(n.Key)).FirstOrDefault() ?? Reg;
            reg.Add(new XElement("cancelamento", Params("chave", "status", "motivo", "protocolo", "dataHora", "cancelada"), new XElement("retorno", Texto("retorno"))));
        }

        // Correction letters: key = emitter digits|idcarta.
        static string ChaveCarta(XElement ev) { var inf = Xml.C(ev, "infEvento"); return Dig(Campo(inf, "CNPJ") ?? Campo(inf, "CPF")) + "|" + Numero(inf, "idcarta"); }
        Dictionary<string, XElement> Cartas() => Dados.Todos("empresa/cce").GroupBy(ChaveCarta).ToDictionary(g => g.Key, g => g.Last());
        XElement Carta(XElement c) => Registrado("carta", "chave", Dig(Campo(c, "CNPJEmitente")) + "|" + Numero(c, "id"));

        public object getCartasPendentes() => Cartas().Where(c => Pendente(Achar("carta", "chave", c.Key))).Select(c =>
            Objeto("CartaCorrecaoCache", "CNPJEmitente", Cnpj(c.Key.Split('|')[0]), "id", int.Parse(c.Key.Split('|')[1]), "Status", 0)).ToArray();
        public object getCartas()
        {
            var cartas = Cartas();
            return Lista("cartas").Select(c => Dig(Campo(c, "CNPJEmitente")) + "|" + Numero(c, "id")).Where(cartas.ContainsKey)
                .Select(k => Elemento("XmlNode", Ambiente(cartas[k], Texto("ambiente"), "infEvento"))).ToArray();
        }
        public void setDesmarcaEnvioCC() => Carta(Parametro("carta")).Add(new XElement("desmarcada", Atr("data", Agora), Texto("motivo")));
        public void setMarcaEnvioCC() { foreach (var c in Lista("cartas")) Carta(c).Add(new XElement("enviada", Atr("data", Agora, "status", Campo(c, "Status"), "erro", Campo(c, "Erro")))); }
        public void setProtocoloEnvioCC()
        {
            var inf = XElement.Parse("<infEvento xmlns=\"" + NFe + "\">" + Texto("infProt") + "</infEvento>");
            Carta(Parametro("carta")).Add(new XElement("protocolo", Params("idLote", "numeroProtocolo", "statusProtocolo", "motivoProtocolo", "dataAutorizacao", "dataRecibo", "autorizada", "versao"), inf));
        }

        // Vehicles and their parts (empresa/veiculos/*.xml): a part's value falls back to its vehicle's.
        IEnumerable<XElement> Veiculos() => Dados.Todos("empresa/veiculos");
        bool Enviado(string tabela, string id) => Campo(Achar("envioCodev", "tabela", tabela, "id", id), "enviado") == "true";
        IEnumerable<Func<string, string>> Pecas() => Veiculos().SelectMany(v => v.Elements("peca"), (v, p) => (Func<string, string>)(n => Campo(p, n) ?? Campo(v, n)))
            .Where(f => !Enviado("VeiculoProduto", f("VeiculoProdutoID")));
        IEnumerable<Func<string, string>> Carros(bool entrada) => Veiculos().Where(v => string.IsNullOrEmpty(Campo(v, "VeiculoEntradaVeiculoID")) != entrada)
            .Select(v => (Func<string, string>)(n => Campo(v, n)));
        const string Pc = "VeiculoProdutoID:i VeiculoID:i VeiculoEntradaVeiculoID:i VeiculoTipoDesmancheID:i ProdutoID:i Nome Status:i Chassi Placa Renavam Motor",
            Vc = "VeiculoID:i VeiculoTipoDesmancheID:i TipoCompra:i Chassi Placa Renavam Motor Marca Referencia NumeroNF EstadoVeic DataNFEntrada:t DataNFVenda:t DataBaixa:t DataCadastro:t";

        public object getEmpresa() => Tabela("Empresa CNPJ RazaoSocial UF Cidade LogradouroTipo Logradouro Numero Complemento Telefone CEP",
            (Dados.Ler("empresa/empresa.xml")?.Elements() ?? Enumerable.Empty<XElement>()).Select(e => (Func<string, string>)(n => Campo(e, n))));
        public object getVeiculosProdutosExcelQuavevan() => Tabela("VeiculosProdutosExcelQuavevan " + Pc + " EtiquetaDetran", Pecas());
        public object getVeiculosProdutosExcelQuavevanSegundo() => getVeiculosProdutosExcelQuavevan();
        public object getVeiculosProdutosRecuperadoraExcelQuavevan() => Tabela("VeiculosProdutosRecuperadoraExcelQuavevan " + Pc + " Marca Modelo NumeroNF DataNFVenda:t EtiquetaDetran", Pecas());
        public object getVeiculosExcelQuavevan() => Tabela("VeiculosExcelQuavevan " + Vc, Carros(false));
        public object getVeiculosEntradaExcelQuavevan() => Tabela("VeiculosEntradaExcelQuavevan " + Vc + " VeiculoEntradaVeiculoID:i", Carros(true));
        public object getPeca()
        {
            var v = Veiculos().FirstOrDefault(x => x.Elements("peca").Any(p => Numero(p, "VeiculoProdutoID") == Inteiro("id")));
            if (v == null) return null;
            var p = v.Elements("peca").First(x => Numero(x, "VeiculoProdutoID") == Inteiro("id"));
            Func<string, string> c = n => Campo(p, n) ?? Campo(v, n);
            return Campos("VeiculoID", Numero(v, "VeiculoID"), "VeiculoProdutoID", Inteiro("id"), "EtiquetaDiginota", c("Etiqueta"), "EtiquetaDetran", c("EtiquetaDetran"), "Nome", c("Nome"),
                "Placa", c("Placa"), "Marca", c("Marca"), "Modelo", c("Modelo"), "Ano", c("Ano"), "AnoModel", c("AnoModelo"), "TipoPeca", c("TipoPeca"), "Status", c("Status"),
                "Localizacao", c("Localizacao"), "Valor", c("Valor") ?? "0");
        }
        void Envio(string tabela, string id)
        {
            Achar("envioCodev", "tabela", tabela, "id", Texto(id))?.Remove();
            Reg.Add(new XElement("envioCodev", Atr("tabela", tabela, "id", Texto(id)), Params("enviado", "pessoaId", "data", "tipo", "mensagem", "sucesso"), Texto("log")));
        }
        public void setUpdateEnvioCodevProd() => Envio("VeiculoProduto", "veiculoProdutoId");
        public void setUpdateEnvioCodev() => Envio("Veiculo", "veiculoId");
        public void setUpdateEnvioCodev_VeiculosEntradaVeiculo() => Envio("VeiculoEntradaVeiculo", "veiculoEntradaVeiculoId");

        // Label records: [0] the vehicle (or parts intake) header, [1..] one record per part (values as the
        // Brazilian emitter reads them: "120,50").
        static readonly CultureInfo Br = new CultureInfo("pt-BR");
        static readonly string[] Cabecalho = ("VeiculoID Prateleira Posicao CorEtiqueta Valor TratorCaminhaoOnibus Marca Modelo Ano AnoModelo Renavam Chassi Cor " +
            "DataEntrada PaisOrigem Versao NumeroPortas Combustivel Motor Cambio CapacidadeLotacao Descricao ProprietarioAtual Veiculo VeiculoQR Tipo").Split(' '),
            Peca = "VeiculoProdutoID Nome ProdutoID Etiqueta EtiquetaDetran Status Valor TipoPeca Placa VeiculoID Localizacao".Split(' ');
        public object getEtiquetasDesmanche()
        {
            var v = Veiculos().FirstOrDefault(x => Numero(x, "VeiculoID") == Inteiro("id"));
            if (v == null) return new XElement[0];
            Func<string, string> cab = n => n == "Veiculo" ? Campo(v, n) ?? (string.IsNullOrEmpty(Campo(v, "VeiculoEntradaVeiculoID")) ? "true" : "false") : Campo(v, n);
            return Strings(new[] { string.Join("|", Cabecalho.Select(cab)) }
                .Concat(v.Elements("peca").Select(p => string.Join("|", Peca.Select(n => n == "Valor" && Campo(p, n) != null ? decimal.Parse(Campo(p, n), CultureInfo.InvariantCulture).ToString("0.00", Br) : Campo(p, n) ?? Campo(v, n) ?? ""))))).ToArray();
        }
    }
}

/*
 * Models a whole note: NFe wraps InfoNFe, which groups identification, parties, items, totals,
 * transport and the authorization protocol, and NFe compares notes by their access key.
 * SetProtocolo reads a SEFAZ response into a Protocolo, whose constructor pulls each infProt field
 * through the Utils XPath helpers under the nfe prefix. Identificacao.Chave is shared state:
 * equality, hashing, protocol lookup and the barcode all read it, so it must be filled before
 * SetProtocolo or geraCodigoBarra is called.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using BarcodeLib;
using NF_e_lib.SEFAZ;

namespace NF_e_lib
{
    /// <summary>
    /// Nota fiscal eletrônica: o objeto que NFeSerializer lê do XML e escreve nele. Duas notas são
    /// a mesma quando têm a mesma chave de acesso.
    /// </summary>
    public class NFe
    {
        /// <summary>
        /// Bound to the prefix nfe in SetProtocolo, and used as the namespace of the cabecMsg
        /// header that Utils builds.
        /// </summary>
        public const string NFeNamespace = "http://www.portalfiscal.inf.br/nfe";
        public InfoNFe InfoNfe { get; set; }
        public X509Certificate2 Certificate { get; set; }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ?:, the test is whether obj is an NFe and this key
        /// is non-empty. If so, the keys are compared, so two distinct objects with the same Chave
        /// are equal, and one whose key is null is not. Otherwise the result falls back to
        /// reference identity: with this key empty, the same instance gives true and another
        /// instance with an equally empty key gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            var chave = InfoNfe?.Identificacao?.Chave;
            return obj is NFe nfe && !String.IsNullOrEmpty(chave) ? chave == nfe.InfoNfe?.Identificacao?.Chave : ReferenceEquals(this, obj);
        }

        /// <summary>
        /// Hashes the key, or the empty string when any link is null, so notes equal by key share a
        /// hash; changing Chave while the note is a key in a dictionary or set leaves it under its
        /// old hash.
        /// </summary>
        public override int GetHashCode() { return (InfoNfe?.Identificacao?.Chave ?? "").GetHashCode(); }
    }

    public class InfoNFe
    {
        public Identificacao Identificacao { get; set; }
        public Emitente Emitente { get; set; }
        public Destinatario Destinatario { get; set; }
        public Local Retirada { get; set; }
        public Local Entrega { get; set; }
        /// <summary>
        /// Starts empty so items can be added at once.
        /// </summary>
        public List<ItemNFe> Produtos { get; set; } = new List<ItemNFe>();
        public Total Totais { get; set; }
        public Transporte Transporte { get; set; }
        public Cobranca Cobranca { get; set; }
        public Compra Compra { get; set; }
        public InformacoesAdicionais Informacoes_Adicionais { get; set; }
        public Exportacao Exportacao { get; set; }
        public Protocolo Protocolo { get; set; }

        /// <summary>
        /// Toma desta nota o protocolo (infProt com a sua chave) da resposta da SEFAZ: a do retorno
        /// do lote (retConsReciNFe) ou a da consulta da nota (retConsSitNFe).
        /// </summary>
        public void SetProtocolo(XmlDocument retorno)
        {
            // A null DocumentElement, or any root other than retConsSitNFe, goes to the else
            // branch; both branches read Identificacao.Chave, so Identificacao must be set or a
            // NullReferenceException follows.
            if (retorno.DocumentElement != null && retorno.DocumentElement.LocalName == "retConsSitNFe")
            {
                var nsmgr = new XmlNamespaceManager(retorno.NameTable);
                nsmgr.AddNamespace("nfe", NFe.NFeNamespace);
                // The key is placed into the XPath predicate: for Chave 123 the path selects the
                // infProt under protNFe whose chNFe is '123'. When none matches, SelectSingleNode
                // gives null and Protocolo becomes empty and not authorized.
                Protocolo = new Protocolo(retorno.SelectSingleNode(String.Format("/nfe:retConsSitNFe/nfe:protNFe/nfe:infProt[nfe:chNFe='{0}']", Identificacao.Chave), nsmgr), nsmgr);
            }
            else
                Protocolo = NFeSerializer.GetProtocolo(Identificacao.Chave, retorno);
        }
    }

    public class Identificacao
    {
        public Identificacao() { }
        public Identificacao(string versao) { Versao = versao; }
        public string Versao { get; set; }
        public string Uf { get; set; }
        public int Codigo { get; set; }
        public string NatOp { get; set; }
        public eTipoPgto Pgto { get; set; }
        public int Modelo { get; set; }
        public int Serie { get; set; }
        public int Numero { get; set; }
        public DateTime Emissao { get; set; }
        public DateTime Saida_entrada { get; set; }
        public eTipoDocumento Tipo { get; set; }
        public int Codigo_Municipio { get; set; }
        public eFormatoImpressao Formato_impressao { get; set; }
        public eFormaEmissao Forma_emissao { get; set; }
        public int Digito_Verificador { get; set; }
        public eAmbiente Ambiente { get; set; }
        public eFinalidade Finalidade { get; set; }
        public eConsumidorFinal Consumidor { get; set; }
        public ePresencaConsumidor PresencaConsumidor { get; set; }
        public eProcesso Processo { get; set; }
        /// <summary>
        /// Read by NFe.Equals and GetHashCode, InfoNFe.SetProtocolo and geraCodigoBarra.
        /// </summary>
        public string Chave { get; set; }
        public List<string> Referencia_nfe { get; set; } = new List<string>();
        public List<NotaReferenciada> Referencia_nf { get; set; } = new List<NotaReferenciada>();
        /// <summary>Código de barras (CODE-128) da chave de acesso, para o DANFE.</summary>
        public Image CodigoBarra { get; set; }

        /// <summary>
        /// Encodes the whole Chave as CODE-128 into a 400 by 50 image with black bars on white and
        /// keeps the image, while the Barcode object is disposed when the using block ends. Run it
        /// only after Chave is filled, since the image is not refreshed when the key later changes.
        /// </summary>
        public void geraCodigoBarra()
        {
            using (var barcode = new Barcode { Width = 400, Height = 50 })
                CodigoBarra = barcode.Encode(TYPE.CODE128, Chave, Color.Black, Color.White);
        }
    }

    /// <summary>Nota fiscal modelo 1/1A referenciada (refNF).</summary>
    public class NotaReferenciada
    {
        public string Uf { get; set; }
        public int Ano_mes { get; set; }
        public string Cnpj { get; set; }
        public string Modelo { get; set; }
        public int Serie { get; set; }
        public int Numero { get; set; }
    }

    public class Pessoa
    {
        /// <summary>
        /// Cnpj, Cpf and IdEstrangeiro are separate fields; nothing here stops more than one of
        /// them from being set.
        /// </summary>
        public string Cnpj { get; set; }
        public string Cpf { get; set; }
        public string IdEstrangeiro { get; set; }
        public string Nome { get; set; }
        public string Fantasia { get; set; }
        public Endereco Endereco { get; set; }
        public string IE { get; set; }
        public string IM { get; set; }
    }

    public class Emitente : Pessoa
    {
        public string IE_ST { get; set; }
        public string CNAE { get; set; }
        public int CRT { get; set; }
    }

    public class Destinatario : Pessoa
    {
        public string Suframa { get; set; }
        public string Email { get; set; }
        /// <summary>indIEDest, gravado como está.</summary>
        public string Contribuinte { get; set; }
    }

    public class Endereco
    {
        public string Logradouro { get; set; }
        public string Numero { get; set; }
        public string Complemento { get; set; }
        public string Bairro { get; set; }
        /// <summary>
        /// Codes are ints that read 0 when unset, while Cep and Fone are strings kept as given.
        /// </summary>
        public int Codigo_municipio { get; set; }
        public string Municipio { get; set; }
        public string Uf { get; set; }
        public string Cep { get; set; }
        public int Codigo_pais { get; set; }
        public string Pais { get; set; }
        public string Fone { get; set; }
    }

    /// <summary>Local de retirada ou de entrega.</summary>
    public class Local
    {
        public string Cnpj { get; set; }
        public string CPF { get; set; }
        public string Logradouro { get; set; }
        public string Numero { get; set; }
        public string Complemento { get; set; }
        public string Bairro { get; set; }
        public int Codigo_municipio { get; set; }
        public string Municipio { get; set; }
        public string Uf { get; set; }
        public bool Exterior { get; set; }
    }

    public class Total
    {
        public ICMSTotal ICMS { get; set; }
        public ISSQNTotal ISSQN { get; set; }
        /// <summary>
        /// Each of the three groups is null until assigned.
        /// </summary>
        public RetencoesTrib Retencoes { get; set; }
    }

    public class ICMSTotal
    {
        public decimal Base_Calculo { get; set; }
        public decimal Valor_ICMS { get; set; }
        public decimal ICMSDeson { get; set; }
        public decimal Valor_ICMS_FCP_UF_Destino { get; set; }
        public decimal Valor_ICMS_UF_Destino { get; set; }
        public decimal Valor_ICMS_UF_Remetente { get; set; }
        public decimal Base_Calculo_ST { get; set; }
        public decimal Valor_ST { get; set; }
        public decimal Total_Produtos_Servicos { get; set; }
        public decimal Frete { get; set; }
        public decimal Seguro { get; set; }
        public decimal Desconto { get; set; }
        public decimal Imposto_Importacao { get; set; }
        public decimal IPI { get; set; }
        public decimal PIS { get; set; }
        public decimal COFINS { get; set; }
        public decimal Outro { get; set; }
        /// <summary>
        /// Stored, not summed from the fields above; keeping it consistent falls to whoever fills
        /// the totals.
        /// </summary>
        public decimal Total_NF { get; set; }
        public decimal TotTrib { get; set; }
    }

    public class ISSQNTotal
    {
        public decimal Servico { get; set; }
        public decimal Base_Calculo { get; set; }
        public decimal ISS { get; set; }
        public decimal PIS { get; set; }
        public decimal COFINS { get; set; }
        public DateTime Data_prestacao { get; set; }
        public decimal Deducao { get; set; }
        public decimal Outro { get; set; }
        public decimal Descincond { get; set; }
        public decimal Desccond { get; set; }
        public decimal Issret { get; set; }
        public int Regtrib { get; set; }
    }

    public class RetencoesTrib
    {
        public decimal PIS { get; set; }
        public decimal COFINS { get; set; }
        public decimal CSLL { get; set; }
        public decimal Base_Calculo_IRRF { get; set; }
        public decimal IRRF { get; set; }
        public decimal Base_INSS { get; set; }
        public decimal INSS { get; set; }
    }

    public class Transporte
    {
        public eModalidadeFrete Modalidade { get; set; }
        public Transportador Transportador { get; set; }
        public RetencaoTransp Retencao { get; set; }
        public VeiculoTransp Veiculo { get; set; }
        /// <summary>
        /// Reboque and Volume start empty, while Transportador, Retencao and Veiculo stay null
        /// until set.
        /// </summary>
        public List<Reboque> Reboque { get; set; } = new List<Reboque>();
        public List<Volume> Volume { get; set; } = new List<Volume>();
    }

    public class Transportador
    {
        public string CNPJ { get; set; }
        public string CPF { get; set; }
        public string Nome { get; set; }
        public string IE { get; set; }
        public string Endereco { get; set; }
        public string Municipio { get; set; }
        public string UF { get; set; }
    }

    public class RetencaoTransp
    {
        public decimal Servico { get; set; }
        public decimal Base_ICMS { get; set; }
        public decimal Aliquota_ICMS { get; set; }
        public decimal ICMS { get; set; }
        public string CFOP { get; set; }
        public int Codigo_Municipio { get; set; }
    }

    public class VeiculosTransp
    {
        public string Placa { get; set; }
        public string UF { get; set; }
        public string RNTC { get; set; }
    }

    /// <summary>
    /// VeiculoTransp and Reboque add no members; they are distinct types over the same plate, UF
    /// and RNTC fields, so the main vehicle and the trailers stay apart in Transporte.
    /// </summary>
    public class VeiculoTransp : VeiculosTransp { }
    public class Reboque : VeiculosTransp { }

    public class Volume
    {
        public int Quantidade { get; set; }
        public string Especie { get; set; }
        public string Marca { get; set; }
        public string Numeracao { get; set; }
        public decimal Peso_Liquido { get; set; }
        public decimal Peso_Bruto { get; set; }
        public List<string> Lacres { get; set; } = new List<string>();
    }

    public class InformacoesAdicionais
    {
        public string Info_Fisco { get; set; }
        public string Info_Contribuinte { get; set; }
    }

    /// <summary>
    /// Protocolo de autorização da NF-e (infProt). Sem infProt (nota não encontrada na resposta)
    /// fica vazio e não autorizado.
    /// </summary>
    public class Protocolo
    {
        public eAmbiente Ambiente { get; set; }
        public string VersaoAplic { get; set; }
        public string Chave { get; set; }
        public DateTime Data_Autorizada { get; set; }
        public string Numero_Protocolo { get; set; }
        public string DigValue { get; set; }
        /// <summary>
        /// Reads 0 when infProt is missing or cStat does not parse, which makes Autorizada false.
        /// </summary>
        public int Status_Protocolo { get; set; }
        public string Motivo_Protocolo { get; set; }
        /// <summary>cStat 100 (autorizado o uso) ou 150 (autorizado fora de prazo).</summary>
        public bool Autorizada { get { return Status_Protocolo == 100 || Status_Protocolo == 150; } }
        /// <summary>
        /// The node the values came from, or null when the note was not found in the response.
        /// </summary>
        public XmlNode InfProt { get; set; }

        /// <summary>
        /// Stores the node first so that InfProt is set even when it is null. The early return then
        /// leaves every string null, Status_Protocolo 0 and Data_Autorizada at DateTime.MinValue,
        /// whereas a missing element inside a present infProt gives "" instead. The relative paths
        /// need nsmgr to bind the prefix nfe, or the XPath query throws.
        /// </summary>
        public Protocolo(XmlNode infProt, XmlNamespaceManager nsmgr)
        {
            InfProt = infProt;
            if (infProt == null) return;
            int amb, stat;
            DateTime data;
            // The numbers and the date parse with TryParse under the invariant culture, so
            // unparsable text gives 0 or DateTime.MinValue instead of an exception;
            // DateTime.TryParse turns a dhRecbto that carries a UTC offset into local time.
            Utils.getElementText(infProt, nsmgr, "./nfe:tpAmb", out amb);
            Utils.getElementText(infProt, nsmgr, "./nfe:cStat", out stat);
            Utils.getElementText(infProt, nsmgr, "./nfe:dhRecbto", out data);
            // Cast without a range check, so any tpAmb number, including 0 when the element is
            // missing, becomes an eAmbiente value.
            Ambiente = (eAmbiente)amb;
            Status_Protocolo = stat;
            Data_Autorizada = data;
            VersaoAplic = Utils.getElementText(infProt, nsmgr, "./nfe:verAplic");
            Chave = Utils.getElementText(infProt, nsmgr, "./nfe:chNFe");
            Numero_Protocolo = Utils.getElementText(infProt, nsmgr, "./nfe:nProt");
            DigValue = Utils.getElementText(infProt, nsmgr, "./nfe:digVal");
            Motivo_Protocolo = Utils.getElementText(infProt, nsmgr, "./nfe:xMotivo");
        }
    }
}

/*
 * Plain data classes for one item of the note: ItemNFe ties a Produto to one object per tax group.
 * Every member is an auto-property with no logic of its own, so no value here is computed from
 * another. Produto, PIS and COFINS are created with the item, so a fresh item can be filled at
 * once. Every other group stays null until assigned, and code that reads an item must treat a null
 * group as absent.
 */
using System.Collections.Generic;

// Namespaces importados por NFeSerializer; as classes do item ficam em NF_e_lib
namespace NF_e_lib.ItemNF.Impostos { }

namespace NF_e_lib
{
    /// <summary>Item (det) da NF-e com produto e impostos.</summary>
    public class ItemNFe
    {
        /// <summary>
        /// Defaults to 0 until set; nothing here numbers the items or checks for repeats within a
        /// note.
        /// </summary>
        public int N_Item { get; set; }
        public Produto Produto { get; set; } = new Produto();
        public ICMS ICMS { get; set; }
        public ICMSINTERESTAUAL ICMSInter { get; set; }
        public IPI IPI { get; set; }
        public II II { get; set; }
        public ISSQN ISSQN { get; set; }
        /// <summary>
        /// PIS starts as an object with CST at its enum default and all amounts at zero, unlike
        /// PIS_ST, which stays null.
        /// </summary>
        public PIS PIS { get; set; } = new PIS();
        public PISST PIS_ST { get; set; }
        public COFINS COFINS { get; set; } = new COFINS();
        public COFINSST COFINS_ST { get; set; }
        public InformacoesAdicionaisProd Informacao_Adic { get; set; }
    }

    public class Produto
    {
        public string Codigo { get; set; }
        public string EAN { get; set; }
        public string Descricao { get; set; }
        public string NCM { get; set; }
        public string Ex_tipi { get; set; }
        public string Genero { get; set; }
        /// <summary>
        /// Held as an int, so a code written with leading zeros loses them, while NCM, EAN and the
        /// other codes kept as strings retain their text exactly.
        /// </summary>
        public int CFOP { get; set; }
        public string Unidade { get; set; }
        /// <summary>
        /// Commercial quantity and unit price; the tributary pair below is separate, and no total
        /// is derived from either pair here.
        /// </summary>
        public decimal Quantidade { get; set; }
        public decimal Valor_unitario { get; set; }
        public string EAN_Tributario { get; set; }
        public string Unidade_Tributaria { get; set; }
        public decimal Qtd_Tributaria { get; set; }
        public decimal Valor_Unit_tributaria { get; set; }
        public decimal Frete { get; set; }
        public decimal Seguro { get; set; }
        public decimal Desconto { get; set; }
        public decimal OutrasDesp { get; set; }
        public bool IndTotal { get; set; }
        public string NumPedido { get; set; }
        public string NumItemPedido { get; set; }
        public string NumFCI { get; set; }
        public string NumRECOPI { get; set; }
        public decimal TotTrib { get; set; }
        /// <summary>
        /// Starts as an empty list, so callers can add entries without creating it.
        /// </summary>
        public List<DeclaracaoImportacao> DI { get; set; } = new List<DeclaracaoImportacao>();
    }

    public class ICMS
    {
        public eOrigemMercadoria Origem { get; set; }
        /// <summary>
        /// Both CST (enum) and CSOSN (int) live on the same object; nothing in this class chooses
        /// which one applies, and an unset CSOSN reads as 0.
        /// </summary>
        public eTributacaoICMS CST { get; set; }
        public int CSOSN { get; set; }
        public eModalidadeBC Modalidade { get; set; }
        public eModalidadeBCST Modalidade_ST { get; set; }
        public decimal Perc_Reducao_Base { get; set; }
        public decimal Base_ICMS { get; set; }
        public decimal Aliquota_ICMS { get; set; }
        public decimal Valor_ICMS { get; set; }
        public decimal IVA { get; set; }
        public decimal Perc_Reducao_Base_ST { get; set; }
        public decimal Valor_Base_ST { get; set; }
        public decimal Aliquota_ICMS_ST { get; set; }
        public decimal Valor_ICMS_ST { get; set; }
        public int MotivoDesoneracao { get; set; }
        public decimal Aliquota_Credito_SN { get; set; }
        public decimal Valor_Credito_ICMSSN { get; set; }
        public decimal Valor_Base_ICMS_ST_Ret { get; set; }
        public decimal Valor_ICMS_ST_Ret { get; set; }
        public decimal ICMS_Operacao { get; set; }
        public decimal Percen_Dif { get; set; }
        public decimal ICMS_Diferido { get; set; }
    }

    /// <summary>ICMS para a UF de destino (ICMSUFDest).</summary>
    public class ICMSINTERESTAUAL
    {
        public decimal Base_Calculo_ICMS_UF_Destino { get; set; }
        public decimal Perc_ICMS_FCP_UF_Destino { get; set; }
        public decimal Aliquota_ICMS_UF_Destino { get; set; }
        public decimal Aliquota_Inter_Envolvidas { get; set; }
        public decimal Perc_Prov_ICMS_Interestadual { get; set; }
        public decimal Valor_ICMS_FCP_UF_Destino { get; set; }
        public decimal Valor_ICMS_UF_Destino { get; set; }
        public decimal Valor_ICMS_UF_Remetente { get; set; }
    }

    public class IPI
    {
        public string Enquadramento { get; set; }
        public string CNPJ_Produtor { get; set; }
        public string Codigo_Selo { get; set; }
        public decimal Quantidade_Selo { get; set; }
        public string Codigo_Enquadramento { get; set; }
        public eCST_IPI CST { get; set; }
        /// <summary>
        /// Base_Calculo with Aliquota_IPI, and Quantidade with Valor, sit side by side with
        /// Valor_IPI; none of them is derived from the others here.
        /// </summary>
        public decimal Base_Calculo { get; set; }
        public decimal Aliquota_IPI { get; set; }
        public decimal Quantidade { get; set; }
        public decimal Valor { get; set; }
        public decimal Valor_IPI { get; set; }
    }

    public class PIS
    {
        public eCST_PIS CST { get; set; }
        public decimal Base_Calculo { get; set; }
        /// <summary>
        /// Aliquota and the pair Aliquota_Reais with Quantidade are both kept; Valor is stored as
        /// given, not computed from either, and COFINS has the same layout.
        /// </summary>
        public decimal Aliquota { get; set; }
        public decimal Quantidade { get; set; }
        public decimal Aliquota_Reais { get; set; }
        public decimal Valor { get; set; }
    }

    public class COFINS
    {
        public eCST_COFINS CST { get; set; }
        public decimal Base_Calculo { get; set; }
        public decimal Aliquota { get; set; }
        public decimal Quantidade { get; set; }
        public decimal Aliquota_Reais { get; set; }
        public decimal Valor { get; set; }
    }

    /// <summary>
    /// Same amounts as PIS but without a CST field.
    /// </summary>
    public class PISST
    {
        public decimal Base_Calculo { get; set; }
        public decimal Aliquota { get; set; }
        public decimal Quantidade { get; set; }
        public decimal Aliquota_Reais { get; set; }
        public decimal Valor { get; set; }
    }

    public class COFINSST
    {
        public decimal Base_Calculo { get; set; }
        public decimal Aliquota { get; set; }
        public decimal Quantidade { get; set; }
        public decimal Aliquota_Reais { get; set; }
        public decimal Valor { get; set; }
    }

    public class ISSQN
    {
        public decimal Base_Calculo { get; set; }
        public decimal Aliquota { get; set; }
        public decimal Valor { get; set; }
        /// <summary>
        /// Municipality and country codes are ints, so a missing value reads as 0 rather than null.
        /// </summary>
        public int Codidgo_municipio { get; set; }
        public int Codigo_LS { get; set; }
        public string Trib_ISS { get; set; }
        public decimal Deducao { get; set; }
        public decimal Outro { get; set; }
        public decimal DescIncond { get; set; }
        public decimal DescCond { get; set; }
        public decimal ISSRet { get; set; }
        public int indISS { get; set; }
        public string Codigo_Servico { get; set; }
        public int Codigo_pais { get; set; }
        public string Processo { get; set; }
        /// <summary>
        /// A bool, so false and unset cannot be told apart.
        /// </summary>
        public bool Ind_Incentivo { get; set; }
    }

    /// <summary>
    /// Holds a single free-text string for the item.
    /// </summary>
    public class InformacoesAdicionaisProd
    {
        public string Informacoes { get; set; }
    }
}

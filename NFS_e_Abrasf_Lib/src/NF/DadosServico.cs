/*
 * Service data for the invoice. DadosServico carries the service codes, the description, the
 * municipality code and a ValoresServico. ValoresServico extends ValoresNfse with the service
 * amount, deductions, federal withholdings, the ISS retention flag and discounts.
 */
using NFS_e_Abrasf_Lib.ABRASF;

namespace NFS_e_Abrasf_Lib.NF
{
    /// <summary>
    /// Dados da prestação do serviço, escritos por NFSeSerializer.getServico.
    /// </summary>
    public class DadosServico
    {
        /// <summary>
        /// Null until assigned, since no constructor here creates it.
        /// </summary>
        public ValoresServico Valores { get; set; }
        public string ItemListaServico { get; set; }
        public string CodigoCnae { get; set; }
        public string CodigoTributacaoMunicipio { get; set; }
        public string Discriminacao { get; set; }
        public string CodigoMunicipio { get; set; }
    }

    /// <summary>
    /// Valores do serviço (IssRetido: 1 = sim, 2 = não).
    /// </summary>
    public class ValoresServico : ValoresNfse
    {
        public decimal ValorServicos { get; set; }
        public decimal ValorDeducoes { get; set; }
        public decimal ValorPis { get; set; }
        public decimal ValorCofins { get; set; }
        public decimal ValorInss { get; set; }
        public decimal ValorIr { get; set; }
        public decimal ValorCsll { get; set; }
        /// <summary>
        /// As a byte it defaults to 0 when unset, which is neither of the codes 1 or 2, so it needs
        /// to be set explicitly.
        /// </summary>
        public byte IssRetido { get; set; }
        public decimal ValorIssRetido { get; set; }
        public decimal OutrasRetencoes { get; set; }
        public decimal DescontoIncondicionado { get; set; }
        public decimal DescontoCondicionado { get; set; }
    }
}

/*
 * Holds the four NFS-e tax amounts as decimals; ValoresServico inherits them.
 */
namespace NFS_e_Abrasf_Lib.ABRASF
{
    public class ValoresNfse
    {
        public decimal BaseCalculo { get; set; }
        public decimal Aliquota { get; set; }
        public decimal ValorIss { get; set; }
        public decimal ValorLiquidoNfse { get; set; }
    }
}

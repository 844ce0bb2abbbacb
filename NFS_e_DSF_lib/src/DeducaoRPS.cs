/*
 * Holds one RPS deduction: a reference CPF/CNPJ, invoice number and total, plus the percentage and
 * value to deduct.
 */
namespace NFS_e_DSF_lib
{
	public class DeducaoRPS
	{
		public string DeducaoPor { get; set; }
		public string TipoDeducao { get; set; }
		public string CpfCnpjReferencia { get; set; }
		public int NumeroNFReferencia { get; set; }
		public decimal ValorTotalReferencia { get; set; }
		public decimal PercentualDeduzir { get; set; }
		public decimal ValorDeduzir { get; set; }
	}
}

/*
 * Service line of an RPS; its ValorTotal feeds the RPS totals and signature.
 */
namespace NFS_e_DSF_lib
{
	public class ItemRPS
	{
		public string DiscriminacaoServico { get; set; }
		public decimal Quantidade { get; set; }
		public decimal ValorUnitario { get; set; }
		public decimal ValorTotal { get; set; }
	}
}

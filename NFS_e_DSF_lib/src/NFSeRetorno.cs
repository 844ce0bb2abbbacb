using System;

namespace NFS_e_DSF_lib
{
	/// <summary>
	/// Uma NFS-e autorizada, um erro ou um alerta do retorno da prefeitura, com a chave do RPS a que se refere.
	/// </summary>
	public class NFSeRetorno
	{
		public int Codigo { get; set; }
		public string Mensagem { get; set; }
		public int NumeroNFe { get; set; }
		public string CodigoVerificacao { get; set; }
		public int NumeroRps { get; set; }
		public string SerieRps { get; set; }
		public DateTime DataEmissaoRps { get; set; }
	}
}

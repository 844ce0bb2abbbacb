namespace NFS_e_DSF_lib
{
	/// <summary>
	/// Campos opcionais do RPS no layout DSF, lidos do JSON da coluna OutrasInfo da remessa.
	/// Cada um só é gravado no XML quando informado.
	/// </summary>
	public class InfoAdicionais
	{
		public string DocTomadorEstrangeiro { get; set; }
		public string ComplementoEnderecoTomador { get; set; }
		public string CpfCnpjIntermediario { get; set; }
	}
}

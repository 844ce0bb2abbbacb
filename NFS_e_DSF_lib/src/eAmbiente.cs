namespace NFS_e_DSF_lib
{
	/// <summary>
	/// Ambiente de envio da NFS-e (mesma numeração do tpAmb: 1 = produção, 2 = homologação).
	/// </summary>
	public enum eAmbiente
	{
		Producao = 1,
		Homologacao = 2
	}
}

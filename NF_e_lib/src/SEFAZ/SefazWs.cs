namespace NF_e_lib.SEFAZ
{
    /// <summary>
    /// Fábrica do cliente SEFAZ usado por Lote e LoteCartaCorrecao. Na contingência SCAN os endereços
    /// são pedidos com a UF "SCAN".
    /// </summary>
    public static class SefazWs
    {
        public static ISefazWS GetWS(eAmbiente ambiente, string versao, string uf, eFormaEmissao emissao)
        {
            return new IntegracaoSefazWs(ambiente, versao, emissao == eFormaEmissao.ContingenciaSCAN ? "SCAN" : uf);
        }
    }
}

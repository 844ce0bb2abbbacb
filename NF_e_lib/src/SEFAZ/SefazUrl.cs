/*
 * Finds a SEFAZ service address by calling a remote lookup service whose endpoint comes from
 * application settings, passing the environment as an integer.
 */
using NF_e_lib.WSUrlSefaz;

namespace NF_e_lib.SEFAZ
{
    class SefazUrl
    {
        static public string GetSefazUrl(eAmbiente ambiente, string versao, string uf, string funcao)
        {
            GetUrlSefaz getUrl = new GetUrlSefaz();
            getUrl.Url = Properties.Settings.Default.NF_e_lib_WSUrlSefaz_GetUrlSefaz;
            string retorno = getUrl.GetUrl((int)ambiente, versao, uf, funcao);
            return retorno;
        }
    }
}

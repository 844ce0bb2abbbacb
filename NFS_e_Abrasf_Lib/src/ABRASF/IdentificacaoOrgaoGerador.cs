/*
 * Holds CodigoMunicipio and UF as strings, used as InfNfse's OrgaoGerador.
 */
namespace NFS_e_Abrasf_Lib.ABRASF
{
    public class IdentificacaoOrgaoGerador
    {
        public string CodigoMunicipio { get; set; }
        public string UF { get; set; }
    }
}

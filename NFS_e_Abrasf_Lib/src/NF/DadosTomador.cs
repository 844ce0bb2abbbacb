/*
 * Customer data: identification, company name, address and contact, each null until set.
 */
namespace NFS_e_Abrasf_Lib.NF
{
    public class DadosTomador
    {
        public Identificacao IdentificacaoTomador { get; set; }
        public string RazaoSocial { get; set; }
        public Endereco Endereco { get; set; }
        public Contato Contato { get; set; }
    }
}

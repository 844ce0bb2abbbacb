/*
 * Plain property holders for the service provider: names plus an IdentificacaoPrestador, an
 * Endereco and a Contato. Nothing here creates these objects, so each reference stays null until
 * assigned.
 */
namespace NFS_e_Abrasf_Lib.NF
{
    public class DadosPrestador
    {
        public IdentificacaoPrestador IdentificacaoPrestador { get; set; }
        public string RazaoSocial { get; set; }
        public string NomeFantasia { get; set; }
        public Endereco Endereco { get; set; }
        public Contato Contato { get; set; }
    }

    /// <summary>
    /// Written by NFSeSerializer.getIdentificacaoPrestador, Cnpj under the element CpfCnpj.
    /// </summary>
    public class IdentificacaoPrestador
    {
        public string Cnpj { get; set; }
        public string InscricaoMunicipal { get; set; }
    }
}

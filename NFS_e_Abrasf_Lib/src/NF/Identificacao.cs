namespace NFS_e_Abrasf_Lib.NF
{
    /// <summary>
    /// Base of DadosIntermediario, and also the type of DeclaracaoPrestacaoServico.Prestador.
    /// </summary>
    public class Identificacao
    {
        /// <summary>
        /// CPF/CNPJ do tomador ou prestador do serviço
        /// </summary>
        public string CpfCnpj { get; set; }
        
        public string InscricaoMunicipal { get; set; }
    }
}

namespace NFS_e_Abrasf_Lib.NF
{
    /// <summary>
    /// StrEndereco is written under the element Endereco.
    /// </summary>
    public class Endereco
    {
        public string StrEndereco { get; set; }
        public string Numero { get; set; }
        public string Complemento { get; set; }
        public string Bairro { get; set; }
        public string CodigoMunicipio { get; set; }
        public string Uf { get; set; }
        public string Cep { get; set; }
    }
}

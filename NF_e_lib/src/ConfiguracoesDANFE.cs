/*
 * A plain mutable settings holder with three address lines, a logo string and two identifier
 * strings, each exposed as a get/set property over a private field with no checks.
 */
namespace NF_e_lib
{
    public class ConfiguracoesDANFE
    {
        /// <summary>
        /// Each field stays null until its property is assigned, since no constructor or default
        /// values are set.
        /// </summary>
        private string _endereco_linha1;
        private string _endereco_linha2;
        private string _endereco_linha3;
        private string _logo;
        private string _cnpj_emitente;
        private string _cnpjcpf_destinatario;

        public string Endereco_Linha1 { get { return _endereco_linha1; } set { _endereco_linha1 = value; } }
        public string Endereco_Linha2 { get { return _endereco_linha2; } set { _endereco_linha2 = value; } }
        public string Endereco_Linha3 { get { return _endereco_linha3; } set { _endereco_linha3 = value; } }
        public string Logo { get { return _logo; } set { _logo = value; } }
        public string CNPJ_Emitente { get { return _cnpj_emitente; } set { _cnpj_emitente = value; } }
        public string CNPJCPF_Destinatario { get { return _cnpjcpf_destinatario; } set { _cnpjcpf_destinatario = value; } }
    }
}

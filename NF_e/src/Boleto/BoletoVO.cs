namespace NF_e.Boleto
{
    /// <summary>
    /// Um boleto como o serviço de notas 21/22 o devolve em getBoletos: registro separado por "|"
    /// com id, nome do pagador, e-mails, número do documento, vencimento, valor e linha digitável.
    /// </summary>
    public class BoletoVO
    {
        public int BoletoID { get; set; }
        public string Nome { get; set; }
        public string Email { get; set; }
        public string Numero { get; set; }
        public string Vencimento { get; set; }
        public string Valor { get; set; }
        public string LinhaDigitavel { get; set; }

        /// <summary>Lê um registro; campos que faltam ficam vazios, e um id que não é número fica 0.</summary>
        public static BoletoVO Parse(string registro)
        {
            string[] campos = (registro ?? "").Split('|');
            int id;
            int.TryParse(campo(campos, 0), out id);
            return new BoletoVO
            {
                BoletoID = id,
                Nome = campo(campos, 1),
                Email = campo(campos, 2),
                Numero = campo(campos, 3),
                Vencimento = campo(campos, 4),
                Valor = campo(campos, 5),
                LinhaDigitavel = campo(campos, 6)
            };
        }

        private static string campo(string[] campos, int index)
        {
            return index < campos.Length ? campos[index].Trim() : "";
        }
    }
}

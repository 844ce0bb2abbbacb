using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace NF_e.Classes
{
    /// <summary>
    /// Extensões usadas pelas telas: listas de e-mails, valores de células da grade e valores em
    /// moeda.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Separa uma lista de e-mails digitada com vírgulas ou ponto e vírgula ("a@x.com; b@y.com,")
        /// nos endereços, sem espaços e sem entradas vazias.
        /// </summary>
        public static string[] TratarEmails(this string emails)
        {
            return (emails ?? "").Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries)
                                 .Select(e => e.Trim()).Where(e => e != "").ToArray();
        }

        /// <summary>
        /// Parte inteira de um número ou valor em moeda escrito na cultura em uso ("R$ 12,50" dá 12).
        /// Texto que não é número dá zero.
        /// </summary>
        public static int ToInt(this string valor)
        {
            decimal d;
            return decimal.TryParse(valor, NumberStyles.Currency, CultureInfo.CurrentCulture, out d) ? (int)d : 0;
        }

        /// <summary>Texto da célula da coluna indicada ("" quando vazia).</summary>
        public static string GetValor(this DataGridViewCellCollection cells, string coluna)
        {
            object valor = cells[coluna].Value;
            return valor == null ? "" : valor.ToString();
        }
    }
}

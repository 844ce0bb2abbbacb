using System.Globalization;
using System.Windows.Forms;

namespace NF_e
{
    /// <summary>
    /// Apoio às telas de impressão em contingência.
    /// </summary>
    public static class Contingencia
    {
        /// <summary>
        /// Valor digitado numa caixa de quantidade ou valor, no formato da cultura em uso (o mesmo com
        /// que frmContingenciaProduto mostra os valores; em pt-BR, "1.234,56"). Caixa vazia ou texto
        /// que não é número dá zero.
        /// </summary>
        public static decimal getDecimal(TextBox txt)
        {
            decimal valor;
            return decimal.TryParse(txt.Text.Trim(), NumberStyles.Number | NumberStyles.AllowCurrencySymbol, CultureInfo.CurrentCulture, out valor) ? valor : 0;
        }
    }
}

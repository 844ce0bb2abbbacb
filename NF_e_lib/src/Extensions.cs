using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace NF_e_lib
{
    /// <summary>
    /// Formatação dos valores gravados no XML da NF-e (números com ponto, datas ISO) e os códigos
    /// IBGE das UFs.
    /// </summary>
    public static class Extensions
    {
        static readonly string[] _ufs = { "11RO", "12AC", "13AM", "14RR", "15PA", "16AP", "17TO", "21MA", "22PI", "23CE", "24RN", "25PB", "26PE", "27AL", "28SE", "29BA", "31MG", "32ES", "33RJ", "35SP", "41PR", "42SC", "43RS", "50MS", "51MT", "52GO", "53DF", "91AN" };

        /// <summary>Código IBGE da UF; o ambiente nacional (AN, SCAN, SVAN) é 91.</summary>
        public static string uf2codIBGE(this string uf)
        {
            uf = (uf ?? "").Trim().ToUpper();
            if (uf == "SCAN" || uf == "SVAN") uf = "AN";
            foreach (var s in _ufs)
                if (s.Substring(2) == uf) return s.Substring(0, 2);
            return "";
        }

        public static string codIBGE2uf(this int codigo)
        {
            foreach (var s in _ufs)
                if (s.StartsWith(codigo.ToString("00"))) return s.Substring(2);
            return "";
        }

        public static string int2str(this int valor, int tamanho)
        {
            return valor.ToString(CultureInfo.InvariantCulture).PadLeft(tamanho, '0');
        }

        /// <summary>
        /// Valor com ponto decimal e o número de casas pedido. Zero dá "" (campo opcional omitido),
        /// a menos que o campo seja obrigatório.
        /// </summary>
        public static string dec2str(this decimal valor, int casas = 2, bool obrigatorio = false)
        {
            return valor == 0 && !obrigatorio ? "" : valor.ToString("F" + casas, CultureInfo.InvariantCulture);
        }

        public static string date2str(this DateTime data)
        {
            return data.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        public static string limpaNaoNumerico(this string texto)
        {
            return Regex.Replace(texto ?? "", "[^0-9]", "");
        }

        public static int calcDV(this string chave)
        {
            return Utils.calcDV(chave);
        }

        /// <summary>Completa o texto até o tamanho com o caractere, à esquerda ("left") ou à direita.</summary>
        public static string MinLenght(this string texto, int tamanho, char caractere, string lado)
        {
            texto = texto ?? "";
            return lado == "left" ? texto.PadLeft(tamanho, caractere) : texto.PadRight(tamanho, caractere);
        }

        public static string MaxLenght(this string texto, int tamanho)
        {
            return texto != null && texto.Length > tamanho ? texto.Substring(0, tamanho) : texto;
        }

        /// <summary>Troca quebras de linha e tabulações por espaço, junta espaços repetidos e apara.</summary>
        public static string Clear(this string texto)
        {
            return texto == null ? null : Regex.Replace(texto, @"\s+", " ").Trim();
        }

        public static Stream ToStream(this string texto)
        {
            return new MemoryStream(Encoding.UTF8.GetBytes(texto));
        }

        /// <summary>CNPJ como 00.000.000/0000-00 e CPF como 000.000.000-00; outros textos ficam como estão.</summary>
        public static string formataDocumento(this string documento)
        {
            var n = documento.limpaNaoNumerico();
            if (n.Length == 14) return Convert.ToUInt64(n).ToString(@"00\.000\.000\/0000\-00");
            if (n.Length == 11) return Convert.ToUInt64(n).ToString(@"000\.000\.000\-00");
            return documento;
        }

        public static void appendChild(this XmlDocument doc, XmlNode parent, XmlNode child)
        {
            Utils.appendChild(doc, parent, child);
        }
    }
}

/*
 * Plain serializable data holders. A DeclaracaoImportacao carries its own fields plus a list of
 * Adicao entries, each with a number, a sequence, a manufacturer code and a discount value.
 * Nothing links them beyond that list, which the constructor creates empty.
 */
using System;
using System.Collections.Generic;


namespace NF_e_lib
{
    [Serializable]
    public class Adicao
    {
        public string Numero { get; set; }
        public string Sequencia { get; set; }
        public string CodigoFabricante { get; set; }
        public decimal ValorDesconto { get; set; }

        /// <summary>
        /// Chains to the full constructor so a parameterless instance has empty strings and a zero
        /// discount rather than nulls.
        /// </summary>
        public Adicao() : this("", "", "", 0)
        {
        }

        public Adicao(string numero, string sequencia, string codigoFabricante, decimal desconto)
        {
            Numero = numero;
            Sequencia = sequencia;
            CodigoFabricante = codigoFabricante;
            ValorDesconto = desconto;
        }
    }

    [Serializable]
    public class DeclaracaoImportacao
    {
        public List<Adicao> Adicoes { get; set; }

        public string Numero { get; set; }
        public DateTime Data { get; set; }
        public string Local_Desembaraco { get; set; }
        public DateTime Data_Desembaraco { get; set; }
        public string UF_Desembaraco { get; set; }
        public string Codigo_Exportador { get; set; }
        public eViaEransporteInternacional Via_Transporte { get; set; }
        public decimal AFRMM { get; set; }
        
        public eIntermedio TipoIntermedio { get; set; }
        public string CNPJTerceito { get; set; }
        public string UFTerceito { get; set; }

        public DeclaracaoImportacao()
        {
            // Starting with an empty list lets callers add entries straight away, though the
            // public setter can still replace it or set it to null.
            Adicoes = new List<Adicao>();
        }
    }
}

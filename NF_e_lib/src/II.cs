/*
 * Holds four decimal amounts, each a private field behind a plain get/set property with no checks
 * or computation, so all of them start at zero.
 */
using System;

namespace NF_e_lib
{
    [Serializable]
    public class II
    {
        private decimal _bc;
        public decimal Base_Calculo { get { return _bc; } set { _bc = value; } }

        private decimal _despadu;
        public decimal DespAdu { get { return _despadu; } set { _despadu = value; } }

        private decimal _valor;
        public decimal Valor { get { return _valor; } set { _valor = value; } }

        private decimal _iof;
        public decimal IOF { get { return _iof; } set { _iof = value; } }
    }
}

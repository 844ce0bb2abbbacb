/*
 * Serializable installment of a bill: number, due date and amount as plain properties. Cobranca
 * holds a list of these. An unset Vencimento stays DateTime.MinValue.
 */
using System;

namespace NF_e_lib {
    [Serializable]
    public class Duplicata {
        string _numero;
        DateTime _vencimento;
        decimal _valor;

        #region Properties
        public string Numero {
            get { return _numero; }
            set { _numero = value; }
        }

        public DateTime Vencimento {
            get { return _vencimento; }
            set { _vencimento = value; }
        }

        public decimal Valor { 
            get {return _valor;}
            set { _valor = value; }
        }
        #endregion
    }
}

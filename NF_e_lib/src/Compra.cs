/*
 * Holds three optional purchase references (commitment, order and contract) as plain string
 * properties. They have no checks, and unset values stay null.
 */
namespace NF_e_lib {
    public class Compra {
        string _info_empenho;
        string _info_pedido;
        string _info_contrato;

        public string Info_Empenho {
            get { return _info_empenho;  }
            set { _info_empenho = value; }
        }
        public string Info_Pedido {
            get { return _info_pedido;  }
            set { _info_pedido = value; }
        }
        public string Info_Contrato {
            get { return _info_contrato;  }
            set { _info_contrato = value; }
        }

    }
}

/*
 * Computes IPI for one item. Calc picks a formula by Tipo_ipi. SAIDA_TRIB and OUTRAS_SAIDAS apply
 * Aliq_ipi, a percent, to the unit value, store the per-unit tax in Valor_ipi and store the line
 * total in Total_ipi. SAIDA_ISENTA zeroes the rate, and the other listed types change nothing.
 * CalculaImpostos passes Valor_ipi, the per-unit amount, on to Icms.
 */
namespace NF_e_lib {   
    public class Ipi {
	decimal _base_ipi;	
        decimal _quantidade;
        decimal _valor_unitario;
        decimal _aliq_ipi;
        decimal _valor_ipi;
        decimal _total_ipi;
        eTipoIpi _tipo_ipi;        
        
        public decimal Base_ipi {
            get { return _base_ipi;  }
            set { _base_ipi = value; }
        }
        public decimal Quantidade {
            get { return _quantidade;  }
            set { _quantidade = value; }
        }
        public decimal Valor_unitario {
            get { return _valor_unitario;  }
            set { _valor_unitario = value; }
        }
        public decimal Aliq_ipi {
            get { return _aliq_ipi;  }
            set { _aliq_ipi = value; }
        }
        public decimal Valor_ipi {
            get { return _valor_ipi;  }
            set { _valor_ipi = value; }
        }
        public decimal Total_ipi {
            get { return _total_ipi;  }
            set { _total_ipi = value; }
        }        
        public eTipoIpi Tipo_ipi {
            get { return _tipo_ipi;  }
            set { _tipo_ipi = value; }
        }        

        public Ipi (decimal quantidade, decimal valor_unitario ) {
            _quantidade    = quantidade;
            _valor_unitario= valor_unitario;
        }
        
        public void Calc() {
            switch( this._tipo_ipi ) { 
                case(eTipoIpi.SAIDA_TRIB):{ 
                    this._base_ipi    = this._valor_unitario;
                    // Example with unit value 50, rate 10 and quantity 4: Valor_ipi 5 and
                    // Total_ipi 20.
                    this._valor_ipi   = this._base_ipi * this._aliq_ipi / 100;
                    this._total_ipi   = this._valor_ipi * this._quantidade;
                } break;
                case(eTipoIpi.SAIDA_ISENTA):{ 
                    // Only the rate is cleared; Valor_ipi and Total_ipi keep their earlier values,
                    // 0 on a fresh object.
                    this._aliq_ipi = 0;
                } break;
                case(eTipoIpi.OUTRAS_SAIDAS):{ 
                    this._base_ipi    = this._valor_unitario;
                    this._valor_ipi   = this._base_ipi * this._aliq_ipi / 100;
                    this._total_ipi   = this._valor_ipi * this._quantidade;
                } break;
                case(eTipoIpi.ENTRADA_REC_CRED):{} break;
                case(eTipoIpi.OUTRAS_ENT):{} break;
                case(eTipoIpi.SAIDA_ALIQ_ZERO):{} break;
            }
            // A taxed exit with a zero rate is reclassified as SAIDA_ALIQ_ZERO, so Calc can change
            // Tipo_ipi. A second Calc then takes that branch, which does nothing.
            if( this._tipo_ipi == eTipoIpi.SAIDA_TRIB && this._aliq_ipi == 0 ) {
                this._tipo_ipi = eTipoIpi.SAIDA_ALIQ_ZERO;
            }
        }
    }
}

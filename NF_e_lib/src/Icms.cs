/*
 * Computes ICMS, and ICMS-ST where the type calls for it, for one item from its unit value and
 * quantity. Rates, the IVA margin and reductions are percentages the caller sets before Calc. Calc
 * takes the per-unit IPI value and picks formulas by Tipo_icms. It works per unit and multiplies
 * bases and values by quantity at the end. Results stay in the base and value fields, and any
 * output a branch does not touch keeps its earlier value.
 */
namespace NF_e_lib {
    public class Icms {     
	decimal _base_icms;
        decimal _valor_icms;
        decimal _aliq_icms;
        decimal _base_icms_st;
        decimal _valor_icms_st;
        decimal _aliq_icms_st;
        decimal _iva;
        decimal _reducao_icms;
        decimal _reducao_icms_st;
        decimal _reducao_base;
        decimal _reducao_base_st;
        decimal _quantidade;
        decimal _valor_produto;

        public decimal Base_icms {
            get { return _base_icms;  }
            set { _base_icms = value; }
        }
        public decimal Valor_icms {
            get { return _valor_icms;  }
            set { _valor_icms = value; }
        }
        public decimal Aliq_icms {
            get { return _aliq_icms;  }
            set { _aliq_icms = value; }
        }
        public decimal Base_icms_st {
            get { return _base_icms_st;  }
            set { _base_icms_st = value; }
        }
        public decimal Valor_icms_st {
            get { return _valor_icms_st;  }
            set { _valor_icms_st = value; }
        }
        public decimal Aliq_icms_st {
            get { return _aliq_icms_st;  }
            set { _aliq_icms_st = value; }
        }
        public decimal Iva {
            get { return _iva;  }
            set { _iva = value; }
        }
        public decimal Reducao_icms {
            get { return _reducao_icms;  }
            set { _reducao_icms = value; }
        }
        public decimal Reducao_icms_st {
            get { return _reducao_icms_st;  }
            set { _reducao_icms_st = value; }
        }
        public decimal Reducao_base {
            get { return _reducao_base;  }
            set { _reducao_base = value; }
        }
        public decimal Reducao_base_st {
            get { return _reducao_base_st;  }
            set { _reducao_base_st = value; }
        }

        public eTipoIcms Tipo_icms {       	    
      	    get { return _tipo_icms;  }
      	    set { _tipo_icms = value; }                                
        }             

        /// <summary>
        /// Defaults to ISENTA, so an Icms whose type is never set computes no tax.
        /// </summary>
        private eTipoIcms _tipo_icms  = eTipoIcms.ISENTA; 

        public Icms(decimal quantidade,decimal valor_produto) {            
            _quantidade    = quantidade;
            _valor_produto = valor_produto;
        }
        
        /// <summary>
        /// valor_ipi is the per-unit IPI, as Ipi.Valor_ipi holds it. ipi_incide_valor_final is read
        /// only in the INTEGRAL branch.
        /// </summary>
        public void Calc(decimal valor_ipi , bool ipi_incide_valor_final){
            switch( _tipo_icms ) {
                case(eTipoIcms.INTEGRAL):{
                    // Example with price 100, IPI 10, rate 18, quantity 2 and the flag true: unit
                    // base 110, unit ICMS 19.80, stored base 220 and value 39.60.
                    _base_icms = ipi_incide_valor_final ? (_valor_produto + valor_ipi) : _valor_produto;
                    decimal valor_icms = _base_icms * _aliq_icms / 100;                    
                    _base_icms = _base_icms * _quantidade;
                    _valor_icms = valor_icms * _quantidade;                    
                } break;
                case(eTipoIcms.REDUCAOBC):{
                    // The reduction is a percent taken off the price, and IPI stays out of this
                    // base. Price 100, reduction 20, rate 18, quantity 2 gives unit base 80 and
                    // unit ICMS 14.40. It stores base 160, value 28.80 and Reducao_base 200, the
                    // unreduced total.
                    _base_icms  = _valor_produto - ( _valor_produto * _reducao_icms / 100);
                    decimal valor_icms = _base_icms * _aliq_icms / 100;
                    _base_icms  = _base_icms * _quantidade;
                    _valor_icms = valor_icms * _quantidade;
                    _reducao_base = _valor_produto * _quantidade;                    
                } break;
                case(eTipoIcms.ST):{
                    // Own ICMS uses the bare price, while the ST base adds the IVA margin to price
                    // plus IPI. Price 100, IPI 10, IVA 40, rate 18, quantity 1 gives own ICMS 18
                    // and ST base 154. The ST value is 27.72 minus 18, which is 9.72. Both values
                    // use Aliq_icms.
                    _base_icms  = _valor_produto;
                    decimal icms_sem_st = _base_icms * _aliq_icms / 100;
                    _base_icms_st = ( ((_valor_produto + valor_ipi) * _iva / 100) + (_valor_produto + valor_ipi) );
                    decimal icms_st = ( _base_icms_st * _aliq_icms / 100 ) - icms_sem_st;
                    _base_icms      = _base_icms * _quantidade;
                    _base_icms_st   = _base_icms_st * _quantidade;                    
                    _valor_icms     = icms_sem_st * _quantidade;
                    _valor_icms_st  = icms_st * _quantidade;
                } break;
                case(eTipoIcms.ISENTA):{
                    // Only the rate is zeroed; the base and value fields keep any earlier results.
                    this._aliq_icms = 0;
                } break;
                case(eTipoIcms.REDUCAOBC_ST):{
                    // Own ICMS comes from the reduced base as in REDUCAOBC. The ST base is built
                    // as in ST, from the unreduced price plus IPI.
                    _base_icms  = _valor_produto - ( _valor_produto * _reducao_icms / 100);
                    decimal icms_sem_st = _base_icms * _aliq_icms / 100;
                    _base_icms_st = ( ((_valor_produto + valor_ipi) * _iva / 100) + (_valor_produto + valor_ipi) );
                    decimal icms_st = ( _base_icms_st * _aliq_icms / 100 ) - icms_sem_st;
                    _base_icms      = _base_icms * _quantidade;
                    _base_icms_st   = _base_icms_st * _quantidade;                    
                    _valor_icms     = icms_sem_st * _quantidade;
                    _valor_icms_st  = icms_st * _quantidade;
                    _reducao_base   = _valor_produto * _quantidade;        
                    // Copied after scaling, so Reducao_base_st holds the ST base already
                    // multiplied by quantity.
                    _reducao_base_st= _base_icms_st;
                } break;
            }            
        }
    }
}

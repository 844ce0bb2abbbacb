/*
 * Computes IPI and ICMS for one product line. The constructor builds an Ipi and an Icms from
 * quantity and unit price. It fills their rates from the row returned for the product id and their
 * tax types from the row returned for the CFOP id, in each case only when exactly one row comes
 * back. Calc must be called afterwards. It runs Ipi first because Icms needs the per-unit IPI
 * value, then sets Valor_final.
 */
using System;

namespace NF_e_lib {
    public class CalculaImpostos {
        private Icms   _icms;
        private Ipi    _ipi;
        private bool   _ipi_incide_valor_final;                
        private decimal _valor_final;
        private decimal _quantidade;
        private decimal _valor_unitario;

        public Icms Icms {
            get { return _icms;  }
            set { _icms = value; }
        }

        public Ipi Ipi {
            get { return _ipi; }
            set { _ipi = value; }
        }

        public bool Ipi_incide_valor_final {
            get { return _ipi_incide_valor_final; }
            set { _ipi_incide_valor_final = value; }
        }                       

        public decimal Valor_final {
            get { return _valor_final; }
            set { _valor_final = value; }
        }

        public CalculaImpostos(int    id_produto,
                               decimal quantidade,
                               decimal valor_unitario,
                               int    id_cfop,
                               string uf_destinatario,
                               string uf_emitente ) {
            this._quantidade = quantidade;
            this._valor_unitario = valor_unitario;
            this._icms = new Icms( quantidade , valor_unitario);
            this._ipi  = new Ipi ( quantidade , valor_unitario);
            // Defaults to true, so the INTEGRAL ICMS base includes IPI unless a caller clears this
            // before Calc.
            this._ipi_incide_valor_final = true;
            Impostos.NcmDataTable ncmdt = new NF_e_lib.ImpostosTableAdapters.taNcm().GetData(id_produto);
            // With zero or several rows no rate is copied, and every rate stays at the decimal
            // default 0.
            if( ncmdt.Rows.Count == 1 ){
                Impostos.NcmRow ncm = ( ncmdt.Rows[0] as Impostos.NcmRow );
                this._icms.Aliq_icms       = ncm.ICMS;
                this._icms.Iva             = ncm.IVA;
                this._icms.Reducao_icms    = ncm.ReduICMS;
                this._icms.Reducao_icms_st = ncm.ReduST;             
                this._ipi.Aliq_ipi         = ncm.Ipi;
            }

            Impostos.ImpostosRegimeDataTable impdt = new NF_e_lib.ImpostosTableAdapters.taImpostosRegime().GetData(id_cfop);
            // With zero or several rows, Tipo_icms stays ISENTA and Tipo_ipi keeps the default
            // value of eTipoIpi.
            if( impdt.Rows.Count == 1 ) {
                Impostos.ImpostosRegimeRow imp = ( impdt.Rows[0] as Impostos.ImpostosRegimeRow );                 
                // The columns hold the enum's numeric value as text. Int32.Parse throws
                // FormatException if the text is not a number.
                this._icms.Tipo_icms = ( eTipoIcms ) Int32.Parse( imp.icms );
                this._ipi.Tipo_ipi   = ( eTipoIpi  ) Int32.Parse( imp.ipi );
            }
        }

        public void Calc() {
            this._ipi.Calc();
            this._icms.Calc(this._ipi.Valor_ipi, this._ipi_incide_valor_final);
            // Valor_final is taxes-free: quantity 3 at unit price 10.00 gives 30.00, whatever IPI
            // or ICMS came to.
            this._valor_final = this._quantidade * this._valor_unitario;
        }
    }
}

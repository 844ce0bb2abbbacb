namespace NF_e_lib.NFEnvioTableAdapters {
    public partial class taNotaFiscal : global::System.ComponentModel.Component {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(
                    global::System.Nullable<int> id_tes, 
                    global::System.Nullable<int> id_empresa, 
                    global::System.Nullable<int> id_pessoa, 
                    global::System.Nullable<byte> tipo, 
                    string natureza_operacao, 
                    global::System.Nullable<byte> forma_pagamento, 
                    global::System.Nullable<int> serie, 
                    global::System.Nullable<int> numero, 
                    global::System.Nullable<global::System.DateTime> data_emissao, 
                    global::System.Nullable<global::System.DateTime> data_saida_entrada, 
                    global::System.Nullable<int> codigo_municipio, 
                    global::System.Nullable<byte> finalidade, 
                    string info_fisco, 
                    string info_contribuinte, 
                    string compra_empenho, 
                    string compra_pedido, 
                    string compra_contrato, 
                    string cobranca_numero, 
                    global::System.Nullable<decimal> cobranca_valor_bruto, 
                    global::System.Nullable<decimal> cobranca_desconto, 
                    global::System.Nullable<decimal> cobranca_valor_liquido, 
                    global::System.Nullable<decimal> icms_base_calculo, 
                    global::System.Nullable<decimal> icms_valor, 
                    global::System.Nullable<decimal> icms_base_calculo_st, 
                    global::System.Nullable<decimal> icms_valor_st, 
                    global::System.Nullable<decimal> imposto_importacao, 
                    global::System.Nullable<decimal> ipi, 
                    global::System.Nullable<decimal> pis, 
                    global::System.Nullable<decimal> cofins, 
                    global::System.Nullable<decimal> outro, 
                    global::System.Nullable<decimal> total_prod_serv, 
                    global::System.Nullable<decimal> frete, 
                    global::System.Nullable<decimal> seguro, 
                    global::System.Nullable<decimal> desconto, 
                    global::System.Nullable<decimal> total_nf, 
                    global::System.Nullable<decimal> total_servico, 
                    global::System.Nullable<decimal> base_calculo_iss, 
                    global::System.Nullable<decimal> valor_iss, 
                    global::System.Nullable<decimal> retencao_pis, 
                    global::System.Nullable<decimal> retencao_cofins, 
                    global::System.Nullable<decimal> retencao_csll, 
                    global::System.Nullable<decimal> retencao_base_irrf, 
                    global::System.Nullable<decimal> retencao_irrf, 
                    global::System.Nullable<decimal> retencao_base_inss, 
                    global::System.Nullable<decimal> retencao_inss, 
                    global::System.Nullable<byte> enviada_nfe, 
                    global::System.Nullable<int> id_origem, 
                    string tab_origem) {
            if ((id_tes.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[0].Value = ((int)(id_tes.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[0].Value = global::System.DBNull.Value;
            }
            if ((id_empresa.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[1].Value = ((int)(id_empresa.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((id_pessoa.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[2].Value = ((int)(id_pessoa.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            if ((tipo.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[3].Value = ((byte)(tipo.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            if ((natureza_operacao == null)) {
                this.Adapter.InsertCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[4].Value = ((string)(natureza_operacao));
            }
            if ((forma_pagamento.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[5].Value = ((byte)(forma_pagamento.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[5].Value = global::System.DBNull.Value;
            }
            if ((serie.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[6].Value = ((int)(serie.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[6].Value = global::System.DBNull.Value;
            }
            if ((numero.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[7].Value = ((int)(numero.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[7].Value = global::System.DBNull.Value;
            }
            if ((data_emissao.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[8].Value = ((System.DateTime)(data_emissao.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((data_saida_entrada.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[9].Value = ((System.DateTime)(data_saida_entrada.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[9].Value = global::System.DBNull.Value;
            }
            if ((codigo_municipio.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[10].Value = ((int)(codigo_municipio.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[10].Value = global::System.DBNull.Value;
            }
            if ((finalidade.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[11].Value = ((byte)(finalidade.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[11].Value = global::System.DBNull.Value;
            }
            if ((info_fisco == null)) {
                this.Adapter.InsertCommand.Parameters[12].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[12].Value = ((string)(info_fisco));
            }
            if ((info_contribuinte == null)) {
                this.Adapter.InsertCommand.Parameters[13].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[13].Value = ((string)(info_contribuinte));
            }
            if ((compra_empenho == null)) {
                this.Adapter.InsertCommand.Parameters[14].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[14].Value = ((string)(compra_empenho));
            }
            if ((compra_pedido == null)) {
                this.Adapter.InsertCommand.Parameters[15].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[15].Value = ((string)(compra_pedido));
            }
            if ((compra_contrato == null)) {
                this.Adapter.InsertCommand.Parameters[16].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[16].Value = ((string)(compra_contrato));
            }
            if ((cobranca_numero == null)) {
                this.Adapter.InsertCommand.Parameters[17].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[17].Value = ((string)(cobranca_numero));
            }
            if ((cobranca_valor_bruto.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[18].Value = ((decimal)(cobranca_valor_bruto.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[18].Value = global::System.DBNull.Value;
            }
            if ((cobranca_desconto.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[19].Value = ((decimal)(cobranca_desconto.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[19].Value = global::System.DBNull.Value;
            }
            if ((cobranca_valor_liquido.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[20].Value = ((decimal)(cobranca_valor_liquido.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[20].Value = global::System.DBNull.Value;
            }
            if ((icms_base_calculo.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[21].Value = ((decimal)(icms_base_calculo.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[21].Value = global::System.DBNull.Value;
            }
            if ((icms_valor.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[22].Value = ((decimal)(icms_valor.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[22].Value = global::System.DBNull.Value;
            }
            if ((icms_base_calculo_st.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[23].Value = ((decimal)(icms_base_calculo_st.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[23].Value = global::System.DBNull.Value;
            }
            if ((icms_valor_st.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[24].Value = ((decimal)(icms_valor_st.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[24].Value = global::System.DBNull.Value;
            }
            if ((imposto_importacao.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[25].Value = ((decimal)(imposto_importacao.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            if ((ipi.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[26].Value = ((decimal)(ipi.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            if ((pis.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[27].Value = ((decimal)(pis.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[27].Value = global::System.DBNull.Value;
            }
            if ((cofins.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[28].Value = ((decimal)(cofins.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[28].Value = global::System.DBNull.Value;
            }
            if ((outro.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[29].Value = ((decimal)(outro.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[29].Value = global::System.DBNull.Value;
            }
            if ((total_prod_serv.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[30].Value = ((decimal)(total_prod_serv.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[30].Value = global::System.DBNull.Value;
            }
            if ((frete.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[31].Value = ((decimal)(frete.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[31].Value = global::System.DBNull.Value;
            }
            if ((seguro.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[32].Value = ((decimal)(seguro.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[32].Value = global::System.DBNull.Value;
            }
            if ((desconto.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[33].Value = ((decimal)(desconto.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[33].Value = global::System.DBNull.Value;
            }
            if ((total_nf.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[34].Value = ((decimal)(total_nf.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[34].Value = global::System.DBNull.Value;
            }
            if ((total_servico.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[35].Value = ((decimal)(total_servico.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[35].Value = global::System.DBNull.Value;
            }
            if ((base_calculo_iss.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[36].Value = ((decimal)(base_calculo_iss.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[36].Value = global::System.DBNull.Value;
            }
            if ((valor_iss.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[37].Value = ((decimal)(valor_iss.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[37].Value = global::System.DBNull.Value;
            }
            if ((retencao_pis.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[38].Value = ((decimal)(retencao_pis.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[38].Value = global::System.DBNull.Value;
            }
            if ((retencao_cofins.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[39].Value = ((decimal)(retencao_cofins.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[39].Value = global::System.DBNull.Value;
            }
            if ((retencao_csll.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[40].Value = ((decimal)(retencao_csll.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[40].Value = global::System.DBNull.Value;
            }
            if ((retencao_base_irrf.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[41].Value = ((decimal)(retencao_base_irrf.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[41].Value = global::System.DBNull.Value;
            }
            if ((retencao_irrf.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[42].Value = ((decimal)(retencao_irrf.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[42].Value = global::System.DBNull.Value;
            }
            if ((retencao_base_inss.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[43].Value = ((decimal)(retencao_base_inss.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[43].Value = global::System.DBNull.Value;
            }
            if ((retencao_inss.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[44].Value = ((decimal)(retencao_inss.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[44].Value = global::System.DBNull.Value;
            }
            if ((enviada_nfe.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[45].Value = ((byte)(enviada_nfe.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[45].Value = global::System.DBNull.Value;
            }
            if ((id_origem.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[46].Value = ((int)(id_origem.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[46].Value = global::System.DBNull.Value;
            }
            if ((tab_origem == null)) {
                this.Adapter.InsertCommand.Parameters[47].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[47].Value = ((string)(tab_origem));
            }
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
            return returnValue;
        }
    }
}

#pragma warning restore 1591

/*
 * Sends one record of identifiers, dates, text fields and tax and total amounts to SQL Server
 * through ADO.NET commands held by the taNotaFiscal component. The Update overload here passes
 * every new value and every Original_ value on to another Update overload of the same class.
 * InsertQuery binds its 48 arguments by position to the third command in CommandCollection and
 * runs it itself. In InsertQuery, each missing nullable value or null string becomes DBNull.Value,
 * so the database receives SQL NULL. InsertQuery also opens the command's connection only when it
 * is not open, and closes it afterwards only if it was closed before the call.
 */
namespace NF_e_lib.NFEnvioTableAdapters {
    using System.Data.SqlClient;
    using DataTable = System.Data.DataTable;
    using DataRow = System.Data.DataRow;
    using DataColumn = System.Data.DataColumn;
    using System;

    public partial class taNotaFiscal : global::System.ComponentModel.Component {
        /// <summary>
        /// Takes every column value and every Original_ value as separate arguments and hands them
        /// to the Update overload that takes one more trailing argument. DataObjectMethodAttribute
        /// with true marks this as the default Update method for data-source designers such as
        /// ObjectDataSource. DebuggerNonUserCode makes the debugger step over it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(System.Nullable<int> id_tes, System.Nullable<int> id_empresa, System.Nullable<int> id_pessoa, System.Nullable<byte> tipo, string natureza_operacao, System.Nullable<byte> forma_pagamento, System.Nullable<int> serie, System.Nullable<int> numero, System.Nullable<System.DateTime> data_emissao, System.Nullable<System.DateTime> data_saida_entrada, System.Nullable<int> codigo_municipio, System.Nullable<byte> finalidade, string info_fisco, string info_contribuinte, string compra_empenho, string compra_pedido, string compra_contrato, string cobranca_numero, System.Nullable<decimal> cobranca_valor_bruto, System.Nullable<decimal> cobranca_desconto, System.Nullable<decimal> cobranca_valor_liquido, System.Nullable<decimal> icms_base_calculo, System.Nullable<decimal> icms_valor, System.Nullable<decimal> icms_base_calculo_st, System.Nullable<decimal> icms_valor_st, System.Nullable<decimal> imposto_importacao, System.Nullable<decimal> ipi, System.Nullable<decimal> pis, System.Nullable<decimal> cofins, System.Nullable<decimal> outro, System.Nullable<decimal> total_prod_serv, System.Nullable<decimal> frete, System.Nullable<decimal> seguro, System.Nullable<decimal> desconto, System.Nullable<decimal> total_nf, System.Nullable<decimal> total_servico, System.Nullable<decimal> base_calculo_iss, System.Nullable<decimal> valor_iss, System.Nullable<decimal> retencao_pis, System.Nullable<decimal> retencao_cofins, System.Nullable<decimal> retencao_csll, System.Nullable<decimal> retencao_base_irrf, System.Nullable<decimal> retencao_irrf, System.Nullable<decimal> retencao_base_inss, System.Nullable<decimal> retencao_inss, System.Nullable<byte> enviada_nfe, System.Nullable<int> id_origem, string tab_origem, int Original_id, System.Nullable<int> Original_id_tes, System.Nullable<int> Original_id_empresa, System.Nullable<int> Original_id_pessoa, System.Nullable<byte> Original_tipo, string Original_natureza_operacao, System.Nullable<byte> Original_forma_pagamento, System.Nullable<int> Original_serie, System.Nullable<int> Original_numero, System.Nullable<System.DateTime> Original_data_emissao, System.Nullable<System.DateTime> Original_data_saida_entrada, System.Nullable<int> Original_codigo_municipio, System.Nullable<byte> Original_finalidade, string Original_compra_empenho, string Original_compra_pedido, string Original_compra_contrato, string Original_cobranca_numero, System.Nullable<decimal> Original_cobranca_valor_bruto, System.Nullable<decimal> Original_cobranca_desconto, System.Nullable<decimal> Original_cobranca_valor_liquido, System.Nullable<decimal> Original_icms_base_calculo, System.Nullable<decimal> Original_icms_valor, System.Nullable<decimal> Original_icms_base_calculo_st, System.Nullable<decimal> Original_icms_valor_st, System.Nullable<decimal> Original_imposto_importacao, System.Nullable<decimal> Original_ipi, System.Nullable<decimal> Original_pis, System.Nullable<decimal> Original_cofins, System.Nullable<decimal> Original_outro, System.Nullable<decimal> Original_total_prod_serv, System.Nullable<decimal> Original_frete, System.Nullable<decimal> Original_seguro, System.Nullable<decimal> Original_desconto, System.Nullable<decimal> Original_total_nf, System.Nullable<decimal> Original_total_servico, System.Nullable<decimal> Original_base_calculo_iss, System.Nullable<decimal> Original_valor_iss, System.Nullable<decimal> Original_retencao_pis, System.Nullable<decimal> Original_retencao_cofins, System.Nullable<decimal> Original_retencao_csll, System.Nullable<decimal> Original_retencao_base_irrf, System.Nullable<decimal> Original_retencao_irrf, System.Nullable<decimal> Original_retencao_base_inss, System.Nullable<decimal> Original_retencao_inss, System.Nullable<byte> Original_enviada_nfe, System.Nullable<int> Original_id_origem, string Original_tab_origem) {
            // Arguments keep the order of this method's own parameters, so nothing is renamed or
            // reordered on the way. The only addition is Original_id, passed a second time as the
            // last argument, so this overload always fills that trailing slot with the original
            // id. info_fisco and info_contribuinte have no Original_ counterparts, so they appear
            // only among the new values.
            return this.Update(id_tes, id_empresa, id_pessoa, tipo, natureza_operacao, forma_pagamento, serie, numero, data_emissao, data_saida_entrada, codigo_municipio, finalidade, info_fisco, info_contribuinte, compra_empenho, compra_pedido, compra_contrato, cobranca_numero, cobranca_valor_bruto, cobranca_desconto, cobranca_valor_liquido, icms_base_calculo, icms_valor, icms_base_calculo_st, icms_valor_st, imposto_importacao, ipi, pis, cofins, outro, total_prod_serv, frete, seguro, desconto, total_nf, total_servico, base_calculo_iss, valor_iss, retencao_pis, retencao_cofins, retencao_csll, retencao_base_irrf, retencao_irrf, retencao_base_inss, retencao_inss, enviada_nfe, id_origem, tab_origem, Original_id, Original_id_tes, Original_id_empresa, Original_id_pessoa, Original_tipo, Original_natureza_operacao, Original_forma_pagamento, Original_serie, Original_numero, Original_data_emissao, Original_data_saida_entrada, Original_codigo_municipio, Original_finalidade, Original_compra_empenho, Original_compra_pedido, Original_compra_contrato, Original_cobranca_numero, Original_cobranca_valor_bruto, Original_cobranca_desconto, Original_cobranca_valor_liquido, Original_icms_base_calculo, Original_icms_valor, Original_icms_base_calculo_st, Original_icms_valor_st, Original_imposto_importacao, Original_ipi, Original_pis, Original_cofins, Original_outro, Original_total_prod_serv, Original_frete, Original_seguro, Original_desconto, Original_total_nf, Original_total_servico, Original_base_calculo_iss, Original_valor_iss, Original_retencao_pis, Original_retencao_cofins, Original_retencao_csll, Original_retencao_base_irrf, Original_retencao_irrf, Original_retencao_base_inss, Original_retencao_inss, Original_enviada_nfe, Original_id_origem, Original_tab_origem, Original_id);
        }
        /// <summary>
        /// Inserts one row by running the command at index 2 of CommandCollection, with the 48
        /// arguments bound in declaration order to parameters 0 through 47.
        /// DataObjectMethodAttribute lists it as an Insert method for designers, but with false it
        /// is not the default one.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, false)]
        public virtual int InsertQuery(System.Nullable<int> id_tes, System.Nullable<int> id_empresa, System.Nullable<int> id_pessoa, System.Nullable<byte> tipo, string natureza_operacao, System.Nullable<byte> forma_pagamento, System.Nullable<int> serie, System.Nullable<int> numero, System.Nullable<System.DateTime> data_emissao, System.Nullable<System.DateTime> data_saida_entrada, System.Nullable<int> codigo_municipio, System.Nullable<byte> finalidade, string info_fisco, string info_contribuinte, string compra_empenho, string compra_pedido, string compra_contrato, string cobranca_numero, System.Nullable<decimal> cobranca_valor_bruto, System.Nullable<decimal> cobranca_desconto, System.Nullable<decimal> cobranca_valor_liquido, System.Nullable<decimal> icms_base_calculo, System.Nullable<decimal> icms_valor, System.Nullable<decimal> icms_base_calculo_st, System.Nullable<decimal> icms_valor_st, System.Nullable<decimal> imposto_importacao, System.Nullable<decimal> ipi, System.Nullable<decimal> pis, System.Nullable<decimal> cofins, System.Nullable<decimal> outro, System.Nullable<decimal> total_prod_serv, System.Nullable<decimal> frete, System.Nullable<decimal> seguro, System.Nullable<decimal> desconto, System.Nullable<decimal> total_nf, System.Nullable<decimal> total_servico, System.Nullable<decimal> base_calculo_iss, System.Nullable<decimal> valor_iss, System.Nullable<decimal> retencao_pis, System.Nullable<decimal> retencao_cofins, System.Nullable<decimal> retencao_csll, System.Nullable<decimal> retencao_base_irrf, System.Nullable<decimal> retencao_irrf, System.Nullable<decimal> retencao_base_inss, System.Nullable<decimal> retencao_inss, System.Nullable<byte> enviada_nfe, System.Nullable<int> id_origem, string tab_origem) {
            // CommandCollection and Parameters are both read by position. This relies on command 2
            // having at least 48 parameters in exactly the order bound below. Reordering the
            // collection or its parameter list would put values into the wrong placeholders, and a
            // missing index throws.
            global::System.Data.SqlClient.SqlCommand command = this.CommandCollection[2];
            // Example: id_tes = 5 stores the int 5 in parameter 0, while id_tes = null stores
            // DBNull.Value. The explicit DBNull is needed because a parameter whose Value is null
            // is treated by ADO.NET as not supplied, not as SQL NULL.
            if ((id_tes.HasValue == true)) {
                command.Parameters[0].Value = ((int)(id_tes.Value));
            }
            else {
                command.Parameters[0].Value = global::System.DBNull.Value;
            }
            if ((id_empresa.HasValue == true)) {
                command.Parameters[1].Value = ((int)(id_empresa.Value));
            }
            else {
                command.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((id_pessoa.HasValue == true)) {
                command.Parameters[2].Value = ((int)(id_pessoa.Value));
            }
            else {
                command.Parameters[2].Value = global::System.DBNull.Value;
            }
            // Byte arguments are boxed as byte, here and for forma_pagamento, finalidade and
            // enviada_nfe below. Values outside 0 to 255 therefore cannot reach this method.
            if ((tipo.HasValue == true)) {
                command.Parameters[3].Value = ((byte)(tipo.Value));
            }
            else {
                command.Parameters[3].Value = global::System.DBNull.Value;
            }
            // Strings are tested against null instead of HasValue. An empty string is not null and
            // is bound as-is, so only a null reference produces SQL NULL.
            if ((natureza_operacao == null)) {
                command.Parameters[4].Value = global::System.DBNull.Value;
            }
            else {
                command.Parameters[4].Value = ((string)(natureza_operacao));
            }
            if ((forma_pagamento.HasValue == true)) {
                command.Parameters[5].Value = ((byte)(forma_pagamento.Value));
            }
            else {
                command.Parameters[5].Value = global::System.DBNull.Value;
            }
            if ((serie.HasValue == true)) {
                command.Parameters[6].Value = ((int)(serie.Value));
            }
            else {
                command.Parameters[6].Value = global::System.DBNull.Value;
            }
            if ((numero.HasValue == true)) {
                command.Parameters[7].Value = ((int)(numero.Value));
            }
            else {
                command.Parameters[7].Value = global::System.DBNull.Value;
            }
            // The DateTime is bound unchanged; this method does no conversion of its Kind or time
            // zone.
            if ((data_emissao.HasValue == true)) {
                command.Parameters[8].Value = ((System.DateTime)(data_emissao.Value));
            }
            else {
                command.Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((data_saida_entrada.HasValue == true)) {
                command.Parameters[9].Value = ((System.DateTime)(data_saida_entrada.Value));
            }
            else {
                command.Parameters[9].Value = global::System.DBNull.Value;
            }
            if ((codigo_municipio.HasValue == true)) {
                command.Parameters[10].Value = ((int)(codigo_municipio.Value));
            }
            else {
                command.Parameters[10].Value = global::System.DBNull.Value;
            }
            if ((finalidade.HasValue == true)) {
                command.Parameters[11].Value = ((byte)(finalidade.Value));
            }
            else {
                command.Parameters[11].Value = global::System.DBNull.Value;
            }
            // info_fisco and info_contribuinte are bound on insert, even though the Update
            // overload above carries no Original_ values for them.
            if ((info_fisco == null)) {
                command.Parameters[12].Value = global::System.DBNull.Value;
            }
            else {
                command.Parameters[12].Value = ((string)(info_fisco));
            }
            if ((info_contribuinte == null)) {
                command.Parameters[13].Value = global::System.DBNull.Value;
            }
            else {
                command.Parameters[13].Value = ((string)(info_contribuinte));
            }
            if ((compra_empenho == null)) {
                command.Parameters[14].Value = global::System.DBNull.Value;
            }
            else {
                command.Parameters[14].Value = ((string)(compra_empenho));
            }
            if ((compra_pedido == null)) {
                command.Parameters[15].Value = global::System.DBNull.Value;
            }
            else {
                command.Parameters[15].Value = ((string)(compra_pedido));
            }
            if ((compra_contrato == null)) {
                command.Parameters[16].Value = global::System.DBNull.Value;
            }
            else {
                command.Parameters[16].Value = ((string)(compra_contrato));
            }
            if ((cobranca_numero == null)) {
                command.Parameters[17].Value = global::System.DBNull.Value;
            }
            else {
                command.Parameters[17].Value = ((string)(cobranca_numero));
            }
            // From here through retencao_inss, parameters 18 to 44 are decimal amounts. This
            // method does no rounding or scale adjustment, so any precision limit comes from the
            // parameter or column definition, not from this code.
            if ((cobranca_valor_bruto.HasValue == true)) {
                command.Parameters[18].Value = ((decimal)(cobranca_valor_bruto.Value));
            }
            else {
                command.Parameters[18].Value = global::System.DBNull.Value;
            }
            if ((cobranca_desconto.HasValue == true)) {
                command.Parameters[19].Value = ((decimal)(cobranca_desconto.Value));
            }
            else {
                command.Parameters[19].Value = global::System.DBNull.Value;
            }
            if ((cobranca_valor_liquido.HasValue == true)) {
                command.Parameters[20].Value = ((decimal)(cobranca_valor_liquido.Value));
            }
            else {
                command.Parameters[20].Value = global::System.DBNull.Value;
            }
            if ((icms_base_calculo.HasValue == true)) {
                command.Parameters[21].Value = ((decimal)(icms_base_calculo.Value));
            }
            else {
                command.Parameters[21].Value = global::System.DBNull.Value;
            }
            if ((icms_valor.HasValue == true)) {
                command.Parameters[22].Value = ((decimal)(icms_valor.Value));
            }
            else {
                command.Parameters[22].Value = global::System.DBNull.Value;
            }
            if ((icms_base_calculo_st.HasValue == true)) {
                command.Parameters[23].Value = ((decimal)(icms_base_calculo_st.Value));
            }
            else {
                command.Parameters[23].Value = global::System.DBNull.Value;
            }
            if ((icms_valor_st.HasValue == true)) {
                command.Parameters[24].Value = ((decimal)(icms_valor_st.Value));
            }
            else {
                command.Parameters[24].Value = global::System.DBNull.Value;
            }
            if ((imposto_importacao.HasValue == true)) {
                command.Parameters[25].Value = ((decimal)(imposto_importacao.Value));
            }
            else {
                command.Parameters[25].Value = global::System.DBNull.Value;
            }
            if ((ipi.HasValue == true)) {
                command.Parameters[26].Value = ((decimal)(ipi.Value));
            }
            else {
                command.Parameters[26].Value = global::System.DBNull.Value;
            }
            if ((pis.HasValue == true)) {
                command.Parameters[27].Value = ((decimal)(pis.Value));
            }
            else {
                command.Parameters[27].Value = global::System.DBNull.Value;
            }
            if ((cofins.HasValue == true)) {
                command.Parameters[28].Value = ((decimal)(cofins.Value));
            }
            else {
                command.Parameters[28].Value = global::System.DBNull.Value;
            }
            if ((outro.HasValue == true)) {
                command.Parameters[29].Value = ((decimal)(outro.Value));
            }
            else {
                command.Parameters[29].Value = global::System.DBNull.Value;
            }
            if ((total_prod_serv.HasValue == true)) {
                command.Parameters[30].Value = ((decimal)(total_prod_serv.Value));
            }
            else {
                command.Parameters[30].Value = global::System.DBNull.Value;
            }
            if ((frete.HasValue == true)) {
                command.Parameters[31].Value = ((decimal)(frete.Value));
            }
            else {
                command.Parameters[31].Value = global::System.DBNull.Value;
            }
            if ((seguro.HasValue == true)) {
                command.Parameters[32].Value = ((decimal)(seguro.Value));
            }
            else {
                command.Parameters[32].Value = global::System.DBNull.Value;
            }
            if ((desconto.HasValue == true)) {
                command.Parameters[33].Value = ((decimal)(desconto.Value));
            }
            else {
                command.Parameters[33].Value = global::System.DBNull.Value;
            }
            if ((total_nf.HasValue == true)) {
                command.Parameters[34].Value = ((decimal)(total_nf.Value));
            }
            else {
                command.Parameters[34].Value = global::System.DBNull.Value;
            }
            if ((total_servico.HasValue == true)) {
                command.Parameters[35].Value = ((decimal)(total_servico.Value));
            }
            else {
                command.Parameters[35].Value = global::System.DBNull.Value;
            }
            if ((base_calculo_iss.HasValue == true)) {
                command.Parameters[36].Value = ((decimal)(base_calculo_iss.Value));
            }
            else {
                command.Parameters[36].Value = global::System.DBNull.Value;
            }
            if ((valor_iss.HasValue == true)) {
                command.Parameters[37].Value = ((decimal)(valor_iss.Value));
            }
            else {
                command.Parameters[37].Value = global::System.DBNull.Value;
            }
            if ((retencao_pis.HasValue == true)) {
                command.Parameters[38].Value = ((decimal)(retencao_pis.Value));
            }
            else {
                command.Parameters[38].Value = global::System.DBNull.Value;
            }
            if ((retencao_cofins.HasValue == true)) {
                command.Parameters[39].Value = ((decimal)(retencao_cofins.Value));
            }
            else {
                command.Parameters[39].Value = global::System.DBNull.Value;
            }
            if ((retencao_csll.HasValue == true)) {
                command.Parameters[40].Value = ((decimal)(retencao_csll.Value));
            }
            else {
                command.Parameters[40].Value = global::System.DBNull.Value;
            }
            if ((retencao_base_irrf.HasValue == true)) {
                command.Parameters[41].Value = ((decimal)(retencao_base_irrf.Value));
            }
            else {
                command.Parameters[41].Value = global::System.DBNull.Value;
            }
            if ((retencao_irrf.HasValue == true)) {
                command.Parameters[42].Value = ((decimal)(retencao_irrf.Value));
            }
            else {
                command.Parameters[42].Value = global::System.DBNull.Value;
            }
            if ((retencao_base_inss.HasValue == true)) {
                command.Parameters[43].Value = ((decimal)(retencao_base_inss.Value));
            }
            else {
                command.Parameters[43].Value = global::System.DBNull.Value;
            }
            if ((retencao_inss.HasValue == true)) {
                command.Parameters[44].Value = ((decimal)(retencao_inss.Value));
            }
            else {
                command.Parameters[44].Value = global::System.DBNull.Value;
            }
            // enviada_nfe is bound like the other byte arguments. null becomes DBNull.Value rather
            // than 0, so an unset flag reaches the database as NULL.
            if ((enviada_nfe.HasValue == true)) {
                command.Parameters[45].Value = ((byte)(enviada_nfe.Value));
            }
            else {
                command.Parameters[45].Value = global::System.DBNull.Value;
            }
            if ((id_origem.HasValue == true)) {
                command.Parameters[46].Value = ((int)(id_origem.Value));
            }
            else {
                command.Parameters[46].Value = global::System.DBNull.Value;
            }
            // tab_origem is the last argument, bound at index 47. As with the other strings, only
            // null maps to DBNull.Value.
            if ((tab_origem == null)) {
                command.Parameters[47].Value = global::System.DBNull.Value;
            }
            else {
                command.Parameters[47].Value = ((string)(tab_origem));
            }
            // The state is captured before any Open call so that the finally block can tell
            // whether this method opened the connection. command.Connection must already be
            // assigned, since it is dereferenced here without a check.
            global::System.Data.ConnectionState previousConnectionState = command.Connection.State;
            // ConnectionState is a flags enum, so only the Open bit is tested with a mask. A
            // closed connection is opened here, and an already open one is used as it is.
            if (((command.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                command.Connection.Open();
            }
            int returnValue;
            try {
                // ExecuteNonQuery returns the number of rows the statement affected. If it throws,
                // the exception reaches the caller after the finally block has run.
                returnValue = command.ExecuteNonQuery();
            }
            finally {
                // Closes only when the connection was Closed on entry, pairing with the Open
                // above. A connection the caller had already opened, for example to share across
                // several commands, stays open even when the insert throws.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
            // For a single-row INSERT this count is normally 1. Any other value reflects what the
            // database reported for the statement run by command 2.
            return returnValue;
        }
    }
}
#pragma warning restore 1591

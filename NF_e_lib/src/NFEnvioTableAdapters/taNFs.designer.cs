namespace NF_e_lib.NFEnvioTableAdapters {
    public partial class taNFs : global::System.ComponentModel.Component {

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(
                    global::System.Nullable<int> PessoaID, 
                    global::System.Nullable<int> TransportadoraID, 
                    global::System.Nullable<int> CondicaoPagamentoID, 
                    global::System.Nullable<int> FormaPagamentoID, 
                    global::System.Nullable<int> VendaID, 
                    global::System.Nullable<int> CFOPID, 
                    string Observacao, 
                    string NumeroNF, 
                    global::System.Nullable<global::System.DateTime> DataEmissao, 
                    global::System.Nullable<global::System.DateTime> DataSaida, 
                    string Hora, 
                    string Contato, 
                    string Vendedor, 
                    global::System.Nullable<bool> ConsumidorFinal, 
                    global::System.Nullable<decimal> Suframa, 
                    global::System.Nullable<decimal> ValorProdutos, 
                    global::System.Nullable<decimal> ValorTotalNota, 
                    global::System.Nullable<decimal> ValorTotalIpi, 
                    global::System.Nullable<decimal> ValorTotalICMS, 
                    global::System.Nullable<decimal> ValorTotalICMSST, 
                    global::System.Nullable<decimal> ValorTotalBaseCalcICMS, 
                    global::System.Nullable<decimal> ValorTotalBaseCalcICMSST, 
                    global::System.Nullable<decimal> PesoUnit, 
                    global::System.Nullable<decimal> PesoTotal, 
                    global::System.Nullable<decimal> ValorFrete, 
                    global::System.Nullable<decimal> ValorSeguro, 
                    global::System.Nullable<decimal> OutrasDespesas, 
                    global::System.Nullable<bool> Emitente, 
                    string PlacaTransp, 
                    string UFTransp, 
                    global::System.Nullable<decimal> QtdTransp, 
                    string EspecieTransp, 
                    string NumeroTransp, 
                    string MarcaTransp, 
                    global::System.Nullable<decimal> PesoBrutoTransp, 
                    global::System.Nullable<decimal> PesoLiqTransp, 
                    global::System.Nullable<bool> FreteTransp, 
                    global::System.Nullable<bool> Impressa, 
                    global::System.Nullable<bool> GerouRem, 
                    global::System.Nullable<global::System.DateTime> DataImpressa, 
                    string Obs, 
                    string ClassFiscal, 
                    global::System.Nullable<int> CadastroID, 
                    global::System.Nullable<global::System.DateTime> DataCadastro, 
                    global::System.Nullable<int> ModificaID, 
                    global::System.Nullable<global::System.DateTime> DataModifica, 
                    global::System.Nullable<int> CanceladoID, 
                    global::System.Nullable<bool> Cancelado, 
                    global::System.Nullable<global::System.DateTime> DataCancelado, 
                    global::System.Nullable<bool> Aprovado) {
            if ((PessoaID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[0].Value = ((int)(PessoaID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[0].Value = global::System.DBNull.Value;
            }
            if ((TransportadoraID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[1].Value = ((int)(TransportadoraID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((CondicaoPagamentoID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[2].Value = ((int)(CondicaoPagamentoID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            if ((FormaPagamentoID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[3].Value = ((int)(FormaPagamentoID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            if ((VendaID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[4].Value = ((int)(VendaID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            if ((CFOPID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[5].Value = ((int)(CFOPID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[5].Value = global::System.DBNull.Value;
            }
            if ((Observacao == null)) {
                this.Adapter.InsertCommand.Parameters[6].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[6].Value = ((string)(Observacao));
            }
            if ((NumeroNF == null)) {
                this.Adapter.InsertCommand.Parameters[7].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[7].Value = ((string)(NumeroNF));
            }
            if ((DataEmissao.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[8].Value = ((System.DateTime)(DataEmissao.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((DataSaida.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[9].Value = ((System.DateTime)(DataSaida.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[9].Value = global::System.DBNull.Value;
            }
            if ((Hora == null)) {
                this.Adapter.InsertCommand.Parameters[10].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[10].Value = ((string)(Hora));
            }
            if ((Contato == null)) {
                this.Adapter.InsertCommand.Parameters[11].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[11].Value = ((string)(Contato));
            }
            if ((Vendedor == null)) {
                this.Adapter.InsertCommand.Parameters[12].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[12].Value = ((string)(Vendedor));
            }
            if ((ConsumidorFinal.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[13].Value = ((bool)(ConsumidorFinal.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[13].Value = global::System.DBNull.Value;
            }
            if ((Suframa.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[14].Value = ((decimal)(Suframa.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[14].Value = global::System.DBNull.Value;
            }
            if ((ValorProdutos.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[15].Value = ((decimal)(ValorProdutos.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[15].Value = global::System.DBNull.Value;
            }
            if ((ValorTotalNota.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[16].Value = ((decimal)(ValorTotalNota.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[16].Value = global::System.DBNull.Value;
            }
            if ((ValorTotalIpi.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[17].Value = ((decimal)(ValorTotalIpi.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[17].Value = global::System.DBNull.Value;
            }
            if ((ValorTotalICMS.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[18].Value = ((decimal)(ValorTotalICMS.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[18].Value = global::System.DBNull.Value;
            }
            if ((ValorTotalICMSST.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[19].Value = ((decimal)(ValorTotalICMSST.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[19].Value = global::System.DBNull.Value;
            }
            if ((ValorTotalBaseCalcICMS.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[20].Value = ((decimal)(ValorTotalBaseCalcICMS.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[20].Value = global::System.DBNull.Value;
            }
            if ((ValorTotalBaseCalcICMSST.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[21].Value = ((decimal)(ValorTotalBaseCalcICMSST.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[21].Value = global::System.DBNull.Value;
            }
            if ((PesoUnit.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[22].Value = ((decimal)(PesoUnit.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[22].Value = global::System.DBNull.Value;
            }
            if ((PesoTotal.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[23].Value = ((decimal)(PesoTotal.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[23].Value = global::System.DBNull.Value;
            }
            if ((ValorFrete.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[24].Value = ((decimal)(ValorFrete.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[24].Value = global::System.DBNull.Value;
            }
            if ((ValorSeguro.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[25].Value = ((decimal)(ValorSeguro.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            if ((OutrasDespesas.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[26].Value = ((decimal)(OutrasDespesas.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            if ((Emitente.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[27].Value = ((bool)(Emitente.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[27].Value = global::System.DBNull.Value;
            }
            if ((PlacaTransp == null)) {
                this.Adapter.InsertCommand.Parameters[28].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[28].Value = ((string)(PlacaTransp));
            }
            if ((UFTransp == null)) {
                this.Adapter.InsertCommand.Parameters[29].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[29].Value = ((string)(UFTransp));
            }
            if ((QtdTransp.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[30].Value = ((decimal)(QtdTransp.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[30].Value = global::System.DBNull.Value;
            }
            if ((EspecieTransp == null)) {
                this.Adapter.InsertCommand.Parameters[31].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[31].Value = ((string)(EspecieTransp));
            }
            if ((NumeroTransp == null)) {
                this.Adapter.InsertCommand.Parameters[32].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[32].Value = ((string)(NumeroTransp));
            }
            if ((MarcaTransp == null)) {
                this.Adapter.InsertCommand.Parameters[33].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[33].Value = ((string)(MarcaTransp));
            }
            if ((PesoBrutoTransp.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[34].Value = ((decimal)(PesoBrutoTransp.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[34].Value = global::System.DBNull.Value;
            }
            if ((PesoLiqTransp.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[35].Value = ((decimal)(PesoLiqTransp.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[35].Value = global::System.DBNull.Value;
            }
            if ((FreteTransp.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[36].Value = ((bool)(FreteTransp.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[36].Value = global::System.DBNull.Value;
            }
            if ((Impressa.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[37].Value = ((bool)(Impressa.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[37].Value = global::System.DBNull.Value;
            }
            if ((GerouRem.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[38].Value = ((bool)(GerouRem.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[38].Value = global::System.DBNull.Value;
            }
            if ((DataImpressa.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[39].Value = ((System.DateTime)(DataImpressa.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[39].Value = global::System.DBNull.Value;
            }
            if ((Obs == null)) {
                this.Adapter.InsertCommand.Parameters[40].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[40].Value = ((string)(Obs));
            }
            if ((ClassFiscal == null)) {
                this.Adapter.InsertCommand.Parameters[41].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[41].Value = ((string)(ClassFiscal));
            }
            if ((CadastroID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[42].Value = ((int)(CadastroID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[42].Value = global::System.DBNull.Value;
            }
            if ((DataCadastro.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[43].Value = ((System.DateTime)(DataCadastro.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[43].Value = global::System.DBNull.Value;
            }
            if ((ModificaID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[44].Value = ((int)(ModificaID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[44].Value = global::System.DBNull.Value;
            }
            if ((DataModifica.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[45].Value = ((System.DateTime)(DataModifica.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[45].Value = global::System.DBNull.Value;
            }
            if ((CanceladoID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[46].Value = ((int)(CanceladoID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[46].Value = global::System.DBNull.Value;
            }
            if ((Cancelado.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[47].Value = ((bool)(Cancelado.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[47].Value = global::System.DBNull.Value;
            }
            if ((DataCancelado.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[48].Value = ((System.DateTime)(DataCancelado.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[48].Value = global::System.DBNull.Value;
            }
            if ((Aprovado.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[49].Value = ((bool)(Aprovado.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[49].Value = global::System.DBNull.Value;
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

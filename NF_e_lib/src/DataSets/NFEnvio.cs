/*
 * Builds the INSERT and UPDATE commands for the NFs and NotaFiscal tables, plus select commands
 * for NotaFiscal. Each adapter keeps one column list in "name:SqlDbType" form and passes it to
 * TableAdapterSql for both INSERT and UPDATE. That single string therefore fixes the column order,
 * the parameter order and the concurrency checks. The connection, the SqlDataAdapter and the
 * command array are each created on first access and then reused. Because they all go through the
 * Connection property, every command of one adapter shares one SqlConnection.
 */
using System.Data;
using System.Data.SqlClient;

namespace NF_e_lib.NFEnvioTableAdapters
{
    // Núcleo gerado dos table adapters do DataSet NFEnvio (os métodos Insert/Update estão nos arquivos da pasta NFEnvioTableAdapters).
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public partial class taNFs : global::System.ComponentModel.Component
    {
        /// <summary>
        /// Order matters: TableAdapterSql adds parameters in this order, so any code filling
        /// parameters by index must follow it. Columns ending in "*" are still written by the
        /// UPDATE but are left out of its concurrency WHERE clause.
        /// </summary>
        const string Colunas = "PessoaID:Int,TransportadoraID:Int,CondicaoPagamentoID:Int,FormaPagamentoID:Int,VendaID:Int,CFOPID:Int,Observacao:NText*,NumeroNF:NText*,DataEmissao:DateTime,DataSaida:DateTime,Hora:NText*,Contato:NText*,Vendedor:NText*,ConsumidorFinal:Bit,Suframa:Decimal,ValorProdutos:Decimal,ValorTotalNota:Decimal,ValorTotalIpi:Decimal,ValorTotalICMS:Decimal,ValorTotalICMSST:Decimal,ValorTotalBaseCalcICMS:Decimal,ValorTotalBaseCalcICMSST:Decimal,PesoUnit:Decimal,PesoTotal:Decimal,ValorFrete:Decimal,ValorSeguro:Decimal,OutrasDespesas:Decimal,Emitente:Bit,PlacaTransp:NText*,UFTransp:NText*,QtdTransp:Decimal,EspecieTransp:NText*,NumeroTransp:NText*,MarcaTransp:NText*,PesoBrutoTransp:Decimal,PesoLiqTransp:Decimal,FreteTransp:Bit,Impressa:Bit,GerouRem:Bit,DataImpressa:DateTime,Obs:NText*,ClassFiscal:NText*,CadastroID:Int,DataCadastro:DateTime,ModificaID:Int,DataModifica:DateTime,CanceladoID:Int,Cancelado:Bit,DataCancelado:DateTime,Aprovado:Bit";
        private SqlDataAdapter _adapter;
        private SqlConnection _connection;

        private SqlDataAdapter Adapter
        {
            get
            {
                if ((this._adapter == null)) this.InitAdapter();
                return this._adapter;
            }
        }

        internal SqlConnection Connection
        {
            get
            {
                // One connection per component instance, created lazily and not opened here.
                if ((this._connection == null)) this._connection = TableAdapterSql.Conexao();
                return this._connection;
            }
        }

        private void InitAdapter()
        {
            this._adapter = new SqlDataAdapter();
            // Insert and update share Colunas, so adding a column to the string adds it to both
            // statements at once.
            this._adapter.InsertCommand = TableAdapterSql.Insert(this.Connection, "NFs", Colunas);
            // NotaFiscalID is the key. The update must match it by its original value and also
            // every checked column by its original value. If another writer changed a checked
            // column in the meantime, zero rows match, which SqlDataAdapter.Update reports as
            // DBConcurrencyException.
            this._adapter.UpdateCommand = TableAdapterSql.Update(this.Connection, "NFs", "NotaFiscalID", Colunas);
        }
    }

    public partial class taNotaFiscal : global::System.ComponentModel.Component
    {
        /// <summary>
        /// Same format as taNFs. The key column id is not listed here: the UPDATE adds its key
        /// parameters separately and the SELECTs put id in front.
        /// </summary>
        const string Colunas = "id_tes:Int,id_empresa:Int,id_pessoa:Int,tipo:TinyInt,natureza_operacao:NVarChar,forma_pagamento:TinyInt,serie:Int,numero:Int,data_emissao:DateTime,data_saida_entrada:DateTime,codigo_municipio:Int,finalidade:TinyInt,info_fisco:NText*,info_contribuinte:NText*,compra_empenho:NVarChar,compra_pedido:NVarChar,compra_contrato:NVarChar,cobranca_numero:NVarChar,cobranca_valor_bruto:Decimal,cobranca_desconto:Decimal,cobranca_valor_liquido:Decimal,icms_base_calculo:Decimal,icms_valor:Decimal,icms_base_calculo_st:Decimal,icms_valor_st:Decimal,imposto_importacao:Decimal,ipi:Decimal,pis:Decimal,cofins:Decimal,outro:Decimal,total_prod_serv:Decimal,frete:Decimal,seguro:Decimal,desconto:Decimal,total_nf:Decimal,total_servico:Decimal,base_calculo_iss:Decimal,valor_iss:Decimal,retencao_pis:Decimal,retencao_cofins:Decimal,retencao_csll:Decimal,retencao_base_irrf:Decimal,retencao_irrf:Decimal,retencao_base_inss:Decimal,retencao_inss:Decimal,enviada_nfe:TinyInt,id_origem:Int,tab_origem:NVarChar";
        private SqlDataAdapter _adapter;
        private SqlConnection _connection;
        private SqlCommand[] _commandCollection;

        private SqlDataAdapter Adapter
        {
            get
            {
                if ((this._adapter == null)) this.InitAdapter();
                return this._adapter;
            }
        }

        internal SqlConnection Connection
        {
            get
            {
                if ((this._connection == null)) this._connection = TableAdapterSql.Conexao();
                return this._connection;
            }
        }

        /// <summary>
        /// The positions in this array are fixed by InitCommandCollection: 0 selects all rows, 1
        /// selects one row by id, 2 inserts.
        /// </summary>
        protected SqlCommand[] CommandCollection
        {
            get
            {
                if ((this._commandCollection == null)) this.InitCommandCollection();
                return this._commandCollection;
            }
        }

        private void InitAdapter()
        {
            this._adapter = new SqlDataAdapter();
            this._adapter.InsertCommand = TableAdapterSql.Insert(this.Connection, "NotaFiscal", Colunas);
            // Here the key is "id", so the UPDATE takes @Original_id for the match and @id for the
            // SELECT that rereads the row.
            this._adapter.UpdateCommand = TableAdapterSql.Update(this.Connection, "NotaFiscal", "id", Colunas);
        }

        private void InitCommandCollection()
        {
            // Strips each ":Type" and any trailing "*", then spaces the commas. For example,
            // "id_tes:Int,id_empresa:Int,info_fisco:NText*" becomes "id, id_tes, id_empresa,
            // info_fisco". The SELECT therefore returns the INSERT's columns plus the key.
            string colunas = "id, " + System.Text.RegularExpressions.Regex.Replace(Colunas, ":[A-Za-z]+\\*?", "").Replace(",", ", ");
            this._commandCollection = new SqlCommand[3];
            this._commandCollection[0] = TableAdapterSql.Comando(this.Connection, "SELECT " + colunas + " FROM dbo.NotaFiscal", CommandType.Text);
            this._commandCollection[1] = TableAdapterSql.Comando(this.Connection, "SELECT " + colunas + " FROM dbo.NotaFiscal WHERE (id = @id)", CommandType.Text, "id:Int");
            // A separate SqlCommand from Adapter's InsertCommand, with the same text and
            // parameters, so setting values on one does not change the other.
            this._commandCollection[2] = TableAdapterSql.Insert(this.Connection, "NotaFiscal", Colunas);
        }
    }
}

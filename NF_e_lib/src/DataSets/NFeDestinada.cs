/*
 * Records NF-e destination queries and their detail rows, and stores received notes and counts
 * them by key. Each adapter creates its commands on first use, on a new connection from
 * TableAdapterSql.Conexao, and reuses them afterwards. Calls fill parameters by position from an
 * object array whose order must match the parameter list, turning null into DBNull. All execution
 * goes through taNfeConsultaDest.Executa, which opens a closed connection only for the length of
 * one call. The Insert methods return the affected row count; up_insNfeConsultaDest and
 * ScalarQueryQnt return the first column of the first result row.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace NF_e_lib.NFeDestinadaTableAdapters
{
    // Table adapters do DataSet NFeDestinada (consultas de NF-e destinadas e notas recebidas), só com as consultas chamadas.
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public partial class taNfeConsultaDest : global::System.ComponentModel.Component
    {
        private SqlCommand[] _commandCollection;

        protected SqlCommand[] CommandCollection
        {
            get
            {
                if ((this._commandCollection == null))
                {
                    // The six names must match the stored procedure's parameters. Their order must
                    // match the valores array in up_insNfeConsultaDest, which sets them by index.
                    this._commandCollection = new SqlCommand[] { TableAdapterSql.Comando(TableAdapterSql.Conexao(), "dbo.up_insNfeConsultaDest", CommandType.StoredProcedure,
                        "cnpj:VarChar", "cStat:Int", "xMotivo:VarChar", "dhResp:DateTime", "ultNSU:VarChar", "maxNSU:VarChar") };
                }
                return this._commandCollection;
            }
        }

        /// <summary>Grava o cabeçalho da consulta; devolve o id gerado.</summary>
        public virtual object up_insNfeConsultaDest(string cnpj, int? cStat, string xMotivo, DateTime? dhResp, string ultNSU, string maxNSU)
        {
            SqlCommand command = this.CommandCollection[0];
            object[] valores = { cnpj, cStat, xMotivo, dhResp, ultNSU, maxNSU };
            // A null string and an empty int? or DateTime? both box to null here, so each is sent
            // as SQL NULL.
            for (int i = 0; i < valores.Length; i++) command.Parameters[i].Value = valores[i] ?? global::System.DBNull.Value;
            // Returns the procedure's scalar as object, or null when it returns no rows; callers
            // cast it themselves.
            return Executa(command, true);
        }

        internal static object Executa(SqlCommand command, bool escalar)
        {
            // The state is read before opening so the finally block can restore it. A connection
            // the caller already opened stays open; one opened here is closed even when the
            // command throws.
            ConnectionState previousConnectionState = command.Connection.State;
            // Tests only the Open flag of the state.
            if (((command.Connection.State & ConnectionState.Open) != ConnectionState.Open)) command.Connection.Open();
            try
            {
                // ExecuteNonQuery's row count comes back boxed as int, which the Insert methods
                // unbox directly.
                return escalar ? command.ExecuteScalar() : command.ExecuteNonQuery();
            }
            finally
            {
                if ((previousConnectionState == ConnectionState.Closed)) command.Connection.Close();
            }
        }
    }

    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public partial class taNfeConsultaDestDetalhes : global::System.ComponentModel.Component
    {
        /// <summary>
        /// Created on the first Insert and kept, so later calls only replace parameter values.
        /// </summary>
        private SqlCommand _insert;

        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(int idConsulta, string NSU, string chNFe, string CNPJ, string xNome, string IE, DateTime dhEmi, int tpNF, decimal vNF, string digVal, DateTime dhRecbto, string nProt, int cSitNFe)
        {
            // This column string fixes parameter order, so valores below must list the arguments
            // in the same order, from idConsulta first to cSitNFe last.
            if (_insert == null) _insert = TableAdapterSql.Insert(TableAdapterSql.Conexao(), "NfeConsultaDestDetalhes", "idConsulta:Int,NSU:VarChar,chNFe:VarChar,CNPJ:VarChar,xNome:VarChar,IE:VarChar,dhEmi:DateTime,tpNF:Int,vNF:Decimal,digVal:VarChar,dhRecbto:DateTime,nProt:VarChar,cSitNFe:Int");
            object[] valores = { idConsulta, NSU, chNFe, CNPJ, xNome, IE, dhEmi, tpNF, vNF, digVal, dhRecbto, nProt, cSitNFe };
            // Only the string arguments can be null; for example, a null xNome is stored as NULL.
            for (int i = 0; i < valores.Length; i++) _insert.Parameters[i].Value = valores[i] ?? global::System.DBNull.Value;
            return (int)taNfeConsultaDest.Executa(_insert, false);
        }
    }

    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public partial class taNfeConsultaDestDetalhesEventos : global::System.ComponentModel.Component
    {
        private SqlCommand _insert;

        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(int idConsulta, string NSU, int cOrgao, string CNPJ, string chNFe, DateTime dhEvento, int tpEvento, int nSeqEvento, string xEvento, DateTime dhRecbto, string nProt)
        {
            // Same pattern as the detail insert; the column order here must match valores, from
            // idConsulta to nProt.
            if (_insert == null) _insert = TableAdapterSql.Insert(TableAdapterSql.Conexao(), "NfeConsultaDestDetalhesEventos", "idConsulta:Int,NSU:VarChar,cOrgao:Int,CNPJ:VarChar,chNFe:VarChar,dhEvento:DateTime,tpEvento:Int,nSeqEvento:Int,xEvento:VarChar,dhRecbto:DateTime,nProt:VarChar");
            object[] valores = { idConsulta, NSU, cOrgao, CNPJ, chNFe, dhEvento, tpEvento, nSeqEvento, xEvento, dhRecbto, nProt };
            for (int i = 0; i < valores.Length; i++) _insert.Parameters[i].Value = valores[i] ?? global::System.DBNull.Value;
            return (int)taNfeConsultaDest.Executa(_insert, false);
        }
    }

    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public partial class taNotasFiscais : global::System.ComponentModel.Component
    {
        const string Colunas = "id_empresa:Int,destinatario:VarChar,chave:VarChar,xml:NText,texto:NText,autorizada:Bit,data_autorizacao:DateTime,emitente:VarChar,data_emissao:DateTime,manifestada:Bit,data_manifesto:DateTime,status:VarChar,motivo:VarChar,numero:Int,serie:Int,nome_emitente:VarChar,nome_destinatario:VarChar,natureza_operacao:VarChar,valor_produtos:Decimal,valor_nf:Decimal";
        private SqlCommand _insert;
        private SqlCommand _quantidade;

        /// <summary>Quantas notas com esta chave já estão gravadas.</summary>
        public virtual int? ScalarQueryQnt(string chave)
        {
            // COUNT(*) always returns exactly one int row, so a key with no stored notes gives 0,
            // not null.
            if (_quantidade == null) _quantidade = TableAdapterSql.Comando(TableAdapterSql.Conexao(), "SELECT COUNT(*) FROM dbo.NotasFiscais WHERE (chave = @chave)", CommandType.Text, "chave:VarChar");
            _quantidade.Parameters[0].Value = (object)chave ?? global::System.DBNull.Value;
            object returnValue = taNfeConsultaDest.Executa(_quantidade, true);
            // Unboxing to int matches COUNT(*)'s type. The null branch applies only when the
            // scalar itself is null or DBNull.
            return ((returnValue == null) || (returnValue.GetType() == typeof(global::System.DBNull))) ? new int?() : new int?(((int)(returnValue)));
        }

        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(int? id_empresa, string destinatario, string chave, string xml, string texto, bool autorizada, DateTime data_autorizacao, string emitente, DateTime data_emissao, bool manifestada, DateTime? data_manifesto, string status, string motivo, int numero, int serie, string nome_emitente, string nome_destinatario, string natureza_operacao, decimal valor_produtos, decimal valor_nf)
        {
            // Colunas follows the argument order of Insert. The nullable id_empresa and
            // data_manifesto are written as NULL when empty.
            if (_insert == null) _insert = TableAdapterSql.Insert(TableAdapterSql.Conexao(), "NotasFiscais", Colunas);
            object[] valores = { id_empresa, destinatario, chave, xml, texto, autorizada, data_autorizacao, emitente, data_emissao, manifestada, data_manifesto, status, motivo, numero, serie, nome_emitente, nome_destinatario, natureza_operacao, valor_produtos, valor_nf };
            for (int i = 0; i < valores.Length; i++) _insert.Parameters[i].Value = valores[i] ?? global::System.DBNull.Value;
            // Returns the rows affected by the INSERT.
            return (int)taNfeConsultaDest.Executa(_insert, false);
        }
    }
}

/*
 * Defines a typed DataSet with two tax tables, plus two adapters that fill those tables from SQL
 * Server. taNcm.GetData joins a product to its NCM record and returns that record's five decimal
 * rates as NcmRow objects. taImpostosRegime.GetData returns the icms and ipi text for one CFOP as
 * ImpostosRegimeRow objects. Each adapter builds its SqlDataAdapter on first use, on a connection
 * from TableAdapterSql, and every call fills a new table. Typed row properties read through Valor,
 * which turns a failed cast into StrongTypingException.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace NF_e_lib
{
    /// <summary>DataSet tipado Impostos: alíquotas por NCM do produto e regime de ICMS/IPI por CFOP.</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlRootAttribute("Impostos")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class Impostos : DataSet
    {
        public Impostos()
        {
            this.DataSetName = "Impostos";
            // Both table types build their own columns in their constructors, so the DataSet
            // starts with the empty tables "Ncm" and "ImpostosRegime".
            this.Tables.Add(new NcmDataTable());
            this.Tables.Add(new ImpostosRegimeDataTable());
        }

        /// <summary>
        /// Casts the boxed cell to T. A DBNull cell, or any value not of type T, makes the cast
        /// throw InvalidCastException. That is rethrown as StrongTypingException naming the column
        /// and table, with the original as inner exception. Callers that may meet NULLs must test
        /// the cell with IsNull before reading the property.
        /// </summary>
        static T Valor<T>(DataRow row, string coluna)
        {
            try { return ((T)(row[coluna])); }
            catch (InvalidCastException e) { throw new StrongTypingException("The value for column '" + coluna + "' in table '" + row.Table.TableName + "' is DBNull.", e); }
        }

        public partial class NcmDataTable : TypedTableBase<NcmRow>
        {
            public NcmDataTable()
            {
                this.TableName = "Ncm";
                // The names match the aliases in taNcm's SELECT, so Fill maps the query columns
                // onto these by name. A NULL rate in the database is stored as DBNull, and its
                // getter then throws.
                foreach (var c in new[] { "ICMS", "IVA", "ReduICMS", "ReduST", "Ipi" }) this.Columns.Add(c, typeof(decimal));
            }
            /// <summary>
            /// Together with GetRowType, this makes every row the table creates an NcmRow,
            /// including rows added by Fill, so callers can read the typed properties.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new NcmRow(builder); }
            protected override Type GetRowType() { return typeof(NcmRow); }
        }

        public partial class NcmRow : DataRow
        {
            internal NcmRow(DataRowBuilder rb) : base(rb) { }
            public decimal ICMS { get { return Valor<decimal>(this, "ICMS"); } set { this["ICMS"] = value; } }
            public decimal IVA { get { return Valor<decimal>(this, "IVA"); } set { this["IVA"] = value; } }
            public decimal ReduICMS { get { return Valor<decimal>(this, "ReduICMS"); } set { this["ReduICMS"] = value; } }
            public decimal ReduST { get { return Valor<decimal>(this, "ReduST"); } set { this["ReduST"] = value; } }
            public decimal Ipi { get { return Valor<decimal>(this, "Ipi"); } set { this["Ipi"] = value; } }
        }

        public partial class ImpostosRegimeDataTable : TypedTableBase<ImpostosRegimeRow>
        {
            public ImpostosRegimeDataTable()
            {
                this.TableName = "ImpostosRegime";
                // The lower-case names match the SELECT list of taImpostosRegime. The text is kept
                // exactly as stored, with no parsing here.
                this.Columns.Add("icms", typeof(string));
                this.Columns.Add("ipi", typeof(string));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ImpostosRegimeRow(builder); }
            protected override Type GetRowType() { return typeof(ImpostosRegimeRow); }
        }

        public partial class ImpostosRegimeRow : DataRow
        {
            internal ImpostosRegimeRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// A NULL icms or ipi in the database makes this getter throw instead of returning
            /// null, because Valor casts DBNull to string.
            /// </summary>
            public string icms { get { return Valor<string>(this, "icms"); } set { this["icms"] = value; } }
            public string ipi { get { return Valor<string>(this, "ipi"); } set { this["ipi"] = value; } }
        }
    }
}

namespace NF_e_lib.ImpostosTableAdapters
{
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public partial class taNcm : global::System.ComponentModel.Component
    {
        private SqlDataAdapter _adapter;

        private SqlDataAdapter Adapter
        {
            get
            {
                if ((this._adapter == null))
                {
                    // Built once and kept for the component's lifetime, on its own connection from
                    // TableAdapterSql.Conexao. Because of the inner join, an unknown product id,
                    // or a product whose id_ncm matches no Ncm row, yields an empty table rather
                    // than an error.
                    this._adapter = new SqlDataAdapter(TableAdapterSql.Comando(TableAdapterSql.Conexao(),
                        "SELECT n.ICMS, n.IVA, n.ReduICMS, n.ReduST, n.Ipi FROM dbo.Ncm n INNER JOIN dbo.Produto p ON p.id_ncm = n.id WHERE (p.id = @id_produto)", CommandType.Text, "id_produto:Int"));
                }
                return this._adapter;
            }
        }

        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual Impostos.NcmDataTable GetData(int id_produto)
        {
            // @id_produto is the command's only parameter, at index 0. It is set on every call
            // because the cached command keeps the previous value.
            this.Adapter.SelectCommand.Parameters[0].Value = ((int)(id_produto));
            Impostos.NcmDataTable dataTable = new Impostos.NcmDataTable();
            // Fill opens the connection if it is closed and closes it again afterwards. Each call
            // returns a fresh table, so earlier results are not changed.
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
    }

    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public partial class taImpostosRegime : global::System.ComponentModel.Component
    {
        private SqlDataAdapter _adapter;

        private SqlDataAdapter Adapter
        {
            get
            {
                if ((this._adapter == null))
                {
                    // Uses the same lazy pattern as taNcm. Filtering by id_cfop alone means the
                    // table can hold zero, one or several rows for one CFOP, and the caller
                    // chooses among them.
                    this._adapter = new SqlDataAdapter(TableAdapterSql.Comando(TableAdapterSql.Conexao(),
                        "SELECT icms, ipi FROM dbo.ImpostosRegime WHERE (id_cfop = @id_cfop)", CommandType.Text, "id_cfop:Int"));
                }
                return this._adapter;
            }
        }

        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual Impostos.ImpostosRegimeDataTable GetData(int id_cfop)
        {
            // The single parameter @id_cfop sits at index 0 and is overwritten on each call.
            this.Adapter.SelectCommand.Parameters[0].Value = ((int)(id_cfop));
            Impostos.ImpostosRegimeDataTable dataTable = new Impostos.ImpostosRegimeDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
    }
}

// Typed DataSet of the program's company file emt.xml (generated style, only the columns the program uses).
namespace NF_e {
    using System;
    using System.Data;
    
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("emitentes")]
    public partial class emitentes : DataSet {
        private EmpresasDataTable tableEmpresas;
        public emitentes() {
            this.DataSetName = "emitentes";
            this.Namespace = "http://tempuri.org/emitentes.xsd";
            this.tableEmpresas = new EmpresasDataTable(); base.Tables.Add(this.tableEmpresas);
        }
        public EmpresasDataTable Empresas { get { return this.tableEmpresas; } }
        
        [Serializable()]
        public partial class EmpresasDataTable : TypedTableBase<EmpresasRow> {
            internal DataColumn columncnpj, columnim, columndescricao, columnRazaoCertif, columnCnpjCpfCertif, columnEnvioTab, columnEstacionamento, columnMinutosResposta, columnTipoNF21;
            public EmpresasDataTable() {
                this.TableName = "Empresas";
                this.columncnpj = base.Columns.Add("cnpj", typeof(string));
                this.columnim = base.Columns.Add("im", typeof(string));
                this.columndescricao = base.Columns.Add("descricao", typeof(string));
                this.columnRazaoCertif = base.Columns.Add("RazaoCertif", typeof(string));
                this.columnCnpjCpfCertif = base.Columns.Add("CnpjCpfCertif", typeof(string));
                this.columnEnvioTab = base.Columns.Add("EnvioTab", typeof(bool));
                this.columnEstacionamento = base.Columns.Add("Estacionamento", typeof(bool));
                this.columnMinutosResposta = base.Columns.Add("MinutosResposta", typeof(int));
                this.columnTipoNF21 = base.Columns.Add("TipoNF21", typeof(string));
            }
            public EmpresasRow this[int index] { get { return ((EmpresasRow)(this.Rows[index])); } }
            public void AddEmpresasRow(EmpresasRow row) { this.Rows.Add(row); }
            public EmpresasRow NewEmpresasRow() { return ((EmpresasRow)(this.NewRow())); }
            protected override DataTable CreateInstance() { return new EmpresasDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new EmpresasRow(builder); }
            protected override Type GetRowType() { return typeof(EmpresasRow); }
        }
        
        public partial class EmpresasRow : DataRow {
            private EmpresasDataTable t;
            internal EmpresasRow(DataRowBuilder rb) : base(rb) { this.t = ((EmpresasDataTable)(this.Table)); }
            private object V(DataColumn c) { if (this.IsNull(c)) { throw new StrongTypingException("O valor da coluna '" + c.ColumnName + "' na tabela 'Empresas' é DBNull.", null); } return this[c]; }
            public string cnpj { get { return this.IsNull(this.t.columncnpj) ? string.Empty : ((string)(this[this.t.columncnpj])); } set { this[this.t.columncnpj] = value; } }
            public string im { get { return this.IsNull(this.t.columnim) ? string.Empty : ((string)(this[this.t.columnim])); } set { this[this.t.columnim] = value; } }
            public string descricao { get { return this.IsNull(this.t.columndescricao) ? string.Empty : ((string)(this[this.t.columndescricao])); } set { this[this.t.columndescricao] = value; } }
            public string RazaoCertif { get { return this.IsNull(this.t.columnRazaoCertif) ? string.Empty : ((string)(this[this.t.columnRazaoCertif])); } set { this[this.t.columnRazaoCertif] = value; } }
            public string CnpjCpfCertif { get { return this.IsNull(this.t.columnCnpjCpfCertif) ? string.Empty : ((string)(this[this.t.columnCnpjCpfCertif])); } set { this[this.t.columnCnpjCpfCertif] = value; } }
            public bool EnvioTab { get { return ((bool)(this.V(this.t.columnEnvioTab))); } set { this[this.t.columnEnvioTab] = value; } }
            public bool Estacionamento { get { return ((bool)(this.V(this.t.columnEstacionamento))); } set { this[this.t.columnEstacionamento] = value; } }
            public int MinutosResposta { get { return ((int)(this.V(this.t.columnMinutosResposta))); } set { this[this.t.columnMinutosResposta] = value; } }
            public string TipoNF21 { get { return this.IsNull(this.t.columnTipoNF21) ? string.Empty : ((string)(this[this.t.columnTipoNF21])); } set { this[this.t.columnTipoNF21] = value; } }
            public bool IscnpjNull() { return this.IsNull(this.t.columncnpj); }
            public bool IsEnvioTabNull() { return this.IsNull(this.t.columnEnvioTab); }
            public bool IsEstacionamentoNull() { return this.IsNull(this.t.columnEstacionamento); }
            public bool IsMinutosRespostaNull() { return this.IsNull(this.t.columnMinutosResposta); }
        }
    }
}

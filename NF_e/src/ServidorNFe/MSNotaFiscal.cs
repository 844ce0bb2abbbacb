// Typed DataSet of the ServNF_e web reference (generated style, only the tables and columns the program uses).
namespace NF_e.ServidorNFe {
    using System;
    using System.Data;
    
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("MSNotaFiscal")]
    public partial class MSNotaFiscal : DataSet {
        /// <summary>
        /// The five table fields are filled once by the constructor and never reassigned, so each
        /// typed property and the matching entry in Tables always refer to the same table object.
        /// </summary>
        private EmpresaDataTable tableEmpresa; private VeiculosProdutosExcelQuavevanDataTable tableVeiculosProdutosExcelQuavevan; private VeiculosProdutosRecuperadoraExcelQuavevanDataTable tableVeiculosProdutosRecuperadoraExcelQuavevan; private VeiculosExcelQuavevanDataTable tableVeiculosExcelQuavevan; private VeiculosEntradaExcelQuavevanDataTable tableVeiculosEntradaExcelQuavevan;
        /// <summary>
        /// Builds the whole schema in code: it names the set, then creates each typed table and
        /// attaches it to Tables. After construction every table exists with its columns but holds
        /// no rows; callers fill them with Rows.Add, Load or ReadXml.
        /// </summary>
        public MSNotaFiscal() {
            // DataSetName is the root element name the set uses when it is written to or read from
            // XML, so it must stay in line with the XmlRoot attribute on the class.
            this.DataSetName = "MSNotaFiscal";
            // The XML namespace the set and its tables are written under by WriteXml; changing it
            // changes the element names the serialized data carries.
            this.Namespace = "http://tempuri.org/MSNotaFiscal.xsd";
            // Each table is kept in a typed field before being added, so callers get typed rows
            // without casting from Tables. A DataTable can belong to only one DataSet at a time,
            // which is why a new instance is created here instead of sharing one.
            this.tableEmpresa = new EmpresaDataTable(); base.Tables.Add(this.tableEmpresa);
            this.tableVeiculosProdutosExcelQuavevan = new VeiculosProdutosExcelQuavevanDataTable(); base.Tables.Add(this.tableVeiculosProdutosExcelQuavevan);
            // Tables keep the order they are added in: Empresa is Tables[0], then the two product
            // tables at 1 and 2, and the two vehicle tables at 3 and 4, so any code that reads
            // Tables by index depends on this order.
            this.tableVeiculosProdutosRecuperadoraExcelQuavevan = new VeiculosProdutosRecuperadoraExcelQuavevanDataTable(); base.Tables.Add(this.tableVeiculosProdutosRecuperadoraExcelQuavevan);
            this.tableVeiculosExcelQuavevan = new VeiculosExcelQuavevanDataTable(); base.Tables.Add(this.tableVeiculosExcelQuavevan);
            this.tableVeiculosEntradaExcelQuavevan = new VeiculosEntradaExcelQuavevanDataTable(); base.Tables.Add(this.tableVeiculosEntradaExcelQuavevan);
        }
        /// <summary>
        /// Read-only accessors; because the constructor always assigns every field, none of these
        /// properties returns null on an instance built with the public constructor.
        /// </summary>
        public EmpresaDataTable Empresa { get { return this.tableEmpresa; } }
        public VeiculosProdutosExcelQuavevanDataTable VeiculosProdutosExcelQuavevan { get { return this.tableVeiculosProdutosExcelQuavevan; } }
        public VeiculosProdutosRecuperadoraExcelQuavevanDataTable VeiculosProdutosRecuperadoraExcelQuavevan { get { return this.tableVeiculosProdutosRecuperadoraExcelQuavevan; } }
        public VeiculosExcelQuavevanDataTable VeiculosExcelQuavevan { get { return this.tableVeiculosExcelQuavevan; } }
        public VeiculosEntradaExcelQuavevanDataTable VeiculosEntradaExcelQuavevan { get { return this.tableVeiculosEntradaExcelQuavevan; } }
        
        [Serializable()]
        public partial class EmpresaDataTable : TypedTableBase<EmpresaRow> {
            /// <summary>
            /// Column objects are stored so row getters index by DataColumn instead of looking up
            /// by name; they are internal so the row class can reach them through its table
            /// reference.
            /// </summary>
            internal DataColumn columnCNPJ, columnRazaoSocial, columnUF, columnCidade, columnLogradouroTipo, columnLogradouro, columnNumero, columnComplemento, columnTelefone, columnCEP;
            /// <summary>
            /// Sets the table name first, because Tables and XML serialization identify the table
            /// by it. All ten columns are strings and none is marked as required, so any of them
            /// can hold DBNull.
            /// </summary>
            public EmpresaDataTable() {
                this.TableName = "Empresa";
                // Columns.Add(name, type) creates the column, appends it and returns it; the
                // returned object is what the row getters use, so the stored field and the table
                // column are always the same instance.
                this.columnCNPJ = base.Columns.Add("CNPJ", typeof(string));
                this.columnRazaoSocial = base.Columns.Add("RazaoSocial", typeof(string));
                this.columnUF = base.Columns.Add("UF", typeof(string));
                this.columnCidade = base.Columns.Add("Cidade", typeof(string));
                this.columnLogradouroTipo = base.Columns.Add("LogradouroTipo", typeof(string));
                this.columnLogradouro = base.Columns.Add("Logradouro", typeof(string));
                this.columnNumero = base.Columns.Add("Numero", typeof(string));
                this.columnComplemento = base.Columns.Add("Complemento", typeof(string));
                this.columnTelefone = base.Columns.Add("Telefone", typeof(string));
                this.columnCEP = base.Columns.Add("CEP", typeof(string));
            }
            /// <summary>
            /// Typed indexer over Rows; an index outside 0 to Rows.Count minus 1 fails inside Rows
            /// before the cast, so with two rows this[2] throws.
            /// </summary>
            public EmpresaRow this[int index] { get { return ((EmpresaRow)(this.Rows[index])); } }
            /// <summary>
            /// DataTable calls CreateInstance when it copies its structure, as in Clone and Copy,
            /// so copies are EmpresaDataTable too and keep the typed columns and rows.
            /// </summary>
            protected override DataTable CreateInstance() { return new EmpresaDataTable(); }
            /// <summary>
            /// Every row the table creates, through NewRow or while loading data, comes from here,
            /// which is what lets the indexer and the row constructor cast safely to the typed
            /// classes.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new EmpresaRow(builder); }
            /// <summary>
            /// Reports the row class to DataTable, which uses it when it builds row arrays, such as
            /// the result of Select, so those arrays hold EmpresaRow instances.
            /// </summary>
            protected override Type GetRowType() { return typeof(EmpresaRow); }
        }
        
        public partial class EmpresaRow : DataRow {
            /// <summary>
            /// Typed reference to the owning table, taken once at construction so each getter can
            /// reach the column objects without casting Table again.
            /// </summary>
            private EmpresaDataTable t;
            /// <summary>
            /// Internal, so rows are only made by the table through NewRowFromBuilder; the cast
            /// cannot fail there because only EmpresaDataTable calls this constructor.
            /// </summary>
            internal EmpresaRow(DataRowBuilder rb) : base(rb) { this.t = ((EmpresaDataTable)(this.Table)); }
            /// <summary>
            /// Shared read path for all getters: a DBNull value throws StrongTypingException naming
            /// the column and the Empresa table, otherwise the boxed value is returned for the
            /// getter to cast. For example, reading CNPJ on a row whose CNPJ was never set throws
            /// with a message naming column CNPJ.
            /// </summary>
            private object V(DataColumn c) { if (this.IsNull(c)) { throw new StrongTypingException("O valor da coluna '" + c.ColumnName + "' na tabela 'Empresa' é DBNull.", null); } return this[c]; }
            /// <summary>
            /// Getters only; there are no typed setters, so values are written through the base
            /// DataRow indexer or by loading data. Check the matching Is...Null method first to
            /// avoid the exception from V.
            /// </summary>
            public string CNPJ { get { return ((string)(this.V(this.t.columnCNPJ))); } }
            public string RazaoSocial { get { return ((string)(this.V(this.t.columnRazaoSocial))); } }
            public string UF { get { return ((string)(this.V(this.t.columnUF))); } }
            public string Cidade { get { return ((string)(this.V(this.t.columnCidade))); } }
            public string LogradouroTipo { get { return ((string)(this.V(this.t.columnLogradouroTipo))); } }
            public string Logradouro { get { return ((string)(this.V(this.t.columnLogradouro))); } }
            public string Numero { get { return ((string)(this.V(this.t.columnNumero))); } }
            public string Complemento { get { return ((string)(this.V(this.t.columnComplemento))); } }
            public string Telefone { get { return ((string)(this.V(this.t.columnTelefone))); } }
            public string CEP { get { return ((string)(this.V(this.t.columnCEP))); } }
            /// <summary>
            /// One null check exists for each of the ten Empresa columns, and each uses the same
            /// column object as its getter, so a true result means that getter would throw.
            /// </summary>
            public bool IsCNPJNull() { return this.IsNull(this.t.columnCNPJ); }
            public bool IsRazaoSocialNull() { return this.IsNull(this.t.columnRazaoSocial); }
            public bool IsUFNull() { return this.IsNull(this.t.columnUF); }
            public bool IsCidadeNull() { return this.IsNull(this.t.columnCidade); }
            public bool IsLogradouroTipoNull() { return this.IsNull(this.t.columnLogradouroTipo); }
            public bool IsLogradouroNull() { return this.IsNull(this.t.columnLogradouro); }
            public bool IsNumeroNull() { return this.IsNull(this.t.columnNumero); }
            public bool IsComplementoNull() { return this.IsNull(this.t.columnComplemento); }
            public bool IsTelefoneNull() { return this.IsNull(this.t.columnTelefone); }
            public bool IsCEPNull() { return this.IsNull(this.t.columnCEP); }
        }
        
        [Serializable()]
        public partial class VeiculosProdutosExcelQuavevanDataTable : TypedTableBase<VeiculosProdutosExcelQuavevanRow> {
            /// <summary>
            /// Twelve columns: five integer keys, Nome, an integer Status and five strings. Their
            /// positions follow the Add order below, with EtiquetaDetran last at ordinal 11.
            /// </summary>
            internal DataColumn columnVeiculoProdutoID, columnVeiculoID, columnVeiculoEntradaVeiculoID, columnVeiculoTipoDesmancheID, columnProdutoID, columnNome, columnStatus, columnChassi, columnPlaca, columnRenavam, columnMotor, columnEtiquetaDetran;
            /// <summary>
            /// The integer columns are typed int, so values put into them are converted to int on
            /// assignment and any value that cannot be converted is rejected by the column.
            /// </summary>
            public VeiculosProdutosExcelQuavevanDataTable() {
                this.TableName = "VeiculosProdutosExcelQuavevan";
                this.columnVeiculoProdutoID = base.Columns.Add("VeiculoProdutoID", typeof(int));
                this.columnVeiculoID = base.Columns.Add("VeiculoID", typeof(int));
                this.columnVeiculoEntradaVeiculoID = base.Columns.Add("VeiculoEntradaVeiculoID", typeof(int));
                this.columnVeiculoTipoDesmancheID = base.Columns.Add("VeiculoTipoDesmancheID", typeof(int));
                this.columnProdutoID = base.Columns.Add("ProdutoID", typeof(int));
                this.columnNome = base.Columns.Add("Nome", typeof(string));
                this.columnStatus = base.Columns.Add("Status", typeof(int));
                this.columnChassi = base.Columns.Add("Chassi", typeof(string));
                this.columnPlaca = base.Columns.Add("Placa", typeof(string));
                this.columnRenavam = base.Columns.Add("Renavam", typeof(string));
                this.columnMotor = base.Columns.Add("Motor", typeof(string));
                this.columnEtiquetaDetran = base.Columns.Add("EtiquetaDetran", typeof(string));
            }
            /// <summary>
            /// Same typed indexer pattern as Empresa: bounds are enforced by Rows, then the row is
            /// cast to the typed class.
            /// </summary>
            public VeiculosProdutosExcelQuavevanRow this[int index] { get { return ((VeiculosProdutosExcelQuavevanRow)(this.Rows[index])); } }
            /// <summary>
            /// Keeps Clone and Copy of this table typed.
            /// </summary>
            protected override DataTable CreateInstance() { return new VeiculosProdutosExcelQuavevanDataTable(); }
            /// <summary>
            /// Makes every row of this table a VeiculosProdutosExcelQuavevanRow, which the casts in
            /// the indexer and row constructor depend on.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new VeiculosProdutosExcelQuavevanRow(builder); }
            /// <summary>
            /// Lets row arrays built by the table, such as from Select, hold the typed row class.
            /// </summary>
            protected override Type GetRowType() { return typeof(VeiculosProdutosExcelQuavevanRow); }
        }
        
        public partial class VeiculosProdutosExcelQuavevanRow : DataRow {
            /// <summary>
            /// Owning table, read once so the getters can reach the column fields.
            /// </summary>
            private VeiculosProdutosExcelQuavevanDataTable t;
            internal VeiculosProdutosExcelQuavevanRow(DataRowBuilder rb) : base(rb) { this.t = ((VeiculosProdutosExcelQuavevanDataTable)(this.Table)); }
            /// <summary>
            /// Same DBNull guard as in Empresa, with this table's name in the message, so a failure
            /// shows which of the five tables the value came from.
            /// </summary>
            private object V(DataColumn c) { if (this.IsNull(c)) { throw new StrongTypingException("O valor da coluna '" + c.ColumnName + "' na tabela 'VeiculosProdutosExcelQuavevan' é DBNull.", null); } return this[c]; }
            /// <summary>
            /// Integer getters unbox to int; because V checks for DBNull first, a missing value
            /// gives StrongTypingException rather than an InvalidCastException from the unboxing.
            /// </summary>
            public int VeiculoProdutoID { get { return ((int)(this.V(this.t.columnVeiculoProdutoID))); } }
            public int VeiculoID { get { return ((int)(this.V(this.t.columnVeiculoID))); } }
            public int VeiculoEntradaVeiculoID { get { return ((int)(this.V(this.t.columnVeiculoEntradaVeiculoID))); } }
            public int VeiculoTipoDesmancheID { get { return ((int)(this.V(this.t.columnVeiculoTipoDesmancheID))); } }
            public int ProdutoID { get { return ((int)(this.V(this.t.columnProdutoID))); } }
            public string Nome { get { return ((string)(this.V(this.t.columnNome))); } }
            public int Status { get { return ((int)(this.V(this.t.columnStatus))); } }
            public string Chassi { get { return ((string)(this.V(this.t.columnChassi))); } }
            public string Placa { get { return ((string)(this.V(this.t.columnPlaca))); } }
            public string Renavam { get { return ((string)(this.V(this.t.columnRenavam))); } }
            public string Motor { get { return ((string)(this.V(this.t.columnMotor))); } }
            public string EtiquetaDetran { get { return ((string)(this.V(this.t.columnEtiquetaDetran))); } }
            /// <summary>
            /// Typed null checks exist only for seven of the twelve columns; VeiculoProdutoID,
            /// VeiculoID, ProdutoID, Nome and Status have none, so to test those columns callers
            /// must use the base IsNull with the column, or their getters throw on DBNull.
            /// </summary>
            public bool IsVeiculoEntradaVeiculoIDNull() { return this.IsNull(this.t.columnVeiculoEntradaVeiculoID); }
            public bool IsVeiculoTipoDesmancheIDNull() { return this.IsNull(this.t.columnVeiculoTipoDesmancheID); }
            public bool IsChassiNull() { return this.IsNull(this.t.columnChassi); }
            public bool IsPlacaNull() { return this.IsNull(this.t.columnPlaca); }
            public bool IsRenavamNull() { return this.IsNull(this.t.columnRenavam); }
            public bool IsMotorNull() { return this.IsNull(this.t.columnMotor); }
            public bool IsEtiquetaDetranNull() { return this.IsNull(this.t.columnEtiquetaDetran); }
        }
        
        [Serializable()]
        public partial class VeiculosProdutosRecuperadoraExcelQuavevanDataTable : TypedTableBase<VeiculosProdutosRecuperadoraExcelQuavevanRow> {
            /// <summary>
            /// Sixteen columns: the twelve of the product table plus Marca, Modelo, NumeroNF and
            /// DataNFVenda. EtiquetaDetran is added last, so it sits at ordinal 15 here but 11 in
            /// the other product table, and positional reads cannot be shared between the two.
            /// </summary>
            internal DataColumn columnVeiculoProdutoID, columnVeiculoID, columnVeiculoEntradaVeiculoID, columnVeiculoTipoDesmancheID, columnProdutoID, columnNome, columnStatus, columnChassi, columnPlaca, columnRenavam, columnMotor, columnMarca, columnModelo, columnNumeroNF, columnDataNFVenda, columnEtiquetaDetran;
            public VeiculosProdutosRecuperadoraExcelQuavevanDataTable() {
                this.TableName = "VeiculosProdutosRecuperadoraExcelQuavevan";
                this.columnVeiculoProdutoID = base.Columns.Add("VeiculoProdutoID", typeof(int));
                this.columnVeiculoID = base.Columns.Add("VeiculoID", typeof(int));
                this.columnVeiculoEntradaVeiculoID = base.Columns.Add("VeiculoEntradaVeiculoID", typeof(int));
                this.columnVeiculoTipoDesmancheID = base.Columns.Add("VeiculoTipoDesmancheID", typeof(int));
                this.columnProdutoID = base.Columns.Add("ProdutoID", typeof(int));
                this.columnNome = base.Columns.Add("Nome", typeof(string));
                this.columnStatus = base.Columns.Add("Status", typeof(int));
                this.columnChassi = base.Columns.Add("Chassi", typeof(string));
                this.columnPlaca = base.Columns.Add("Placa", typeof(string));
                this.columnRenavam = base.Columns.Add("Renavam", typeof(string));
                this.columnMotor = base.Columns.Add("Motor", typeof(string));
                this.columnMarca = base.Columns.Add("Marca", typeof(string));
                this.columnModelo = base.Columns.Add("Modelo", typeof(string));
                this.columnNumeroNF = base.Columns.Add("NumeroNF", typeof(string));
                // The only date column of this table; a value set here is stored as DateTime, so
                // the getter can unbox it directly.
                this.columnDataNFVenda = base.Columns.Add("DataNFVenda", typeof(DateTime));
                this.columnEtiquetaDetran = base.Columns.Add("EtiquetaDetran", typeof(string));
            }
            /// <summary>
            /// Typed indexer; bounds are checked by Rows before the cast.
            /// </summary>
            public VeiculosProdutosRecuperadoraExcelQuavevanRow this[int index] { get { return ((VeiculosProdutosRecuperadoraExcelQuavevanRow)(this.Rows[index])); } }
            /// <summary>
            /// Keeps copies of this table typed.
            /// </summary>
            protected override DataTable CreateInstance() { return new VeiculosProdutosRecuperadoraExcelQuavevanDataTable(); }
            /// <summary>
            /// Guarantees each row is the typed class the casts expect.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new VeiculosProdutosRecuperadoraExcelQuavevanRow(builder); }
            /// <summary>
            /// Types the row arrays the table builds.
            /// </summary>
            protected override Type GetRowType() { return typeof(VeiculosProdutosRecuperadoraExcelQuavevanRow); }
        }
        
        public partial class VeiculosProdutosRecuperadoraExcelQuavevanRow : DataRow {
            /// <summary>
            /// Typed owning table for the getters.
            /// </summary>
            private VeiculosProdutosRecuperadoraExcelQuavevanDataTable t;
            internal VeiculosProdutosRecuperadoraExcelQuavevanRow(DataRowBuilder rb) : base(rb) { this.t = ((VeiculosProdutosRecuperadoraExcelQuavevanDataTable)(this.Table)); }
            /// <summary>
            /// DBNull guard naming this table; every getter below goes through it.
            /// </summary>
            private object V(DataColumn c) { if (this.IsNull(c)) { throw new StrongTypingException("O valor da coluna '" + c.ColumnName + "' na tabela 'VeiculosProdutosRecuperadoraExcelQuavevan' é DBNull.", null); } return this[c]; }
            public int VeiculoProdutoID { get { return ((int)(this.V(this.t.columnVeiculoProdutoID))); } }
            public int VeiculoID { get { return ((int)(this.V(this.t.columnVeiculoID))); } }
            public int VeiculoEntradaVeiculoID { get { return ((int)(this.V(this.t.columnVeiculoEntradaVeiculoID))); } }
            public int VeiculoTipoDesmancheID { get { return ((int)(this.V(this.t.columnVeiculoTipoDesmancheID))); } }
            public int ProdutoID { get { return ((int)(this.V(this.t.columnProdutoID))); } }
            public string Nome { get { return ((string)(this.V(this.t.columnNome))); } }
            public int Status { get { return ((int)(this.V(this.t.columnStatus))); } }
            public string Chassi { get { return ((string)(this.V(this.t.columnChassi))); } }
            public string Placa { get { return ((string)(this.V(this.t.columnPlaca))); } }
            public string Renavam { get { return ((string)(this.V(this.t.columnRenavam))); } }
            public string Motor { get { return ((string)(this.V(this.t.columnMotor))); } }
            public string Marca { get { return ((string)(this.V(this.t.columnMarca))); } }
            public string Modelo { get { return ((string)(this.V(this.t.columnModelo))); } }
            public string NumeroNF { get { return ((string)(this.V(this.t.columnNumeroNF))); } }
            /// <summary>
            /// Unboxes the stored DateTime; a DBNull date throws StrongTypingException rather than
            /// returning a default date.
            /// </summary>
            public DateTime DataNFVenda { get { return ((DateTime)(this.V(this.t.columnDataNFVenda))); } }
            public string EtiquetaDetran { get { return ((string)(this.V(this.t.columnEtiquetaDetran))); } }
            /// <summary>
            /// Ten null checks cover the nullable columns; VeiculoProdutoID, VeiculoID, ProdutoID,
            /// Nome, Status and Modelo have no typed check, so Modelo, unlike Marca, has to be
            /// tested through the base IsNull.
            /// </summary>
            public bool IsVeiculoEntradaVeiculoIDNull() { return this.IsNull(this.t.columnVeiculoEntradaVeiculoID); }
            public bool IsVeiculoTipoDesmancheIDNull() { return this.IsNull(this.t.columnVeiculoTipoDesmancheID); }
            public bool IsChassiNull() { return this.IsNull(this.t.columnChassi); }
            public bool IsPlacaNull() { return this.IsNull(this.t.columnPlaca); }
            public bool IsRenavamNull() { return this.IsNull(this.t.columnRenavam); }
            public bool IsMotorNull() { return this.IsNull(this.t.columnMotor); }
            public bool IsMarcaNull() { return this.IsNull(this.t.columnMarca); }
            public bool IsNumeroNFNull() { return this.IsNull(this.t.columnNumeroNF); }
            public bool IsDataNFVendaNull() { return this.IsNull(this.t.columnDataNFVenda); }
            public bool IsEtiquetaDetranNull() { return this.IsNull(this.t.columnEtiquetaDetran); }
        }
        
        [Serializable()]
        public partial class VeiculosExcelQuavevanDataTable : TypedTableBase<VeiculosExcelQuavevanRow> {
            /// <summary>
            /// Fifteen columns: three integers, eight strings and four dates, with no link column
            /// to an entry record; the entry table below repeats these in the same order and
            /// appends one more.
            /// </summary>
            internal DataColumn columnVeiculoID, columnVeiculoTipoDesmancheID, columnTipoCompra, columnChassi, columnPlaca, columnRenavam, columnMotor, columnMarca, columnReferencia, columnNumeroNF, columnEstadoVeic, columnDataNFEntrada, columnDataNFVenda, columnDataBaixa, columnDataCadastro;
            public VeiculosExcelQuavevanDataTable() {
                this.TableName = "VeiculosExcelQuavevan";
                this.columnVeiculoID = base.Columns.Add("VeiculoID", typeof(int));
                this.columnVeiculoTipoDesmancheID = base.Columns.Add("VeiculoTipoDesmancheID", typeof(int));
                this.columnTipoCompra = base.Columns.Add("TipoCompra", typeof(int));
                this.columnChassi = base.Columns.Add("Chassi", typeof(string));
                this.columnPlaca = base.Columns.Add("Placa", typeof(string));
                this.columnRenavam = base.Columns.Add("Renavam", typeof(string));
                this.columnMotor = base.Columns.Add("Motor", typeof(string));
                this.columnMarca = base.Columns.Add("Marca", typeof(string));
                this.columnReferencia = base.Columns.Add("Referencia", typeof(string));
                this.columnNumeroNF = base.Columns.Add("NumeroNF", typeof(string));
                this.columnEstadoVeic = base.Columns.Add("EstadoVeic", typeof(string));
                // The four date columns start here at ordinal 11, in the order DataNFEntrada,
                // DataNFVenda, DataBaixa, DataCadastro; each is stored as DateTime.
                this.columnDataNFEntrada = base.Columns.Add("DataNFEntrada", typeof(DateTime));
                this.columnDataNFVenda = base.Columns.Add("DataNFVenda", typeof(DateTime));
                this.columnDataBaixa = base.Columns.Add("DataBaixa", typeof(DateTime));
                this.columnDataCadastro = base.Columns.Add("DataCadastro", typeof(DateTime));
            }
            /// <summary>
            /// Typed indexer; Rows enforces bounds before the cast.
            /// </summary>
            public VeiculosExcelQuavevanRow this[int index] { get { return ((VeiculosExcelQuavevanRow)(this.Rows[index])); } }
            /// <summary>
            /// Keeps copies of this table typed.
            /// </summary>
            protected override DataTable CreateInstance() { return new VeiculosExcelQuavevanDataTable(); }
            /// <summary>
            /// Makes every row the typed class the casts depend on.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new VeiculosExcelQuavevanRow(builder); }
            /// <summary>
            /// Types the row arrays the table builds.
            /// </summary>
            protected override Type GetRowType() { return typeof(VeiculosExcelQuavevanRow); }
        }
        
        public partial class VeiculosExcelQuavevanRow : DataRow {
            /// <summary>
            /// Typed owning table for the getters.
            /// </summary>
            private VeiculosExcelQuavevanDataTable t;
            internal VeiculosExcelQuavevanRow(DataRowBuilder rb) : base(rb) { this.t = ((VeiculosExcelQuavevanDataTable)(this.Table)); }
            /// <summary>
            /// DBNull guard naming this table; every getter reads through it.
            /// </summary>
            private object V(DataColumn c) { if (this.IsNull(c)) { throw new StrongTypingException("O valor da coluna '" + c.ColumnName + "' na tabela 'VeiculosExcelQuavevan' é DBNull.", null); } return this[c]; }
            public int VeiculoID { get { return ((int)(this.V(this.t.columnVeiculoID))); } }
            public int VeiculoTipoDesmancheID { get { return ((int)(this.V(this.t.columnVeiculoTipoDesmancheID))); } }
            /// <summary>
            /// TipoCompra is read as int; a non-null value comes back unboxed, a DBNull one throws
            /// from V.
            /// </summary>
            public int TipoCompra { get { return ((int)(this.V(this.t.columnTipoCompra))); } }
            public string Chassi { get { return ((string)(this.V(this.t.columnChassi))); } }
            public string Placa { get { return ((string)(this.V(this.t.columnPlaca))); } }
            public string Renavam { get { return ((string)(this.V(this.t.columnRenavam))); } }
            public string Motor { get { return ((string)(this.V(this.t.columnMotor))); } }
            public string Marca { get { return ((string)(this.V(this.t.columnMarca))); } }
            public string Referencia { get { return ((string)(this.V(this.t.columnReferencia))); } }
            public string NumeroNF { get { return ((string)(this.V(this.t.columnNumeroNF))); } }
            public string EstadoVeic { get { return ((string)(this.V(this.t.columnEstadoVeic))); } }
            /// <summary>
            /// Each date getter returns the stored DateTime or throws on DBNull, so callers never
            /// get a placeholder date from a missing value.
            /// </summary>
            public DateTime DataNFEntrada { get { return ((DateTime)(this.V(this.t.columnDataNFEntrada))); } }
            public DateTime DataNFVenda { get { return ((DateTime)(this.V(this.t.columnDataNFVenda))); } }
            public DateTime DataBaixa { get { return ((DateTime)(this.V(this.t.columnDataBaixa))); } }
            public DateTime DataCadastro { get { return ((DateTime)(this.V(this.t.columnDataCadastro))); } }
            /// <summary>
            /// Twelve of the fifteen columns have a typed null check; VeiculoID, TipoCompra and
            /// DataCadastro do not, so those three must be tested through the base IsNull if they
            /// can be missing.
            /// </summary>
            public bool IsVeiculoTipoDesmancheIDNull() { return this.IsNull(this.t.columnVeiculoTipoDesmancheID); }
            public bool IsChassiNull() { return this.IsNull(this.t.columnChassi); }
            public bool IsPlacaNull() { return this.IsNull(this.t.columnPlaca); }
            public bool IsRenavamNull() { return this.IsNull(this.t.columnRenavam); }
            public bool IsMotorNull() { return this.IsNull(this.t.columnMotor); }
            public bool IsMarcaNull() { return this.IsNull(this.t.columnMarca); }
            public bool IsReferenciaNull() { return this.IsNull(this.t.columnReferencia); }
            public bool IsNumeroNFNull() { return this.IsNull(this.t.columnNumeroNF); }
            public bool IsEstadoVeicNull() { return this.IsNull(this.t.columnEstadoVeic); }
            public bool IsDataNFEntradaNull() { return this.IsNull(this.t.columnDataNFEntrada); }
            public bool IsDataNFVendaNull() { return this.IsNull(this.t.columnDataNFVenda); }
            public bool IsDataBaixaNull() { return this.IsNull(this.t.columnDataBaixa); }
        }
        
        [Serializable()]
        public partial class VeiculosEntradaExcelQuavevanDataTable : TypedTableBase<VeiculosEntradaExcelQuavevanRow> {
            /// <summary>
            /// Same fifteen columns in the same order as the vehicle table, with
            /// VeiculoEntradaVeiculoID appended at ordinal 15, so the first fifteen positions line
            /// up between the two vehicle tables.
            /// </summary>
            internal DataColumn columnVeiculoID, columnVeiculoTipoDesmancheID, columnTipoCompra, columnChassi, columnPlaca, columnRenavam, columnMotor, columnMarca, columnReferencia, columnNumeroNF, columnEstadoVeic, columnDataNFEntrada, columnDataNFVenda, columnDataBaixa, columnDataCadastro, columnVeiculoEntradaVeiculoID;
            public VeiculosEntradaExcelQuavevanDataTable() {
                this.TableName = "VeiculosEntradaExcelQuavevan";
                this.columnVeiculoID = base.Columns.Add("VeiculoID", typeof(int));
                this.columnVeiculoTipoDesmancheID = base.Columns.Add("VeiculoTipoDesmancheID", typeof(int));
                this.columnTipoCompra = base.Columns.Add("TipoCompra", typeof(int));
                this.columnChassi = base.Columns.Add("Chassi", typeof(string));
                this.columnPlaca = base.Columns.Add("Placa", typeof(string));
                this.columnRenavam = base.Columns.Add("Renavam", typeof(string));
                this.columnMotor = base.Columns.Add("Motor", typeof(string));
                this.columnMarca = base.Columns.Add("Marca", typeof(string));
                this.columnReferencia = base.Columns.Add("Referencia", typeof(string));
                this.columnNumeroNF = base.Columns.Add("NumeroNF", typeof(string));
                this.columnEstadoVeic = base.Columns.Add("EstadoVeic", typeof(string));
                this.columnDataNFEntrada = base.Columns.Add("DataNFEntrada", typeof(DateTime));
                this.columnDataNFVenda = base.Columns.Add("DataNFVenda", typeof(DateTime));
                this.columnDataBaixa = base.Columns.Add("DataBaixa", typeof(DateTime));
                this.columnDataCadastro = base.Columns.Add("DataCadastro", typeof(DateTime));
                // Added last so the shared columns keep their positions; moving it would shift the
                // ordinal of no other column only if it stays at the end.
                this.columnVeiculoEntradaVeiculoID = base.Columns.Add("VeiculoEntradaVeiculoID", typeof(int));
            }
            /// <summary>
            /// Typed indexer; Rows enforces bounds before the cast.
            /// </summary>
            public VeiculosEntradaExcelQuavevanRow this[int index] { get { return ((VeiculosEntradaExcelQuavevanRow)(this.Rows[index])); } }
            /// <summary>
            /// Keeps copies of this table typed.
            /// </summary>
            protected override DataTable CreateInstance() { return new VeiculosEntradaExcelQuavevanDataTable(); }
            /// <summary>
            /// Makes every row the typed class the casts depend on.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new VeiculosEntradaExcelQuavevanRow(builder); }
            /// <summary>
            /// Types the row arrays the table builds.
            /// </summary>
            protected override Type GetRowType() { return typeof(VeiculosEntradaExcelQuavevanRow); }
        }
        
        public partial class VeiculosEntradaExcelQuavevanRow : DataRow {
            /// <summary>
            /// Typed owning table for the getters.
            /// </summary>
            private VeiculosEntradaExcelQuavevanDataTable t;
            internal VeiculosEntradaExcelQuavevanRow(DataRowBuilder rb) : base(rb) { this.t = ((VeiculosEntradaExcelQuavevanDataTable)(this.Table)); }
            /// <summary>
            /// DBNull guard naming this table; every getter reads through it.
            /// </summary>
            private object V(DataColumn c) { if (this.IsNull(c)) { throw new StrongTypingException("O valor da coluna '" + c.ColumnName + "' na tabela 'VeiculosEntradaExcelQuavevan' é DBNull.", null); } return this[c]; }
            public int VeiculoID { get { return ((int)(this.V(this.t.columnVeiculoID))); } }
            public int VeiculoTipoDesmancheID { get { return ((int)(this.V(this.t.columnVeiculoTipoDesmancheID))); } }
            public int TipoCompra { get { return ((int)(this.V(this.t.columnTipoCompra))); } }
            public string Chassi { get { return ((string)(this.V(this.t.columnChassi))); } }
            public string Placa { get { return ((string)(this.V(this.t.columnPlaca))); } }
            public string Renavam { get { return ((string)(this.V(this.t.columnRenavam))); } }
            public string Motor { get { return ((string)(this.V(this.t.columnMotor))); } }
            public string Marca { get { return ((string)(this.V(this.t.columnMarca))); } }
            public string Referencia { get { return ((string)(this.V(this.t.columnReferencia))); } }
            public string NumeroNF { get { return ((string)(this.V(this.t.columnNumeroNF))); } }
            public string EstadoVeic { get { return ((string)(this.V(this.t.columnEstadoVeic))); } }
            public DateTime DataNFEntrada { get { return ((DateTime)(this.V(this.t.columnDataNFEntrada))); } }
            public DateTime DataNFVenda { get { return ((DateTime)(this.V(this.t.columnDataNFVenda))); } }
            public DateTime DataBaixa { get { return ((DateTime)(this.V(this.t.columnDataBaixa))); } }
            public DateTime DataCadastro { get { return ((DateTime)(this.V(this.t.columnDataCadastro))); } }
            /// <summary>
            /// The appended link column is read like the other integers: unboxed when set,
            /// StrongTypingException when DBNull.
            /// </summary>
            public int VeiculoEntradaVeiculoID { get { return ((int)(this.V(this.t.columnVeiculoEntradaVeiculoID))); } }
            /// <summary>
            /// Thirteen typed null checks, the twelve of the vehicle table plus one for the link
            /// column; VeiculoID, TipoCompra and DataCadastro still have none.
            /// </summary>
            public bool IsVeiculoTipoDesmancheIDNull() { return this.IsNull(this.t.columnVeiculoTipoDesmancheID); }
            public bool IsChassiNull() { return this.IsNull(this.t.columnChassi); }
            public bool IsPlacaNull() { return this.IsNull(this.t.columnPlaca); }
            public bool IsRenavamNull() { return this.IsNull(this.t.columnRenavam); }
            public bool IsMotorNull() { return this.IsNull(this.t.columnMotor); }
            public bool IsMarcaNull() { return this.IsNull(this.t.columnMarca); }
            public bool IsReferenciaNull() { return this.IsNull(this.t.columnReferencia); }
            public bool IsNumeroNFNull() { return this.IsNull(this.t.columnNumeroNF); }
            public bool IsEstadoVeicNull() { return this.IsNull(this.t.columnEstadoVeic); }
            public bool IsDataNFEntradaNull() { return this.IsNull(this.t.columnDataNFEntrada); }
            public bool IsDataNFVendaNull() { return this.IsNull(this.t.columnDataNFVenda); }
            public bool IsDataBaixaNull() { return this.IsNull(this.t.columnDataBaixa); }
            /// <summary>
            /// Check this before reading VeiculoEntradaVeiculoID, since that getter throws when the
            /// link column is DBNull.
            /// </summary>
            public bool IsVeiculoEntradaVeiculoIDNull() { return this.IsNull(this.t.columnVeiculoEntradaVeiculoID); }
        }
    }
}

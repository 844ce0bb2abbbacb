// Typed DataSet of the ServNFS_e_DSF web reference (generated style, only the tables and columns the program uses).
namespace NF_e.ServidorNFSe {
    using System;
    using System.Data;
    
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("NFSE")]
    public partial class NFSE : DataSet {
        /// <summary>
        /// Each field holds one of the four typed tables that the constructor creates. The typed
        /// properties return these fields directly rather than looking a table up in Tables by
        /// name, so callers always get the same table object for the life of this DataSet.
        /// </summary>
        private tab_nfse_EnviarDeclaracaoDataTable tabletab_nfse_EnviarDeclaracao; private tab_nfse_RPSRemessaDataTable tabletab_nfse_RPSRemessa; private tab_nfse_RPSItemDataTable tabletab_nfse_RPSItem; private tab_nfse_RPSDeducaoDataTable tabletab_nfse_RPSDeducao;
        /// <summary>
        /// Builds an empty DataSet whose four tables have their columns already defined. No rows
        /// are loaded here, and no DataRelation, primary key or unique constraint is added between
        /// the tables.
        /// </summary>
        public NFSE() {
            this.DataSetName = "NFSE";
            // This namespace string is the one the DataSet writes into, and expects from, XML
            // produced or read through WriteXml, ReadXml or XML serialization.
            this.Namespace = "http://tempuri.org/NFSE.xsd";
            // Each table is created and then added to Tables. The order of these four lines fixes
            // the Tables indices: EnviarDeclaracao at 0, RPSRemessa at 1, RPSItem at 2 and
            // RPSDeducao at 3. Code that indexes Tables by number depends on this order.
            this.tabletab_nfse_EnviarDeclaracao = new tab_nfse_EnviarDeclaracaoDataTable(); base.Tables.Add(this.tabletab_nfse_EnviarDeclaracao);
            this.tabletab_nfse_RPSRemessa = new tab_nfse_RPSRemessaDataTable(); base.Tables.Add(this.tabletab_nfse_RPSRemessa);
            this.tabletab_nfse_RPSItem = new tab_nfse_RPSItemDataTable(); base.Tables.Add(this.tabletab_nfse_RPSItem);
            this.tabletab_nfse_RPSDeducao = new tab_nfse_RPSDeducaoDataTable(); base.Tables.Add(this.tabletab_nfse_RPSDeducao);
        }
        /// <summary>
        /// These properties give typed access to the tables. They do the same job as
        /// Tables["tab_nfse_..."] but need no cast.
        /// </summary>
        public tab_nfse_EnviarDeclaracaoDataTable tab_nfse_EnviarDeclaracao { get { return this.tabletab_nfse_EnviarDeclaracao; } }
        public tab_nfse_RPSRemessaDataTable tab_nfse_RPSRemessa { get { return this.tabletab_nfse_RPSRemessa; } }
        public tab_nfse_RPSItemDataTable tab_nfse_RPSItem { get { return this.tabletab_nfse_RPSItem; } }
        public tab_nfse_RPSDeducaoDataTable tab_nfse_RPSDeducao { get { return this.tabletab_nfse_RPSDeducao; } }
        
        [Serializable()]
        public partial class tab_nfse_EnviarDeclaracaoDataTable : TypedTableBase<tab_nfse_EnviarDeclaracaoRow> {
            /// <summary>
            /// The column fields are internal so that the matching row class can index values by
            /// DataColumn instead of by name. They are assigned only in the constructor.
            /// </summary>
            internal DataColumn columnEnviarDeclaracaoID, columnpNumeroLote, columnCodCidade, columnCpfCnpjEmitente, columnRazaoSocial, columnAmbiente;
            /// <summary>
            /// Columns.Add(name, type) leaves AllowDBNull on, sets no default value and no key.
            /// Every row made by NewRow therefore starts with DBNull in all six columns. Duplicate
            /// IDs are also accepted, because nothing here makes a column unique.
            /// </summary>
            public tab_nfse_EnviarDeclaracaoDataTable() {
                this.TableName = "tab_nfse_EnviarDeclaracao";
                this.columnEnviarDeclaracaoID = base.Columns.Add("EnviarDeclaracaoID", typeof(int));
                this.columnpNumeroLote = base.Columns.Add("pNumeroLote", typeof(int));
                this.columnCodCidade = base.Columns.Add("CodCidade", typeof(int));
                this.columnCpfCnpjEmitente = base.Columns.Add("CpfCnpjEmitente", typeof(string));
                this.columnRazaoSocial = base.Columns.Add("RazaoSocial", typeof(string));
                this.columnAmbiente = base.Columns.Add("Ambiente", typeof(int));
            }
            /// <summary>
            /// Casts the row at the given position to the typed row class. An index outside
            /// 0..Count-1 throws from the underlying Rows collection.
            /// </summary>
            public tab_nfse_EnviarDeclaracaoRow this[int index] { get { return ((tab_nfse_EnviarDeclaracaoRow)(this.Rows[index])); } }
            /// <summary>
            /// Attaches a row made by the matching New...Row method. Adding the same row twice, or
            /// a row that belongs to another table, makes Rows.Add throw.
            /// </summary>
            public void Addtab_nfse_EnviarDeclaracaoRow(tab_nfse_EnviarDeclaracaoRow row) { this.Rows.Add(row); }
            /// <summary>
            /// Returns a detached row built through NewRowFromBuilder. It does not appear in Rows
            /// until it is passed to Add...Row, and until its properties are set every getter
            /// throws.
            /// </summary>
            public tab_nfse_EnviarDeclaracaoRow Newtab_nfse_EnviarDeclaracaoRow() { return ((tab_nfse_EnviarDeclaracaoRow)(this.NewRow())); }
            /// <summary>
            /// DataTable calls this from Clone and Copy, so copies of this table are of the typed
            /// class rather than a plain DataTable.
            /// </summary>
            protected override DataTable CreateInstance() { return new tab_nfse_EnviarDeclaracaoDataTable(); }
            /// <summary>
            /// DataTable calls this from NewRow. This is what makes NewRow return the typed row,
            /// and it is why the cast in New...Row succeeds.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tab_nfse_EnviarDeclaracaoRow(builder); }
            /// <summary>
            /// Tells DataTable which row class to use when it builds arrays of rows for this table.
            /// </summary>
            protected override Type GetRowType() { return typeof(tab_nfse_EnviarDeclaracaoRow); }
        }
        
        public partial class tab_nfse_EnviarDeclaracaoRow : DataRow {
            /// <summary>
            /// Caches the owning table so each property can reach its DataColumn fields without a
            /// cast on every access.
            /// </summary>
            private tab_nfse_EnviarDeclaracaoDataTable t;
            /// <summary>
            /// Only DataTable can call this, through NewRowFromBuilder, so Table is always a
            /// tab_nfse_EnviarDeclaracaoDataTable here and the cast holds.
            /// </summary>
            internal tab_nfse_EnviarDeclaracaoRow(DataRowBuilder rb) : base(rb) { this.t = ((tab_nfse_EnviarDeclaracaoDataTable)(this.Table)); }
            /// <summary>
            /// Shared guard for every getter: a DBNull cell throws StrongTypingException whose
            /// message names the column and the table, instead of failing later with an invalid
            /// cast. For example, a new row with only pNumeroLote = 7 set throws on reading
            /// RazaoSocial.
            /// </summary>
            private object V(DataColumn c) { if (this.IsNull(c)) { throw new StrongTypingException("O valor da coluna '" + c.ColumnName + "' na tabela 'tab_nfse_EnviarDeclaracao' é DBNull.", null); } return this[c]; }
            /// <summary>
            /// Each getter goes through V, so reading a column that was never set throws. Each
            /// setter writes straight into the row's current value. EnviarDeclaracaoID and
            /// pNumeroLote have no Is...Null helper, so they must be set before they are read.
            /// </summary>
            public int EnviarDeclaracaoID { get { return ((int)(this.V(this.t.columnEnviarDeclaracaoID))); } set { this[this.t.columnEnviarDeclaracaoID] = value; } }
            public int pNumeroLote { get { return ((int)(this.V(this.t.columnpNumeroLote))); } set { this[this.t.columnpNumeroLote] = value; } }
            public int CodCidade { get { return ((int)(this.V(this.t.columnCodCidade))); } set { this[this.t.columnCodCidade] = value; } }
            public string CpfCnpjEmitente { get { return ((string)(this.V(this.t.columnCpfCnpjEmitente))); } set { this[this.t.columnCpfCnpjEmitente] = value; } }
            public string RazaoSocial { get { return ((string)(this.V(this.t.columnRazaoSocial))); } set { this[this.t.columnRazaoSocial] = value; } }
            public int Ambiente { get { return ((int)(this.V(this.t.columnAmbiente))); } set { this[this.t.columnAmbiente] = value; } }
            /// <summary>
            /// These four checks let callers test a column before calling its getter, which would
            /// otherwise throw on DBNull. They cover CodCidade, CpfCnpjEmitente, RazaoSocial and
            /// Ambiente only.
            /// </summary>
            public bool IsCodCidadeNull() { return this.IsNull(this.t.columnCodCidade); }
            public bool IsCpfCnpjEmitenteNull() { return this.IsNull(this.t.columnCpfCnpjEmitente); }
            public bool IsRazaoSocialNull() { return this.IsNull(this.t.columnRazaoSocial); }
            public bool IsAmbienteNull() { return this.IsNull(this.t.columnAmbiente); }
        }
        
        [Serializable()]
        public partial class tab_nfse_RPSRemessaDataTable : TypedTableBase<tab_nfse_RPSRemessaRow> {
            /// <summary>
            /// Holds the 56 columns of one RPS header row. The prestador, tomador, substitution,
            /// tax and total columns are all independent cells with no expressions or defaults.
            /// </summary>
            internal DataColumn columnRPSRemessaID, columnid_origem, columnInscricaoMunicipalPrestador, columnRazaoSocialPrestador, columnTipoRPS, columnSerieRPS, columnNumeroRPS, columnNumeroNF, columnDataEmissaoRPS, columnSituacaoRPS, columnSerieRPSSubstituido, columnNumeroRPSSubstituido, columnNumeroNFSeSubstituida, columnDataEmissaoNFSeSubstituida, columnSeriePrestacao, columnInscricaoMunicipalTomador, columnCPFCNPJTomador, columnRazaoSocialTomador, columnTipoLogradouroTomador, columnLogradouroTomador, columnNumeroEnderecoTomador, columnTipoBairroTomador, columnBairroTomador, columnCidadeTomador, columnCidadeTomadorDescricao, columnCEPTomador, columnEmailTomador, columnTomadorUF, columnCodigoAtividade, columnAliquotaAtividade, columnTipoRecolhimento, columnMunicipioPrestacao, columnMunicipioPrestacaoDescricao, columnOperacao, columnTributacao, columnValorPIS, columnValorCOFINS, columnValorINSS, columnValorIR, columnValorCSLL, columnAliquotaPIS, columnAliquotaCOFINS, columnAliquotaINSS, columnAliquotaIR, columnAliquotaCSLL, columnDescricaoRPS, columnDDDPrestador, columnTelefonePrestador, columnDDDTomador, columnTelefoneTomador, columnMotCancelamento, columnValorTotalRPS, columnAliquota, columnValorTotalBaseCalc, columnValorTotalISS, columnOutrasInfo;
            /// <summary>
            /// As in the other tables, the column order below is the ordinal order, and every new
            /// row starts with DBNull in all columns.
            /// </summary>
            public tab_nfse_RPSRemessaDataTable() {
                this.TableName = "tab_nfse_RPSRemessa";
                // RPSRemessaID is also a column of the item and deduction tables. Only equal
                // values connect those rows to a header row here, so callers must keep the IDs
                // matching themselves.
                this.columnRPSRemessaID = base.Columns.Add("RPSRemessaID", typeof(int));
                this.columnid_origem = base.Columns.Add("id_origem", typeof(int));
                this.columnInscricaoMunicipalPrestador = base.Columns.Add("InscricaoMunicipalPrestador", typeof(string));
                this.columnRazaoSocialPrestador = base.Columns.Add("RazaoSocialPrestador", typeof(string));
                this.columnTipoRPS = base.Columns.Add("TipoRPS", typeof(string));
                this.columnSerieRPS = base.Columns.Add("SerieRPS", typeof(string));
                // NumeroRPS and the substitution numbers are int columns, while NumeroNF is a
                // string. Assigning through the typed properties keeps these types as declared.
                this.columnNumeroRPS = base.Columns.Add("NumeroRPS", typeof(int));
                this.columnNumeroNF = base.Columns.Add("NumeroNF", typeof(string));
                // DataEmissaoRPS and DataEmissaoNFSeSubstituida hold DateTime values. Their
                // getters throw while the cell is DBNull, and DateTime has no null form to return
                // instead.
                this.columnDataEmissaoRPS = base.Columns.Add("DataEmissaoRPS", typeof(DateTime));
                this.columnSituacaoRPS = base.Columns.Add("SituacaoRPS", typeof(string));
                this.columnSerieRPSSubstituido = base.Columns.Add("SerieRPSSubstituido", typeof(string));
                this.columnNumeroRPSSubstituido = base.Columns.Add("NumeroRPSSubstituido", typeof(int));
                this.columnNumeroNFSeSubstituida = base.Columns.Add("NumeroNFSeSubstituida", typeof(int));
                this.columnDataEmissaoNFSeSubstituida = base.Columns.Add("DataEmissaoNFSeSubstituida", typeof(DateTime));
                this.columnSeriePrestacao = base.Columns.Add("SeriePrestacao", typeof(string));
                this.columnInscricaoMunicipalTomador = base.Columns.Add("InscricaoMunicipalTomador", typeof(string));
                this.columnCPFCNPJTomador = base.Columns.Add("CPFCNPJTomador", typeof(string));
                this.columnRazaoSocialTomador = base.Columns.Add("RazaoSocialTomador", typeof(string));
                this.columnTipoLogradouroTomador = base.Columns.Add("TipoLogradouroTomador", typeof(string));
                this.columnLogradouroTomador = base.Columns.Add("LogradouroTomador", typeof(string));
                this.columnNumeroEnderecoTomador = base.Columns.Add("NumeroEnderecoTomador", typeof(string));
                this.columnTipoBairroTomador = base.Columns.Add("TipoBairroTomador", typeof(string));
                this.columnBairroTomador = base.Columns.Add("BairroTomador", typeof(string));
                this.columnCidadeTomador = base.Columns.Add("CidadeTomador", typeof(string));
                this.columnCidadeTomadorDescricao = base.Columns.Add("CidadeTomadorDescricao", typeof(string));
                this.columnCEPTomador = base.Columns.Add("CEPTomador", typeof(string));
                this.columnEmailTomador = base.Columns.Add("EmailTomador", typeof(string));
                this.columnTomadorUF = base.Columns.Add("TomadorUF", typeof(string));
                this.columnCodigoAtividade = base.Columns.Add("CodigoAtividade", typeof(string));
                // Rates and amounts use decimal so that values such as 2.5 or 0.65 are stored
                // without binary rounding.
                this.columnAliquotaAtividade = base.Columns.Add("AliquotaAtividade", typeof(decimal));
                this.columnTipoRecolhimento = base.Columns.Add("TipoRecolhimento", typeof(string));
                this.columnMunicipioPrestacao = base.Columns.Add("MunicipioPrestacao", typeof(string));
                this.columnMunicipioPrestacaoDescricao = base.Columns.Add("MunicipioPrestacaoDescricao", typeof(string));
                this.columnOperacao = base.Columns.Add("Operacao", typeof(string));
                this.columnTributacao = base.Columns.Add("Tributacao", typeof(string));
                // Each tax amount and its rate are separate cells, and no column Expression links
                // them. Setting AliquotaPIS to 0.65 leaves ValorPIS at DBNull until the caller
                // sets it, for example to 6.50 on a base of 1000.
                this.columnValorPIS = base.Columns.Add("ValorPIS", typeof(decimal));
                this.columnValorCOFINS = base.Columns.Add("ValorCOFINS", typeof(decimal));
                this.columnValorINSS = base.Columns.Add("ValorINSS", typeof(decimal));
                this.columnValorIR = base.Columns.Add("ValorIR", typeof(decimal));
                this.columnValorCSLL = base.Columns.Add("ValorCSLL", typeof(decimal));
                this.columnAliquotaPIS = base.Columns.Add("AliquotaPIS", typeof(decimal));
                this.columnAliquotaCOFINS = base.Columns.Add("AliquotaCOFINS", typeof(decimal));
                this.columnAliquotaINSS = base.Columns.Add("AliquotaINSS", typeof(decimal));
                this.columnAliquotaIR = base.Columns.Add("AliquotaIR", typeof(decimal));
                this.columnAliquotaCSLL = base.Columns.Add("AliquotaCSLL", typeof(decimal));
                this.columnDescricaoRPS = base.Columns.Add("DescricaoRPS", typeof(string));
                this.columnDDDPrestador = base.Columns.Add("DDDPrestador", typeof(string));
                this.columnTelefonePrestador = base.Columns.Add("TelefonePrestador", typeof(string));
                this.columnDDDTomador = base.Columns.Add("DDDTomador", typeof(string));
                this.columnTelefoneTomador = base.Columns.Add("TelefoneTomador", typeof(string));
                this.columnMotCancelamento = base.Columns.Add("MotCancelamento", typeof(string));
                // ValorTotalRPS, Aliquota, ValorTotalBaseCalc and ValorTotalISS are not derived
                // from one another or from the item rows. A base of 1000 and Aliquota 5 give no
                // ValorTotalISS unless 50 is written into it.
                this.columnValorTotalRPS = base.Columns.Add("ValorTotalRPS", typeof(decimal));
                this.columnAliquota = base.Columns.Add("Aliquota", typeof(decimal));
                this.columnValorTotalBaseCalc = base.Columns.Add("ValorTotalBaseCalc", typeof(decimal));
                this.columnValorTotalISS = base.Columns.Add("ValorTotalISS", typeof(decimal));
                this.columnOutrasInfo = base.Columns.Add("OutrasInfo", typeof(string));
            }
            /// <summary>
            /// Typed positional access, with the same range behaviour as the other tables'
            /// indexers.
            /// </summary>
            public tab_nfse_RPSRemessaRow this[int index] { get { return ((tab_nfse_RPSRemessaRow)(this.Rows[index])); } }
            /// <summary>
            /// Attaches a header row made by Newtab_nfse_RPSRemessaRow. Nothing checks that its
            /// RPSRemessaID is unused.
            /// </summary>
            public void Addtab_nfse_RPSRemessaRow(tab_nfse_RPSRemessaRow row) { this.Rows.Add(row); }
            /// <summary>
            /// The returned row is detached and all-DBNull, so every column that will be read later
            /// must be set first.
            /// </summary>
            public tab_nfse_RPSRemessaRow Newtab_nfse_RPSRemessaRow() { return ((tab_nfse_RPSRemessaRow)(this.NewRow())); }
            /// <summary>
            /// Lets Clone and Copy produce this typed table class.
            /// </summary>
            protected override DataTable CreateInstance() { return new tab_nfse_RPSRemessaDataTable(); }
            /// <summary>
            /// Makes NewRow produce tab_nfse_RPSRemessaRow objects.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tab_nfse_RPSRemessaRow(builder); }
            /// <summary>
            /// Gives DataTable the row class to use for row arrays of this table.
            /// </summary>
            protected override Type GetRowType() { return typeof(tab_nfse_RPSRemessaRow); }
        }
        
        public partial class tab_nfse_RPSRemessaRow : DataRow {
            /// <summary>
            /// Owning table, cached once so the many property accessors can use its column fields.
            /// </summary>
            private tab_nfse_RPSRemessaDataTable t;
            /// <summary>
            /// Reached only through NewRowFromBuilder, so the cast to the RPS header table always
            /// holds.
            /// </summary>
            internal tab_nfse_RPSRemessaRow(DataRowBuilder rb) : base(rb) { this.t = ((tab_nfse_RPSRemessaDataTable)(this.Table)); }
            /// <summary>
            /// Same DBNull guard as in the other row classes; the message names the column and
            /// tab_nfse_RPSRemessa.
            /// </summary>
            private object V(DataColumn c) { if (this.IsNull(c)) { throw new StrongTypingException("O valor da coluna '" + c.ColumnName + "' na tabela 'tab_nfse_RPSRemessa' é DBNull.", null); } return this[c]; }
            /// <summary>
            /// Like every getter in this class, this throws StrongTypingException while its cell is
            /// DBNull. Each setter stores the value in the row without any validation.
            /// </summary>
            public int RPSRemessaID { get { return ((int)(this.V(this.t.columnRPSRemessaID))); } set { this[this.t.columnRPSRemessaID] = value; } }
            public int id_origem { get { return ((int)(this.V(this.t.columnid_origem))); } set { this[this.t.columnid_origem] = value; } }
            public string InscricaoMunicipalPrestador { get { return ((string)(this.V(this.t.columnInscricaoMunicipalPrestador))); } set { this[this.t.columnInscricaoMunicipalPrestador] = value; } }
            public string RazaoSocialPrestador { get { return ((string)(this.V(this.t.columnRazaoSocialPrestador))); } set { this[this.t.columnRazaoSocialPrestador] = value; } }
            public string TipoRPS { get { return ((string)(this.V(this.t.columnTipoRPS))); } set { this[this.t.columnTipoRPS] = value; } }
            public string SerieRPS { get { return ((string)(this.V(this.t.columnSerieRPS))); } set { this[this.t.columnSerieRPS] = value; } }
            public int NumeroRPS { get { return ((int)(this.V(this.t.columnNumeroRPS))); } set { this[this.t.columnNumeroRPS] = value; } }
            public string NumeroNF { get { return ((string)(this.V(this.t.columnNumeroNF))); } set { this[this.t.columnNumeroNF] = value; } }
            /// <summary>
            /// The cast unboxes the stored DateTime and follows the same DBNull guard as the other
            /// getters.
            /// </summary>
            public DateTime DataEmissaoRPS { get { return ((DateTime)(this.V(this.t.columnDataEmissaoRPS))); } set { this[this.t.columnDataEmissaoRPS] = value; } }
            public string SituacaoRPS { get { return ((string)(this.V(this.t.columnSituacaoRPS))); } set { this[this.t.columnSituacaoRPS] = value; } }
            public string SerieRPSSubstituido { get { return ((string)(this.V(this.t.columnSerieRPSSubstituido))); } set { this[this.t.columnSerieRPSSubstituido] = value; } }
            public int NumeroRPSSubstituido { get { return ((int)(this.V(this.t.columnNumeroRPSSubstituido))); } set { this[this.t.columnNumeroRPSSubstituido] = value; } }
            public int NumeroNFSeSubstituida { get { return ((int)(this.V(this.t.columnNumeroNFSeSubstituida))); } set { this[this.t.columnNumeroNFSeSubstituida] = value; } }
            public DateTime DataEmissaoNFSeSubstituida { get { return ((DateTime)(this.V(this.t.columnDataEmissaoNFSeSubstituida))); } set { this[this.t.columnDataEmissaoNFSeSubstituida] = value; } }
            public string SeriePrestacao { get { return ((string)(this.V(this.t.columnSeriePrestacao))); } set { this[this.t.columnSeriePrestacao] = value; } }
            public string InscricaoMunicipalTomador { get { return ((string)(this.V(this.t.columnInscricaoMunicipalTomador))); } set { this[this.t.columnInscricaoMunicipalTomador] = value; } }
            public string CPFCNPJTomador { get { return ((string)(this.V(this.t.columnCPFCNPJTomador))); } set { this[this.t.columnCPFCNPJTomador] = value; } }
            public string RazaoSocialTomador { get { return ((string)(this.V(this.t.columnRazaoSocialTomador))); } set { this[this.t.columnRazaoSocialTomador] = value; } }
            public string TipoLogradouroTomador { get { return ((string)(this.V(this.t.columnTipoLogradouroTomador))); } set { this[this.t.columnTipoLogradouroTomador] = value; } }
            public string LogradouroTomador { get { return ((string)(this.V(this.t.columnLogradouroTomador))); } set { this[this.t.columnLogradouroTomador] = value; } }
            public string NumeroEnderecoTomador { get { return ((string)(this.V(this.t.columnNumeroEnderecoTomador))); } set { this[this.t.columnNumeroEnderecoTomador] = value; } }
            public string TipoBairroTomador { get { return ((string)(this.V(this.t.columnTipoBairroTomador))); } set { this[this.t.columnTipoBairroTomador] = value; } }
            public string BairroTomador { get { return ((string)(this.V(this.t.columnBairroTomador))); } set { this[this.t.columnBairroTomador] = value; } }
            public string CidadeTomador { get { return ((string)(this.V(this.t.columnCidadeTomador))); } set { this[this.t.columnCidadeTomador] = value; } }
            public string CidadeTomadorDescricao { get { return ((string)(this.V(this.t.columnCidadeTomadorDescricao))); } set { this[this.t.columnCidadeTomadorDescricao] = value; } }
            public string CEPTomador { get { return ((string)(this.V(this.t.columnCEPTomador))); } set { this[this.t.columnCEPTomador] = value; } }
            public string EmailTomador { get { return ((string)(this.V(this.t.columnEmailTomador))); } set { this[this.t.columnEmailTomador] = value; } }
            public string TomadorUF { get { return ((string)(this.V(this.t.columnTomadorUF))); } set { this[this.t.columnTomadorUF] = value; } }
            public string CodigoAtividade { get { return ((string)(this.V(this.t.columnCodigoAtividade))); } set { this[this.t.columnCodigoAtividade] = value; } }
            public decimal AliquotaAtividade { get { return ((decimal)(this.V(this.t.columnAliquotaAtividade))); } set { this[this.t.columnAliquotaAtividade] = value; } }
            public string TipoRecolhimento { get { return ((string)(this.V(this.t.columnTipoRecolhimento))); } set { this[this.t.columnTipoRecolhimento] = value; } }
            public string MunicipioPrestacao { get { return ((string)(this.V(this.t.columnMunicipioPrestacao))); } set { this[this.t.columnMunicipioPrestacao] = value; } }
            public string MunicipioPrestacaoDescricao { get { return ((string)(this.V(this.t.columnMunicipioPrestacaoDescricao))); } set { this[this.t.columnMunicipioPrestacaoDescricao] = value; } }
            public string Operacao { get { return ((string)(this.V(this.t.columnOperacao))); } set { this[this.t.columnOperacao] = value; } }
            public string Tributacao { get { return ((string)(this.V(this.t.columnTributacao))); } set { this[this.t.columnTributacao] = value; } }
            public decimal ValorPIS { get { return ((decimal)(this.V(this.t.columnValorPIS))); } set { this[this.t.columnValorPIS] = value; } }
            public decimal ValorCOFINS { get { return ((decimal)(this.V(this.t.columnValorCOFINS))); } set { this[this.t.columnValorCOFINS] = value; } }
            public decimal ValorINSS { get { return ((decimal)(this.V(this.t.columnValorINSS))); } set { this[this.t.columnValorINSS] = value; } }
            public decimal ValorIR { get { return ((decimal)(this.V(this.t.columnValorIR))); } set { this[this.t.columnValorIR] = value; } }
            public decimal ValorCSLL { get { return ((decimal)(this.V(this.t.columnValorCSLL))); } set { this[this.t.columnValorCSLL] = value; } }
            public decimal AliquotaPIS { get { return ((decimal)(this.V(this.t.columnAliquotaPIS))); } set { this[this.t.columnAliquotaPIS] = value; } }
            public decimal AliquotaCOFINS { get { return ((decimal)(this.V(this.t.columnAliquotaCOFINS))); } set { this[this.t.columnAliquotaCOFINS] = value; } }
            public decimal AliquotaINSS { get { return ((decimal)(this.V(this.t.columnAliquotaINSS))); } set { this[this.t.columnAliquotaINSS] = value; } }
            public decimal AliquotaIR { get { return ((decimal)(this.V(this.t.columnAliquotaIR))); } set { this[this.t.columnAliquotaIR] = value; } }
            public decimal AliquotaCSLL { get { return ((decimal)(this.V(this.t.columnAliquotaCSLL))); } set { this[this.t.columnAliquotaCSLL] = value; } }
            public string DescricaoRPS { get { return ((string)(this.V(this.t.columnDescricaoRPS))); } set { this[this.t.columnDescricaoRPS] = value; } }
            public string DDDPrestador { get { return ((string)(this.V(this.t.columnDDDPrestador))); } set { this[this.t.columnDDDPrestador] = value; } }
            public string TelefonePrestador { get { return ((string)(this.V(this.t.columnTelefonePrestador))); } set { this[this.t.columnTelefonePrestador] = value; } }
            public string DDDTomador { get { return ((string)(this.V(this.t.columnDDDTomador))); } set { this[this.t.columnDDDTomador] = value; } }
            public string TelefoneTomador { get { return ((string)(this.V(this.t.columnTelefoneTomador))); } set { this[this.t.columnTelefoneTomador] = value; } }
            public string MotCancelamento { get { return ((string)(this.V(this.t.columnMotCancelamento))); } set { this[this.t.columnMotCancelamento] = value; } }
            public decimal ValorTotalRPS { get { return ((decimal)(this.V(this.t.columnValorTotalRPS))); } set { this[this.t.columnValorTotalRPS] = value; } }
            public decimal Aliquota { get { return ((decimal)(this.V(this.t.columnAliquota))); } set { this[this.t.columnAliquota] = value; } }
            public decimal ValorTotalBaseCalc { get { return ((decimal)(this.V(this.t.columnValorTotalBaseCalc))); } set { this[this.t.columnValorTotalBaseCalc] = value; } }
            public decimal ValorTotalISS { get { return ((decimal)(this.V(this.t.columnValorTotalISS))); } set { this[this.t.columnValorTotalISS] = value; } }
            public string OutrasInfo { get { return ((string)(this.V(this.t.columnOutrasInfo))); } set { this[this.t.columnOutrasInfo] = value; } }
            /// <summary>
            /// NumeroNF is the only column of this table with a null check. Any other column must
            /// be known to be set before its getter is used.
            /// </summary>
            public bool IsNumeroNFNull() { return this.IsNull(this.t.columnNumeroNF); }
        }
        
        [Serializable()]
        public partial class tab_nfse_RPSItemDataTable : TypedTableBase<tab_nfse_RPSItemRow> {
            /// <summary>
            /// Item lines of an RPS. RPSRemessaID carries the header's ID value, and several item
            /// rows may share one ID because no key prevents it.
            /// </summary>
            internal DataColumn columnRPSRemessaID, columnDiscriminacaoServico, columnQuantidade, columnValorUnitario, columnValorTotal;
            public tab_nfse_RPSItemDataTable() {
                this.TableName = "tab_nfse_RPSItem";
                this.columnRPSRemessaID = base.Columns.Add("RPSRemessaID", typeof(int));
                this.columnDiscriminacaoServico = base.Columns.Add("DiscriminacaoServico", typeof(string));
                // Quantidade, ValorUnitario and ValorTotal are decimal columns.
                this.columnQuantidade = base.Columns.Add("Quantidade", typeof(decimal));
                this.columnValorUnitario = base.Columns.Add("ValorUnitario", typeof(decimal));
                // ValorTotal has no Expression. With Quantidade 2 and ValorUnitario 10.50 it stays
                // DBNull until the caller sets it to 21.00 or any other value.
                this.columnValorTotal = base.Columns.Add("ValorTotal", typeof(decimal));
            }
            /// <summary>
            /// Typed positional access to item rows.
            /// </summary>
            public tab_nfse_RPSItemRow this[int index] { get { return ((tab_nfse_RPSItemRow)(this.Rows[index])); } }
            /// <summary>
            /// Attaches an item row. No check ties its RPSRemessaID to an existing header row.
            /// </summary>
            public void Addtab_nfse_RPSItemRow(tab_nfse_RPSItemRow row) { this.Rows.Add(row); }
            /// <summary>
            /// New item rows start all-DBNull and detached from Rows.
            /// </summary>
            public tab_nfse_RPSItemRow Newtab_nfse_RPSItemRow() { return ((tab_nfse_RPSItemRow)(this.NewRow())); }
            /// <summary>
            /// Lets Clone and Copy keep the typed item table class.
            /// </summary>
            protected override DataTable CreateInstance() { return new tab_nfse_RPSItemDataTable(); }
            /// <summary>
            /// Makes NewRow on this table return tab_nfse_RPSItemRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tab_nfse_RPSItemRow(builder); }
            /// <summary>
            /// Gives DataTable the row class to use for row arrays of this table.
            /// </summary>
            protected override Type GetRowType() { return typeof(tab_nfse_RPSItemRow); }
        }
        
        public partial class tab_nfse_RPSItemRow : DataRow {
            /// <summary>
            /// Owning item table, cached for column access.
            /// </summary>
            private tab_nfse_RPSItemDataTable t;
            /// <summary>
            /// Only DataTable creates these rows, so the cast always matches.
            /// </summary>
            internal tab_nfse_RPSItemRow(DataRowBuilder rb) : base(rb) { this.t = ((tab_nfse_RPSItemDataTable)(this.Table)); }
            /// <summary>
            /// Same DBNull guard as the header rows, naming tab_nfse_RPSItem in its message.
            /// </summary>
            private object V(DataColumn c) { if (this.IsNull(c)) { throw new StrongTypingException("O valor da coluna '" + c.ColumnName + "' na tabela 'tab_nfse_RPSItem' é DBNull.", null); } return this[c]; }
            /// <summary>
            /// This row class has no Is...Null helpers, so every item column must be set before its
            /// getter is read.
            /// </summary>
            public int RPSRemessaID { get { return ((int)(this.V(this.t.columnRPSRemessaID))); } set { this[this.t.columnRPSRemessaID] = value; } }
            public string DiscriminacaoServico { get { return ((string)(this.V(this.t.columnDiscriminacaoServico))); } set { this[this.t.columnDiscriminacaoServico] = value; } }
            /// <summary>
            /// Quantity is decimal, so fractional amounts such as 1.5 are stored exactly.
            /// </summary>
            public decimal Quantidade { get { return ((decimal)(this.V(this.t.columnQuantidade))); } set { this[this.t.columnQuantidade] = value; } }
            public decimal ValorUnitario { get { return ((decimal)(this.V(this.t.columnValorUnitario))); } set { this[this.t.columnValorUnitario] = value; } }
            /// <summary>
            /// Returns only what was stored; it is not recomputed from Quantidade times
            /// ValorUnitario.
            /// </summary>
            public decimal ValorTotal { get { return ((decimal)(this.V(this.t.columnValorTotal))); } set { this[this.t.columnValorTotal] = value; } }
        }
        
        [Serializable()]
        public partial class tab_nfse_RPSDeducaoDataTable : TypedTableBase<tab_nfse_RPSDeducaoRow> {
            /// <summary>
            /// Deduction rows for an RPS, linked to the header only by the RPSRemessaID value, with
            /// any number of deductions per ID.
            /// </summary>
            internal DataColumn columnRPSRemessaID, columnDeducaoPor, columnTipoDeducao, columnCPFCNPJReferencia, columnNumeroNFReferencia, columnValorTotalReferencia, columnPercentualDeduzir, columnValorDeduzir;
            /// <summary>
            /// As with the other tables, all eight columns start as DBNull in a new row, with no
            /// keys or defaults.
            /// </summary>
            public tab_nfse_RPSDeducaoDataTable() {
                this.TableName = "tab_nfse_RPSDeducao";
                this.columnRPSRemessaID = base.Columns.Add("RPSRemessaID", typeof(int));
                this.columnDeducaoPor = base.Columns.Add("DeducaoPor", typeof(string));
                this.columnTipoDeducao = base.Columns.Add("TipoDeducao", typeof(string));
                this.columnCPFCNPJReferencia = base.Columns.Add("CPFCNPJReferencia", typeof(string));
                // NumeroNFReferencia is an int column, unlike the header table's string NumeroNF.
                this.columnNumeroNFReferencia = base.Columns.Add("NumeroNFReferencia", typeof(int));
                this.columnValorTotalReferencia = base.Columns.Add("ValorTotalReferencia", typeof(decimal));
                // PercentualDeduzir and ValorDeduzir are independent cells. A 10 percent deduction
                // on a ValorTotalReferencia of 500 does not fill ValorDeduzir with 50 unless the
                // caller sets it.
                this.columnPercentualDeduzir = base.Columns.Add("PercentualDeduzir", typeof(decimal));
                this.columnValorDeduzir = base.Columns.Add("ValorDeduzir", typeof(decimal));
            }
            /// <summary>
            /// Typed positional access to deduction rows.
            /// </summary>
            public tab_nfse_RPSDeducaoRow this[int index] { get { return ((tab_nfse_RPSDeducaoRow)(this.Rows[index])); } }
            /// <summary>
            /// Attaches a deduction row. Its RPSRemessaID is not checked against the header table.
            /// </summary>
            public void Addtab_nfse_RPSDeducaoRow(tab_nfse_RPSDeducaoRow row) { this.Rows.Add(row); }
            /// <summary>
            /// Returns a detached, all-DBNull deduction row.
            /// </summary>
            public tab_nfse_RPSDeducaoRow Newtab_nfse_RPSDeducaoRow() { return ((tab_nfse_RPSDeducaoRow)(this.NewRow())); }
            /// <summary>
            /// Lets Clone and Copy keep the typed deduction table class.
            /// </summary>
            protected override DataTable CreateInstance() { return new tab_nfse_RPSDeducaoDataTable(); }
            /// <summary>
            /// Makes NewRow on this table return tab_nfse_RPSDeducaoRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tab_nfse_RPSDeducaoRow(builder); }
            /// <summary>
            /// Gives DataTable the row class to use for row arrays of this table.
            /// </summary>
            protected override Type GetRowType() { return typeof(tab_nfse_RPSDeducaoRow); }
        }
        
        public partial class tab_nfse_RPSDeducaoRow : DataRow {
            /// <summary>
            /// Owning deduction table, cached for column access.
            /// </summary>
            private tab_nfse_RPSDeducaoDataTable t;
            /// <summary>
            /// Only DataTable creates these rows, so the cast to the deduction table holds.
            /// </summary>
            internal tab_nfse_RPSDeducaoRow(DataRowBuilder rb) : base(rb) { this.t = ((tab_nfse_RPSDeducaoDataTable)(this.Table)); }
            /// <summary>
            /// Same DBNull guard, naming tab_nfse_RPSDeducao in the exception message.
            /// </summary>
            private object V(DataColumn c) { if (this.IsNull(c)) { throw new StrongTypingException("O valor da coluna '" + c.ColumnName + "' na tabela 'tab_nfse_RPSDeducao' é DBNull.", null); } return this[c]; }
            /// <summary>
            /// There are no Is...Null helpers in this class either, so reading any unset deduction
            /// column throws StrongTypingException.
            /// </summary>
            public int RPSRemessaID { get { return ((int)(this.V(this.t.columnRPSRemessaID))); } set { this[this.t.columnRPSRemessaID] = value; } }
            public string DeducaoPor { get { return ((string)(this.V(this.t.columnDeducaoPor))); } set { this[this.t.columnDeducaoPor] = value; } }
            public string TipoDeducao { get { return ((string)(this.V(this.t.columnTipoDeducao))); } set { this[this.t.columnTipoDeducao] = value; } }
            public string CPFCNPJReferencia { get { return ((string)(this.V(this.t.columnCPFCNPJReferencia))); } set { this[this.t.columnCPFCNPJReferencia] = value; } }
            /// <summary>
            /// Unboxes an int, so the cell must hold an int value rather than DBNull.
            /// </summary>
            public int NumeroNFReferencia { get { return ((int)(this.V(this.t.columnNumeroNFReferencia))); } set { this[this.t.columnNumeroNFReferencia] = value; } }
            public decimal ValorTotalReferencia { get { return ((decimal)(this.V(this.t.columnValorTotalReferencia))); } set { this[this.t.columnValorTotalReferencia] = value; } }
            /// <summary>
            /// Returns the stored decimal as is. This class does not check it against ValorDeduzir
            /// or ValorTotalReferencia.
            /// </summary>
            public decimal PercentualDeduzir { get { return ((decimal)(this.V(this.t.columnPercentualDeduzir))); } set { this[this.t.columnPercentualDeduzir] = value; } }
            public decimal ValorDeduzir { get { return ((decimal)(this.V(this.t.columnValorDeduzir))); } set { this[this.t.columnValorDeduzir] = value; } }
        }
    }
}

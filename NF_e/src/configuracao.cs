// Typed DataSet of the program's settings file configuracao.xml (generated style, only the columns the program uses).
namespace NF_e {
    using System;
    using System.Data;
    
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("configuracao")]
    public partial class configuracao : DataSet {
        /// <summary>
        /// The dataset's only table, created in the constructor and never replaced, so Geral and
        /// Tables["Geral"] always refer to the same instance.
        /// </summary>
        private GeralDataTable tableGeral;
        /// <summary>
        /// DataSetName and Namespace name the root element and its XML namespace when the dataset
        /// is written to or read from XML, so a settings file must use this namespace for its rows
        /// to load into Geral.
        /// </summary>
        public configuracao() {
            this.DataSetName = "configuracao";
            this.Namespace = "http://tempuri.org/configuracao.xsd";
            // The table must be added to Tables as well as stored in the field; otherwise XML
            // reads and writes on the dataset would not see it, while the typed Geral property
            // still would.
            this.tableGeral = new GeralDataTable(); base.Tables.Add(this.tableGeral);
        }
        /// <summary>
        /// Returns the table built in the constructor; the caller gets the live table, not a copy,
        /// so row edits made through it change the dataset directly.
        /// </summary>
        public GeralDataTable Geral { get { return this.tableGeral; } }
        
        [Serializable()]
        public partial class GeralDataTable : TypedTableBase<GeralRow> {
            /// <summary>
            /// The columns are kept as fields so GeralRow can index by DataColumn without looking
            /// up names; they are internal so the nested row class, and other code in the assembly,
            /// can reach them.
            /// </summary>
            internal DataColumn columnCertificado, columnPastaXml, columnVersao, columnAmbiente, columnOrientacaoImpressao, columnIntervaloGeracaoLote, columnGeracaoLoteAutomatica, columnQuantidadeMinimaLote, columnImpressoraPadrao, columnImpressaoAutomatica, columnNomeEmail, columnEmail, columnEmailCopia, columnTextoEmail, columnTextoEmailFone, columnSMTP, columnUsuario, columnSenha, columnEmailPorta, columnSSL, columnTempoEmail, columnWebservice, columnWebserviceNFSe, columnWebserviceNF2122, columnWebserviceCTe, columnPortalGuarda, columnAbrasfUrl, columnTextoEmailRPS, columnTextoEmailNF21, columnTextoEmailBoleto, columnTextoEmailBoletoAviso, columnTextoEmailBoletoAvisoPgto, columnEnderecoPrestador, columnUFPrestador, columnDescricaoAtividade, columnCidadeNFSe, columnModeloPadraoEtiqueta, columnLogoEmpresa;
            /// <summary>
            /// Columns are added in a fixed order, which fixes their ordinals; string columns read
            /// as empty when null, while int and bool columns throw when null because their getters
            /// go through GeralRow.V.
            /// </summary>
            public GeralDataTable() {
                this.TableName = "Geral";
                this.columnCertificado = base.Columns.Add("Certificado", typeof(string));
                this.columnPastaXml = base.Columns.Add("PastaXml", typeof(string));
                this.columnVersao = base.Columns.Add("Versao", typeof(string));
                this.columnAmbiente = base.Columns.Add("Ambiente", typeof(int));
                this.columnOrientacaoImpressao = base.Columns.Add("OrientacaoImpressao", typeof(int));
                this.columnIntervaloGeracaoLote = base.Columns.Add("IntervaloGeracaoLote", typeof(int));
                this.columnGeracaoLoteAutomatica = base.Columns.Add("GeracaoLoteAutomatica", typeof(bool));
                this.columnQuantidadeMinimaLote = base.Columns.Add("QuantidadeMinimaLote", typeof(int));
                this.columnImpressoraPadrao = base.Columns.Add("ImpressoraPadrao", typeof(string));
                this.columnImpressaoAutomatica = base.Columns.Add("ImpressaoAutomatica", typeof(bool));
                this.columnNomeEmail = base.Columns.Add("NomeEmail", typeof(string));
                this.columnEmail = base.Columns.Add("Email", typeof(string));
                this.columnEmailCopia = base.Columns.Add("EmailCopia", typeof(string));
                this.columnTextoEmail = base.Columns.Add("TextoEmail", typeof(string));
                this.columnTextoEmailFone = base.Columns.Add("TextoEmailFone", typeof(string));
                this.columnSMTP = base.Columns.Add("SMTP", typeof(string));
                this.columnUsuario = base.Columns.Add("Usuario", typeof(string));
                this.columnSenha = base.Columns.Add("Senha", typeof(string));
                this.columnEmailPorta = base.Columns.Add("EmailPorta", typeof(int));
                this.columnSSL = base.Columns.Add("SSL", typeof(bool));
                this.columnTempoEmail = base.Columns.Add("TempoEmail", typeof(int));
                // TempoEmail is the only column with a default, so a row made by NewGeralRow
                // starts at 0 here and its getter works at once, while Ambiente, EmailPorta or SSL
                // on the same fresh row throw until they are set.
                this.columnTempoEmail.DefaultValue = 0;
                this.columnWebservice = base.Columns.Add("Webservice", typeof(string));
                this.columnWebserviceNFSe = base.Columns.Add("WebserviceNFSe", typeof(string));
                this.columnWebserviceNF2122 = base.Columns.Add("WebserviceNF2122", typeof(string));
                this.columnWebserviceCTe = base.Columns.Add("WebserviceCTe", typeof(string));
                this.columnPortalGuarda = base.Columns.Add("PortalGuarda", typeof(string));
                this.columnAbrasfUrl = base.Columns.Add("AbrasfUrl", typeof(string));
                this.columnTextoEmailRPS = base.Columns.Add("TextoEmailRPS", typeof(string));
                this.columnTextoEmailNF21 = base.Columns.Add("TextoEmailNF21", typeof(string));
                this.columnTextoEmailBoleto = base.Columns.Add("TextoEmailBoleto", typeof(string));
                this.columnTextoEmailBoletoAviso = base.Columns.Add("TextoEmailBoletoAviso", typeof(string));
                this.columnTextoEmailBoletoAvisoPgto = base.Columns.Add("TextoEmailBoletoAvisoPgto", typeof(string));
                this.columnEnderecoPrestador = base.Columns.Add("EnderecoPrestador", typeof(string));
                this.columnUFPrestador = base.Columns.Add("UFPrestador", typeof(string));
                this.columnDescricaoAtividade = base.Columns.Add("DescricaoAtividade", typeof(string));
                this.columnCidadeNFSe = base.Columns.Add("CidadeNFSe", typeof(string));
                this.columnModeloPadraoEtiqueta = base.Columns.Add("ModeloPadraoEtiqueta", typeof(string));
                this.columnLogoEmpresa = base.Columns.Add("LogoEmpresa", typeof(string));
            }
            /// <summary>
            /// The cast holds because NewRowFromBuilder makes every row of this table a GeralRow;
            /// an index outside Rows throws from the row collection, and an empty table has no
            /// index 0.
            /// </summary>
            public GeralRow this[int index] { get { return ((GeralRow)(this.Rows[index])); } }
            /// <summary>
            /// The row should come from NewGeralRow on this same table; adding a row that already
            /// belongs to a table makes DataTable throw.
            /// </summary>
            public void AddGeralRow(GeralRow row) { this.Rows.Add(row); }
            /// <summary>
            /// NewRow goes through NewRowFromBuilder, so the cast always succeeds; the new row
            /// stays detached, and out of the file, until AddGeralRow is called.
            /// </summary>
            public GeralRow NewGeralRow() { return ((GeralRow)(this.NewRow())); }
            /// <summary>
            /// DataTable calls this when it needs another table of the same type, as in Clone and
            /// Copy, so the result stays a GeralDataTable with its typed columns and rows.
            /// </summary>
            protected override DataTable CreateInstance() { return new GeralDataTable(); }
            /// <summary>
            /// Every row the table creates passes through here, which is what makes the casts in
            /// the indexer and in NewGeralRow valid.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new GeralRow(builder); }
            /// <summary>
            /// Tells DataTable which row type to use when it builds row arrays, such as the result
            /// of Select, so those arrays hold GeralRow items.
            /// </summary>
            protected override Type GetRowType() { return typeof(GeralRow); }
        }
        
        public partial class GeralRow : DataRow {
            /// <summary>
            /// The owning table, cached once so each property can reach its DataColumn field
            /// directly instead of going through Table and a name lookup.
            /// </summary>
            private GeralDataTable t;
            /// <summary>
            /// Internal, so rows are made only by the table through NewRowFromBuilder, which passes
            /// the builder that binds the row to this table.
            /// </summary>
            internal GeralRow(DataRowBuilder rb) : base(rb) { this.t = ((GeralDataTable)(this.Table)); }
            /// <summary>
            /// Strict read used by every int and bool property: a DBNull value raises
            /// StrongTypingException naming the column, instead of a bare InvalidCastException from
            /// unboxing; for example, reading EmailPorta on a row whose port was never set reports
            /// column 'EmailPorta'.
            /// </summary>
            private object V(DataColumn c) { if (this.IsNull(c)) { throw new StrongTypingException("O valor da coluna '" + c.ColumnName + "' na tabela 'Geral' é DBNull.", null); } return this[c]; }
            /// <summary>
            /// String properties never throw on DBNull and return string.Empty instead, so an unset
            /// value and an empty one look the same through the getter; use the Is...Null methods
            /// where the difference matters.
            /// </summary>
            public string Certificado { get { return this.IsNull(this.t.columnCertificado) ? string.Empty : ((string)(this[this.t.columnCertificado])); } set { this[this.t.columnCertificado] = value; } }
            public string PastaXml { get { return this.IsNull(this.t.columnPastaXml) ? string.Empty : ((string)(this[this.t.columnPastaXml])); } set { this[this.t.columnPastaXml] = value; } }
            public string Versao { get { return this.IsNull(this.t.columnVersao) ? string.Empty : ((string)(this[this.t.columnVersao])); } set { this[this.t.columnVersao] = value; } }
            /// <summary>
            /// Goes through V, so it throws when the file has no value; check IsAmbienteNull first
            /// when the column may be unset.
            /// </summary>
            public int Ambiente { get { return ((int)(this.V(this.t.columnAmbiente))); } set { this[this.t.columnAmbiente] = value; } }
            /// <summary>
            /// Has no matching Is...Null method, so when the value may be missing, call IsNull with
            /// the table's column field before reading.
            /// </summary>
            public int OrientacaoImpressao { get { return ((int)(this.V(this.t.columnOrientacaoImpressao))); } set { this[this.t.columnOrientacaoImpressao] = value; } }
            public int IntervaloGeracaoLote { get { return ((int)(this.V(this.t.columnIntervaloGeracaoLote))); } set { this[this.t.columnIntervaloGeracaoLote] = value; } }
            /// <summary>
            /// A bool read through V, so a missing value throws rather than being read as false;
            /// IsGeracaoLoteAutomaticaNull tells the two apart.
            /// </summary>
            public bool GeracaoLoteAutomatica { get { return ((bool)(this.V(this.t.columnGeracaoLoteAutomatica))); } set { this[this.t.columnGeracaoLoteAutomatica] = value; } }
            public int QuantidadeMinimaLote { get { return ((int)(this.V(this.t.columnQuantidadeMinimaLote))); } set { this[this.t.columnQuantidadeMinimaLote] = value; } }
            public string ImpressoraPadrao { get { return this.IsNull(this.t.columnImpressoraPadrao) ? string.Empty : ((string)(this[this.t.columnImpressoraPadrao])); } set { this[this.t.columnImpressoraPadrao] = value; } }
            public bool ImpressaoAutomatica { get { return ((bool)(this.V(this.t.columnImpressaoAutomatica))); } set { this[this.t.columnImpressaoAutomatica] = value; } }
            public string NomeEmail { get { return this.IsNull(this.t.columnNomeEmail) ? string.Empty : ((string)(this[this.t.columnNomeEmail])); } set { this[this.t.columnNomeEmail] = value; } }
            public string Email { get { return this.IsNull(this.t.columnEmail) ? string.Empty : ((string)(this[this.t.columnEmail])); } set { this[this.t.columnEmail] = value; } }
            public string EmailCopia { get { return this.IsNull(this.t.columnEmailCopia) ? string.Empty : ((string)(this[this.t.columnEmailCopia])); } set { this[this.t.columnEmailCopia] = value; } }
            public string TextoEmail { get { return this.IsNull(this.t.columnTextoEmail) ? string.Empty : ((string)(this[this.t.columnTextoEmail])); } set { this[this.t.columnTextoEmail] = value; } }
            public string TextoEmailFone { get { return this.IsNull(this.t.columnTextoEmailFone) ? string.Empty : ((string)(this[this.t.columnTextoEmailFone])); } set { this[this.t.columnTextoEmailFone] = value; } }
            public string SMTP { get { return this.IsNull(this.t.columnSMTP) ? string.Empty : ((string)(this[this.t.columnSMTP])); } set { this[this.t.columnSMTP] = value; } }
            public string Usuario { get { return this.IsNull(this.t.columnUsuario) ? string.Empty : ((string)(this[this.t.columnUsuario])); } set { this[this.t.columnUsuario] = value; } }
            public string Senha { get { return this.IsNull(this.t.columnSenha) ? string.Empty : ((string)(this[this.t.columnSenha])); } set { this[this.t.columnSenha] = value; } }
            /// <summary>
            /// Like OrientacaoImpressao, EmailPorta has no Is...Null helper and throws when unset;
            /// test it with IsNull on the column field first.
            /// </summary>
            public int EmailPorta { get { return ((int)(this.V(this.t.columnEmailPorta))); } set { this[this.t.columnEmailPorta] = value; } }
            public bool SSL { get { return ((bool)(this.V(this.t.columnSSL))); } set { this[this.t.columnSSL] = value; } }
            /// <summary>
            /// Reads through V like the other ints, but the column default of 0 means only a value
            /// explicitly cleared to DBNull makes it throw.
            /// </summary>
            public int TempoEmail { get { return ((int)(this.V(this.t.columnTempoEmail))); } set { this[this.t.columnTempoEmail] = value; } }
            /// <summary>
            /// Each service address is a plain string column; an unset one comes back as
            /// string.Empty, not null, so code that builds a client from it must check for
            /// emptiness.
            /// </summary>
            public string Webservice { get { return this.IsNull(this.t.columnWebservice) ? string.Empty : ((string)(this[this.t.columnWebservice])); } set { this[this.t.columnWebservice] = value; } }
            public string WebserviceNFSe { get { return this.IsNull(this.t.columnWebserviceNFSe) ? string.Empty : ((string)(this[this.t.columnWebserviceNFSe])); } set { this[this.t.columnWebserviceNFSe] = value; } }
            public string WebserviceNF2122 { get { return this.IsNull(this.t.columnWebserviceNF2122) ? string.Empty : ((string)(this[this.t.columnWebserviceNF2122])); } set { this[this.t.columnWebserviceNF2122] = value; } }
            public string WebserviceCTe { get { return this.IsNull(this.t.columnWebserviceCTe) ? string.Empty : ((string)(this[this.t.columnWebserviceCTe])); } set { this[this.t.columnWebserviceCTe] = value; } }
            public string PortalGuarda { get { return this.IsNull(this.t.columnPortalGuarda) ? string.Empty : ((string)(this[this.t.columnPortalGuarda])); } set { this[this.t.columnPortalGuarda] = value; } }
            public string AbrasfUrl { get { return this.IsNull(this.t.columnAbrasfUrl) ? string.Empty : ((string)(this[this.t.columnAbrasfUrl])); } set { this[this.t.columnAbrasfUrl] = value; } }
            public string TextoEmailRPS { get { return this.IsNull(this.t.columnTextoEmailRPS) ? string.Empty : ((string)(this[this.t.columnTextoEmailRPS])); } set { this[this.t.columnTextoEmailRPS] = value; } }
            public string TextoEmailNF21 { get { return this.IsNull(this.t.columnTextoEmailNF21) ? string.Empty : ((string)(this[this.t.columnTextoEmailNF21])); } set { this[this.t.columnTextoEmailNF21] = value; } }
            public string TextoEmailBoleto { get { return this.IsNull(this.t.columnTextoEmailBoleto) ? string.Empty : ((string)(this[this.t.columnTextoEmailBoleto])); } set { this[this.t.columnTextoEmailBoleto] = value; } }
            public string TextoEmailBoletoAviso { get { return this.IsNull(this.t.columnTextoEmailBoletoAviso) ? string.Empty : ((string)(this[this.t.columnTextoEmailBoletoAviso])); } set { this[this.t.columnTextoEmailBoletoAviso] = value; } }
            public string TextoEmailBoletoAvisoPgto { get { return this.IsNull(this.t.columnTextoEmailBoletoAvisoPgto) ? string.Empty : ((string)(this[this.t.columnTextoEmailBoletoAvisoPgto])); } set { this[this.t.columnTextoEmailBoletoAvisoPgto] = value; } }
            public string EnderecoPrestador { get { return this.IsNull(this.t.columnEnderecoPrestador) ? string.Empty : ((string)(this[this.t.columnEnderecoPrestador])); } set { this[this.t.columnEnderecoPrestador] = value; } }
            public string UFPrestador { get { return this.IsNull(this.t.columnUFPrestador) ? string.Empty : ((string)(this[this.t.columnUFPrestador])); } set { this[this.t.columnUFPrestador] = value; } }
            public string DescricaoAtividade { get { return this.IsNull(this.t.columnDescricaoAtividade) ? string.Empty : ((string)(this[this.t.columnDescricaoAtividade])); } set { this[this.t.columnDescricaoAtividade] = value; } }
            public string CidadeNFSe { get { return this.IsNull(this.t.columnCidadeNFSe) ? string.Empty : ((string)(this[this.t.columnCidadeNFSe])); } set { this[this.t.columnCidadeNFSe] = value; } }
            public string ModeloPadraoEtiqueta { get { return this.IsNull(this.t.columnModeloPadraoEtiqueta) ? string.Empty : ((string)(this[this.t.columnModeloPadraoEtiqueta])); } set { this[this.t.columnModeloPadraoEtiqueta] = value; } }
            public string LogoEmpresa { get { return this.IsNull(this.t.columnLogoEmpresa) ? string.Empty : ((string)(this[this.t.columnLogoEmpresa])); } set { this[this.t.columnLogoEmpresa] = value; } }
            /// <summary>
            /// Null checks are provided only for the columns listed from here down; among the int
            /// and bool columns, OrientacaoImpressao, EmailPorta and TempoEmail have none.
            /// </summary>
            public bool IsAmbienteNull() { return this.IsNull(this.t.columnAmbiente); }
            public bool IsIntervaloGeracaoLoteNull() { return this.IsNull(this.t.columnIntervaloGeracaoLote); }
            public bool IsGeracaoLoteAutomaticaNull() { return this.IsNull(this.t.columnGeracaoLoteAutomatica); }
            public bool IsQuantidadeMinimaLoteNull() { return this.IsNull(this.t.columnQuantidadeMinimaLote); }
            /// <summary>
            /// For a string column this check is the only way to tell an unset printer from an
            /// empty name, since the ImpressoraPadrao getter turns DBNull into string.Empty.
            /// </summary>
            public bool IsImpressoraPadraoNull() { return this.IsNull(this.t.columnImpressoraPadrao); }
            public bool IsImpressaoAutomaticaNull() { return this.IsNull(this.t.columnImpressaoAutomatica); }
            /// <summary>
            /// Email reads as string.Empty when unset, so this method is how callers tell a missing
            /// address apart from one saved as empty.
            /// </summary>
            public bool IsEmailNull() { return this.IsNull(this.t.columnEmail); }
            /// <summary>
            /// SSL is a bool read through V, so calling this before the getter avoids the
            /// StrongTypingException when the file leaves the flag unset.
            /// </summary>
            public bool IsSSLNull() { return this.IsNull(this.t.columnSSL); }
        }
    }
}

namespace NF_e
{
    partial class frmEtiquetaPeca
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtCodigo = new System.Windows.Forms.TextBox();
            this.btnAdicionar = new System.Windows.Forms.Button();
            this.gvPecas = new System.Windows.Forms.DataGridView();
            this.Selecionar = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.VeiculoProdutoID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Produto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Etiqueta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EtiquetaDetran = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Localizacao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Valor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbEtiqueta = new System.Windows.Forms.GroupBox();
            this.rbQRCode = new System.Windows.Forms.RadioButton();
            this.rbQrcodeLnk = new System.Windows.Forms.RadioButton();
            this.rbCodigoBarras = new System.Windows.Forms.RadioButton();
            this.gbColuna = new System.Windows.Forms.GroupBox();
            this.rbCol1 = new System.Windows.Forms.RadioButton();
            this.rbCol2 = new System.Windows.Forms.RadioButton();
            this.chkImpComModelo = new System.Windows.Forms.CheckBox();
            this.chkImpComValor = new System.Windows.Forms.CheckBox();
            this.btnEnviar = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.gbEtiqueta.SuspendLayout();
            this.gbColuna.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvPecas)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.TabIndex = 20;
            this.label1.Text = "Cód. / Número da Peça";
            // 
            // txtCodigo
            // 
            this.txtCodigo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCodigo.Location = new System.Drawing.Point(15, 25);
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new System.Drawing.Size(150, 20);
            this.txtCodigo.TabIndex = 0;
            // 
            // btnAdicionar
            // 
            this.btnAdicionar.Location = new System.Drawing.Point(171, 22);
            this.btnAdicionar.Name = "btnAdicionar";
            this.btnAdicionar.Size = new System.Drawing.Size(101, 27);
            this.btnAdicionar.TabIndex = 1;
            this.btnAdicionar.Text = "Adicionar";
            this.btnAdicionar.UseVisualStyleBackColor = true;
            this.btnAdicionar.Click += new System.EventHandler(this.btnAdicionar_Click);
            // 
            // gvPecas
            // 
            this.gvPecas.AllowUserToAddRows = false;
            this.gvPecas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gvPecas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvPecas.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Selecionar,
            this.VeiculoProdutoID,
            this.Produto,
            this.Etiqueta,
            this.EtiquetaDetran,
            this.Localizacao,
            this.Valor});
            this.gvPecas.RowHeadersVisible = false;
            this.gvPecas.Location = new System.Drawing.Point(15, 60);
            this.gvPecas.Name = "gvPecas";
            this.gvPecas.Size = new System.Drawing.Size(700, 250);
            this.gvPecas.TabIndex = 2;
            // 
            // Selecionar
            // 
            this.Selecionar.HeaderText = "";
            this.Selecionar.Name = "Selecionar";
            this.Selecionar.Width = 30;
            // 
            // VeiculoProdutoID
            // 
            this.VeiculoProdutoID.ReadOnly = true;
            this.VeiculoProdutoID.HeaderText = "Cód.";
            this.VeiculoProdutoID.Name = "VeiculoProdutoID";
            this.VeiculoProdutoID.Width = 60;
            // 
            // Produto
            // 
            this.Produto.ReadOnly = true;
            this.Produto.HeaderText = "Produto";
            this.Produto.Name = "Produto";
            this.Produto.Width = 200;
            // 
            // Etiqueta
            // 
            this.Etiqueta.ReadOnly = true;
            this.Etiqueta.HeaderText = "Etiqueta";
            this.Etiqueta.Name = "Etiqueta";
            this.Etiqueta.Width = 110;
            // 
            // EtiquetaDetran
            // 
            this.EtiquetaDetran.ReadOnly = true;
            this.EtiquetaDetran.HeaderText = "Etiqueta Detran";
            this.EtiquetaDetran.Name = "EtiquetaDetran";
            this.EtiquetaDetran.Width = 110;
            // 
            // Localizacao
            // 
            this.Localizacao.ReadOnly = true;
            this.Localizacao.HeaderText = "Localização";
            this.Localizacao.Name = "Localizacao";
            this.Localizacao.Width = 90;
            // 
            // Valor
            // 
            this.Valor.ReadOnly = true;
            this.Valor.HeaderText = "Valor";
            this.Valor.Name = "Valor";
            this.Valor.Width = 80;
            // 
            // gbEtiqueta
            // 
            this.gbEtiqueta.Controls.Add(this.rbQRCode);
            this.gbEtiqueta.Controls.Add(this.rbQrcodeLnk);
            this.gbEtiqueta.Controls.Add(this.rbCodigoBarras);
            this.gbEtiqueta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.gbEtiqueta.Enabled = false;
            this.gbEtiqueta.Location = new System.Drawing.Point(15, 320);
            this.gbEtiqueta.Name = "gbEtiqueta";
            this.gbEtiqueta.Size = new System.Drawing.Size(169, 89);
            this.gbEtiqueta.TabIndex = 3;
            this.gbEtiqueta.Text = "Tipo Etiqueta";
            // 
            // rbQRCode
            // 
            this.rbQRCode.AutoSize = true;
            this.rbQRCode.Checked = true;
            this.rbQRCode.TabStop = true;
            this.rbQRCode.Location = new System.Drawing.Point(21, 19);
            this.rbQRCode.Name = "rbQRCode";
            this.rbQRCode.TabIndex = 0;
            this.rbQRCode.Text = "QR Code";
            // 
            // rbQrcodeLnk
            // 
            this.rbQrcodeLnk.AutoSize = true;
            this.rbQrcodeLnk.Location = new System.Drawing.Point(21, 42);
            this.rbQrcodeLnk.Name = "rbQrcodeLnk";
            this.rbQrcodeLnk.TabIndex = 1;
            this.rbQrcodeLnk.Text = "QRCode Link p/ Peça";
            // 
            // rbCodigoBarras
            // 
            this.rbCodigoBarras.AutoSize = true;
            this.rbCodigoBarras.Location = new System.Drawing.Point(21, 65);
            this.rbCodigoBarras.Name = "rbCodigoBarras";
            this.rbCodigoBarras.TabIndex = 2;
            this.rbCodigoBarras.Text = "Código de Barras";
            // 
            // gbColuna
            // 
            this.gbColuna.Controls.Add(this.rbCol1);
            this.gbColuna.Controls.Add(this.rbCol2);
            this.gbColuna.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.gbColuna.Enabled = false;
            this.gbColuna.Location = new System.Drawing.Point(194, 320);
            this.gbColuna.Name = "gbColuna";
            this.gbColuna.Size = new System.Drawing.Size(120, 65);
            this.gbColuna.TabIndex = 4;
            this.gbColuna.Text = "Coluna Inicial";
            // 
            // rbCol1
            // 
            this.rbCol1.AutoSize = true;
            this.rbCol1.Checked = true;
            this.rbCol1.TabStop = true;
            this.rbCol1.Location = new System.Drawing.Point(15, 19);
            this.rbCol1.Name = "rbCol1";
            this.rbCol1.TabIndex = 0;
            this.rbCol1.Text = "Coluna 1";
            // 
            // rbCol2
            // 
            this.rbCol2.AutoSize = true;
            this.rbCol2.Location = new System.Drawing.Point(15, 40);
            this.rbCol2.Name = "rbCol2";
            this.rbCol2.TabIndex = 1;
            this.rbCol2.Text = "Coluna 2";
            // 
            // chkImpComModelo
            // 
            this.chkImpComModelo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkImpComModelo.AutoSize = true;
            this.chkImpComModelo.Checked = true;
            this.chkImpComModelo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkImpComModelo.Location = new System.Drawing.Point(330, 330);
            this.chkImpComModelo.Name = "chkImpComModelo";
            this.chkImpComModelo.Size = new System.Drawing.Size(150, 17);
            this.chkImpComModelo.TabIndex = 5;
            this.chkImpComModelo.Text = "Imprimir com Modelo";
            // 
            // chkImpComValor
            // 
            this.chkImpComValor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkImpComValor.AutoSize = true;
            this.chkImpComValor.Location = new System.Drawing.Point(330, 353);
            this.chkImpComValor.Name = "chkImpComValor";
            this.chkImpComValor.Size = new System.Drawing.Size(150, 17);
            this.chkImpComValor.TabIndex = 6;
            this.chkImpComValor.Text = "Imprimir com Valor";
            // 
            // btnEnviar
            // 
            this.btnEnviar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnviar.Location = new System.Drawing.Point(507, 382);
            this.btnEnviar.Name = "btnEnviar";
            this.btnEnviar.Size = new System.Drawing.Size(101, 27);
            this.btnEnviar.TabIndex = 7;
            this.btnEnviar.Text = "Imprimir";
            this.btnEnviar.UseVisualStyleBackColor = true;
            this.btnEnviar.Click += new System.EventHandler(this.btnEnviar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(614, 382);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(101, 27);
            this.btnCancelar.TabIndex = 8;
            this.btnCancelar.Text = "Fechar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // frmEtiquetaPeca
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(730, 421);
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Impressão de Etiquetas por Peças";
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnEnviar);
            this.Controls.Add(this.chkImpComValor);
            this.Controls.Add(this.chkImpComModelo);
            this.Controls.Add(this.gbColuna);
            this.Controls.Add(this.gbEtiqueta);
            this.Controls.Add(this.gvPecas);
            this.Controls.Add(this.btnAdicionar);
            this.Controls.Add(this.txtCodigo);
            this.Controls.Add(this.label1);
            this.Name = "frmEtiquetaPeca";
            ((System.ComponentModel.ISupportInitialize)(this.gvPecas)).EndInit();
            this.gbEtiqueta.ResumeLayout(false);
            this.gbEtiqueta.PerformLayout();
            this.gbColuna.ResumeLayout(false);
            this.gbColuna.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtCodigo;
        private System.Windows.Forms.Button btnAdicionar;
        private System.Windows.Forms.DataGridView gvPecas;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Selecionar;
        private System.Windows.Forms.DataGridViewTextBoxColumn VeiculoProdutoID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Produto;
        private System.Windows.Forms.DataGridViewTextBoxColumn Etiqueta;
        private System.Windows.Forms.DataGridViewTextBoxColumn EtiquetaDetran;
        private System.Windows.Forms.DataGridViewTextBoxColumn Localizacao;
        private System.Windows.Forms.DataGridViewTextBoxColumn Valor;
        private System.Windows.Forms.GroupBox gbEtiqueta;
        private System.Windows.Forms.RadioButton rbQRCode;
        private System.Windows.Forms.RadioButton rbQrcodeLnk;
        private System.Windows.Forms.RadioButton rbCodigoBarras;
        private System.Windows.Forms.GroupBox gbColuna;
        private System.Windows.Forms.RadioButton rbCol1;
        private System.Windows.Forms.RadioButton rbCol2;
        private System.Windows.Forms.CheckBox chkImpComModelo;
        private System.Windows.Forms.CheckBox chkImpComValor;
        private System.Windows.Forms.Button btnEnviar;
        private System.Windows.Forms.Button btnCancelar;
    }
}

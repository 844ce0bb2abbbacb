namespace NF_e
{
    partial class frmUploadArquivoNF21Importado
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
            this.txtMaster = new System.Windows.Forms.TextBox();
            this.btnMaster = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDetail = new System.Windows.Forms.TextBox();
            this.btnDetail = new System.Windows.Forms.Button();
            this.chkMudar = new System.Windows.Forms.CheckBox();
            this.cmbMes = new System.Windows.Forms.ComboBox();
            this.cmbAno = new System.Windows.Forms.ComboBox();
            this.chkMudarPrestacao = new System.Windows.Forms.CheckBox();
            this.cmbMesPrestacao = new System.Windows.Forms.ComboBox();
            this.cmbAnoPrestacao = new System.Windows.Forms.ComboBox();
            this.chkMudarTributosAprox = new System.Windows.Forms.CheckBox();
            this.numAliqTributos = new System.Windows.Forms.NumericUpDown();
            this.btnEnviar = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.numAliqTributos)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.TabIndex = 13;
            this.label1.Text = "Arquivo Mestre";
            // 
            // txtMaster
            // 
            this.txtMaster.ReadOnly = true;
            this.txtMaster.Location = new System.Drawing.Point(15, 25);
            this.txtMaster.Name = "txtMaster";
            this.txtMaster.Size = new System.Drawing.Size(400, 20);
            this.txtMaster.TabIndex = 0;
            // 
            // btnMaster
            // 
            this.btnMaster.Location = new System.Drawing.Point(421, 23);
            this.btnMaster.Name = "btnMaster";
            this.btnMaster.Size = new System.Drawing.Size(26, 23);
            this.btnMaster.TabIndex = 1;
            this.btnMaster.Text = "...";
            this.btnMaster.UseVisualStyleBackColor = true;
            this.btnMaster.Click += new System.EventHandler(this.btnMaster_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 53);
            this.label2.Name = "label2";
            this.label2.TabIndex = 14;
            this.label2.Text = "Arquivo de Itens (Detalhe)";
            // 
            // txtDetail
            // 
            this.txtDetail.ReadOnly = true;
            this.txtDetail.Location = new System.Drawing.Point(15, 69);
            this.txtDetail.Name = "txtDetail";
            this.txtDetail.Size = new System.Drawing.Size(400, 20);
            this.txtDetail.TabIndex = 2;
            // 
            // btnDetail
            // 
            this.btnDetail.Location = new System.Drawing.Point(421, 67);
            this.btnDetail.Name = "btnDetail";
            this.btnDetail.Size = new System.Drawing.Size(26, 23);
            this.btnDetail.TabIndex = 3;
            this.btnDetail.Text = "...";
            this.btnDetail.UseVisualStyleBackColor = true;
            this.btnDetail.Click += new System.EventHandler(this.btnDetail_Click);
            // 
            // chkMudar
            // 
            this.chkMudar.AutoSize = true;
            this.chkMudar.Location = new System.Drawing.Point(15, 104);
            this.chkMudar.Name = "chkMudar";
            this.chkMudar.Size = new System.Drawing.Size(250, 17);
            this.chkMudar.TabIndex = 4;
            this.chkMudar.Text = "Alterar Mês / Ano de Referência";
            this.chkMudar.CheckedChanged += new System.EventHandler(this.chkMudar_CheckedChanged);
            // 
            // cmbMes
            // 
            this.cmbMes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMes.Enabled = false;
            this.cmbMes.Location = new System.Drawing.Point(290, 102);
            this.cmbMes.Name = "cmbMes";
            this.cmbMes.Size = new System.Drawing.Size(60, 21);
            this.cmbMes.TabIndex = 5;
            // 
            // cmbAno
            // 
            this.cmbAno.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAno.Enabled = false;
            this.cmbAno.Location = new System.Drawing.Point(356, 102);
            this.cmbAno.Name = "cmbAno";
            this.cmbAno.Size = new System.Drawing.Size(90, 21);
            this.cmbAno.TabIndex = 6;
            // 
            // chkMudarPrestacao
            // 
            this.chkMudarPrestacao.AutoSize = true;
            this.chkMudarPrestacao.Location = new System.Drawing.Point(15, 131);
            this.chkMudarPrestacao.Name = "chkMudarPrestacao";
            this.chkMudarPrestacao.Size = new System.Drawing.Size(250, 17);
            this.chkMudarPrestacao.TabIndex = 7;
            this.chkMudarPrestacao.Text = "Alterar Mês / Ano da Prestação";
            this.chkMudarPrestacao.CheckedChanged += new System.EventHandler(this.chkMudar_CheckedChanged);
            // 
            // cmbMesPrestacao
            // 
            this.cmbMesPrestacao.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMesPrestacao.Enabled = false;
            this.cmbMesPrestacao.Location = new System.Drawing.Point(290, 129);
            this.cmbMesPrestacao.Name = "cmbMesPrestacao";
            this.cmbMesPrestacao.Size = new System.Drawing.Size(60, 21);
            this.cmbMesPrestacao.TabIndex = 8;
            // 
            // cmbAnoPrestacao
            // 
            this.cmbAnoPrestacao.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAnoPrestacao.Enabled = false;
            this.cmbAnoPrestacao.Location = new System.Drawing.Point(356, 129);
            this.cmbAnoPrestacao.Name = "cmbAnoPrestacao";
            this.cmbAnoPrestacao.Size = new System.Drawing.Size(90, 21);
            this.cmbAnoPrestacao.TabIndex = 9;
            // 
            // chkMudarTributosAprox
            // 
            this.chkMudarTributosAprox.AutoSize = true;
            this.chkMudarTributosAprox.Location = new System.Drawing.Point(15, 158);
            this.chkMudarTributosAprox.Name = "chkMudarTributosAprox";
            this.chkMudarTributosAprox.Size = new System.Drawing.Size(270, 17);
            this.chkMudarTributosAprox.TabIndex = 10;
            this.chkMudarTributosAprox.Text = "Alterar Alíquota dos Tributos Aproximados (%)";
            this.chkMudarTributosAprox.CheckedChanged += new System.EventHandler(this.chkMudar_CheckedChanged);
            // 
            // numAliqTributos
            // 
            this.numAliqTributos.DecimalPlaces = 2;
            this.numAliqTributos.Enabled = false;
            this.numAliqTributos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numAliqTributos.Location = new System.Drawing.Point(356, 156);
            this.numAliqTributos.Name = "numAliqTributos";
            this.numAliqTributos.Size = new System.Drawing.Size(90, 20);
            this.numAliqTributos.TabIndex = 11;
            // 
            // btnEnviar
            // 
            this.btnEnviar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnviar.Location = new System.Drawing.Point(239, 194);
            this.btnEnviar.Name = "btnEnviar";
            this.btnEnviar.Size = new System.Drawing.Size(101, 27);
            this.btnEnviar.TabIndex = 12;
            this.btnEnviar.Text = "Importar";
            this.btnEnviar.UseVisualStyleBackColor = true;
            this.btnEnviar.Click += new System.EventHandler(this.btnEnviar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(346, 194);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(101, 27);
            this.btnCancelar.TabIndex = 15;
            this.btnCancelar.Text = "Fechar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Arquivos Texto (*.txt)|*.txt|Todos os Arquivos (*.*)|*.*";
            // 
            // frmUploadArquivoNF21Importado
            // 
            this.AcceptButton = this.btnEnviar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(459, 233);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Importação de Notas Fiscais 21 / 22";
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnEnviar);
            this.Controls.Add(this.numAliqTributos);
            this.Controls.Add(this.chkMudarTributosAprox);
            this.Controls.Add(this.cmbAnoPrestacao);
            this.Controls.Add(this.cmbMesPrestacao);
            this.Controls.Add(this.chkMudarPrestacao);
            this.Controls.Add(this.cmbAno);
            this.Controls.Add(this.cmbMes);
            this.Controls.Add(this.chkMudar);
            this.Controls.Add(this.btnDetail);
            this.Controls.Add(this.txtDetail);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnMaster);
            this.Controls.Add(this.txtMaster);
            this.Controls.Add(this.label1);
            this.Name = "frmUploadArquivoNF21Importado";
            ((System.ComponentModel.ISupportInitialize)(this.numAliqTributos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtMaster;
        private System.Windows.Forms.Button btnMaster;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtDetail;
        private System.Windows.Forms.Button btnDetail;
        private System.Windows.Forms.CheckBox chkMudar;
        private System.Windows.Forms.ComboBox cmbMes;
        private System.Windows.Forms.ComboBox cmbAno;
        private System.Windows.Forms.CheckBox chkMudarPrestacao;
        private System.Windows.Forms.ComboBox cmbMesPrestacao;
        private System.Windows.Forms.ComboBox cmbAnoPrestacao;
        private System.Windows.Forms.CheckBox chkMudarTributosAprox;
        private System.Windows.Forms.NumericUpDown numAliqTributos;
        private System.Windows.Forms.Button btnEnviar;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}

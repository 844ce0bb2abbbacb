namespace NF_e
{
    partial class frmEtiquetaLivre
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
            this.gbTipo = new System.Windows.Forms.GroupBox();
            this.rbQrcodeLnk = new System.Windows.Forms.RadioButton();
            this.rbBarcode = new System.Windows.Forms.RadioButton();
            this.rbQRCode = new System.Windows.Forms.RadioButton();
            this.gbColuna = new System.Windows.Forms.GroupBox();
            this.rbCol1 = new System.Windows.Forms.RadioButton();
            this.rbCol2 = new System.Windows.Forms.RadioButton();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.btnEnviar = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtBarcode = new System.Windows.Forms.TextBox();
            this.txtLinha1 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtLinha4 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtLinha3 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtLinha2 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.munCopias = new System.Windows.Forms.NumericUpDown();
            this.gbModelo = new System.Windows.Forms.GroupBox();
            this.rbModeloA = new System.Windows.Forms.RadioButton();
            this.rbModeloB = new System.Windows.Forms.RadioButton();
            this.gbTipo.SuspendLayout();
            this.gbColuna.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.munCopias)).BeginInit();
            this.gbModelo.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbTipo
            // 
            this.gbTipo.Controls.Add(this.rbQrcodeLnk);
            this.gbTipo.Controls.Add(this.rbBarcode);
            this.gbTipo.Controls.Add(this.rbQRCode);
            this.gbTipo.Location = new System.Drawing.Point(350, 176);
            this.gbTipo.Name = "gbTipo";
            this.gbTipo.Size = new System.Drawing.Size(277, 98);
            this.gbTipo.TabIndex = 29;
            this.gbTipo.TabStop = false;
            this.gbTipo.Text = "Tipo de Etiqueta";
            // 
            // rbQrcodeLnk
            // 
            this.rbQrcodeLnk.AutoSize = true;
            this.rbQrcodeLnk.Location = new System.Drawing.Point(31, 46);
            this.rbQrcodeLnk.Name = "rbQrcodeLnk";
            this.rbQrcodeLnk.Size = new System.Drawing.Size(131, 17);
            this.rbQrcodeLnk.TabIndex = 3;
            this.rbQrcodeLnk.Tag = "1";
            this.rbQrcodeLnk.Text = "QRCode Link p/ Peça";
            this.rbQrcodeLnk.UseVisualStyleBackColor = true;
            // 
            // rbBarcode
            // 
            this.rbBarcode.AutoSize = true;
            this.rbBarcode.Location = new System.Drawing.Point(31, 69);
            this.rbBarcode.Name = "rbBarcode";
            this.rbBarcode.Size = new System.Drawing.Size(106, 17);
            this.rbBarcode.TabIndex = 1;
            this.rbBarcode.TabStop = true;
            this.rbBarcode.Text = "Código de Barras";
            this.rbBarcode.UseVisualStyleBackColor = true;
            // 
            // rbQRCode
            // 
            this.rbQRCode.AutoSize = true;
            this.rbQRCode.Checked = true;
            this.rbQRCode.Location = new System.Drawing.Point(31, 23);
            this.rbQRCode.Name = "rbQRCode";
            this.rbQRCode.Size = new System.Drawing.Size(66, 17);
            this.rbQRCode.TabIndex = 0;
            this.rbQRCode.TabStop = true;
            this.rbQRCode.Text = "QRCode";
            this.rbQRCode.UseVisualStyleBackColor = true;
            // 
            // gbColuna
            // 
            this.gbColuna.Controls.Add(this.rbCol1);
            this.gbColuna.Controls.Add(this.rbCol2);
            this.gbColuna.Location = new System.Drawing.Point(18, 222);
            this.gbColuna.Name = "gbColuna";
            this.gbColuna.Size = new System.Drawing.Size(298, 43);
            this.gbColuna.TabIndex = 28;
            this.gbColuna.TabStop = false;
            this.gbColuna.Text = "Posição Inicial";
            // 
            // rbCol1
            // 
            this.rbCol1.AutoSize = true;
            this.rbCol1.Checked = true;
            this.rbCol1.Location = new System.Drawing.Point(21, 19);
            this.rbCol1.Name = "rbCol1";
            this.rbCol1.Size = new System.Drawing.Size(113, 17);
            this.rbCol1.TabIndex = 21;
            this.rbCol1.TabStop = true;
            this.rbCol1.Text = "Iniciar na Coluna 1";
            this.rbCol1.UseVisualStyleBackColor = true;
            // 
            // rbCol2
            // 
            this.rbCol2.AutoSize = true;
            this.rbCol2.Location = new System.Drawing.Point(168, 19);
            this.rbCol2.Name = "rbCol2";
            this.rbCol2.Size = new System.Drawing.Size(113, 17);
            this.rbCol2.TabIndex = 22;
            this.rbCol2.Text = "Iniciar na Coluna 2";
            this.rbCol2.UseVisualStyleBackColor = true;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(328, 292);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(94, 27);
            this.btnCancelar.TabIndex = 27;
            this.btnCancelar.Text = "Fechar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            // 
            // btnEnviar
            // 
            this.btnEnviar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnviar.Location = new System.Drawing.Point(222, 292);
            this.btnEnviar.Name = "btnEnviar";
            this.btnEnviar.Size = new System.Drawing.Size(94, 27);
            this.btnEnviar.TabIndex = 26;
            this.btnEnviar.Text = "Imprimir";
            this.btnEnviar.UseVisualStyleBackColor = true;
            this.btnEnviar.Click += new System.EventHandler(this.btnEnviar_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(102, 15);
            this.label1.TabIndex = 30;
            this.label1.Text = "Código de Barras";
            // 
            // txtBarcode
            // 
            this.txtBarcode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBarcode.Location = new System.Drawing.Point(13, 27);
            this.txtBarcode.Name = "txtBarcode";
            this.txtBarcode.Size = new System.Drawing.Size(614, 21);
            this.txtBarcode.TabIndex = 31;
            // 
            // txtLinha1
            // 
            this.txtLinha1.Location = new System.Drawing.Point(24, 35);
            this.txtLinha1.MaxLength = 30;
            this.txtLinha1.Name = "txtLinha1";
            this.txtLinha1.Size = new System.Drawing.Size(217, 20);
            this.txtLinha1.TabIndex = 33;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(42, 13);
            this.label3.TabIndex = 34;
            this.label3.Text = "Linha 1";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtLinha4);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.txtLinha3);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.txtLinha2);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.txtLinha1);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Location = new System.Drawing.Point(12, 56);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(615, 108);
            this.groupBox3.TabIndex = 35;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Informações Adicionais";
            // 
            // txtLinha4
            // 
            this.txtLinha4.Location = new System.Drawing.Point(338, 76);
            this.txtLinha4.MaxLength = 30;
            this.txtLinha4.Name = "txtLinha4";
            this.txtLinha4.Size = new System.Drawing.Size(217, 20);
            this.txtLinha4.TabIndex = 39;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(335, 60);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(42, 13);
            this.label4.TabIndex = 40;
            this.label4.Text = "Linha 4";
            // 
            // txtLinha3
            // 
            this.txtLinha3.Location = new System.Drawing.Point(24, 76);
            this.txtLinha3.MaxLength = 30;
            this.txtLinha3.Name = "txtLinha3";
            this.txtLinha3.Size = new System.Drawing.Size(217, 20);
            this.txtLinha3.TabIndex = 37;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(21, 60);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(42, 13);
            this.label5.TabIndex = 38;
            this.label5.Text = "Linha 3";
            // 
            // txtLinha2
            // 
            this.txtLinha2.Location = new System.Drawing.Point(338, 35);
            this.txtLinha2.MaxLength = 30;
            this.txtLinha2.Name = "txtLinha2";
            this.txtLinha2.Size = new System.Drawing.Size(217, 20);
            this.txtLinha2.TabIndex = 35;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(335, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 13);
            this.label2.TabIndex = 36;
            this.label2.Text = "Linha 2";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(12, 176);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(51, 17);
            this.label6.TabIndex = 36;
            this.label6.Text = "Cópias";
            // 
            // munCopias
            // 
            this.munCopias.Location = new System.Drawing.Point(70, 176);
            this.munCopias.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.munCopias.Name = "munCopias";
            this.munCopias.Size = new System.Drawing.Size(44, 20);
            this.munCopias.TabIndex = 37;
            this.munCopias.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // gbModelo
            // 
            this.gbModelo.Controls.Add(this.rbModeloA);
            this.gbModelo.Controls.Add(this.rbModeloB);
            this.gbModelo.Location = new System.Drawing.Point(148, 170);
            this.gbModelo.Name = "gbModelo";
            this.gbModelo.Size = new System.Drawing.Size(168, 46);
            this.gbModelo.TabIndex = 43;
            this.gbModelo.TabStop = false;
            this.gbModelo.Text = "Modelos";
            // 
            // rbModeloA
            // 
            this.rbModeloA.AutoSize = true;
            this.rbModeloA.Checked = true;
            this.rbModeloA.Location = new System.Drawing.Point(6, 17);
            this.rbModeloA.Name = "rbModeloA";
            this.rbModeloA.Size = new System.Drawing.Size(60, 17);
            this.rbModeloA.TabIndex = 1;
            this.rbModeloA.TabStop = true;
            this.rbModeloA.Text = "Comum";
            this.rbModeloA.UseVisualStyleBackColor = true;
            // 
            // rbModeloB
            // 
            this.rbModeloB.AutoSize = true;
            this.rbModeloB.Location = new System.Drawing.Point(72, 17);
            this.rbModeloB.Name = "rbModeloB";
            this.rbModeloB.Size = new System.Drawing.Size(66, 17);
            this.rbModeloB.TabIndex = 0;
            this.rbModeloB.Text = "100 x 60";
            this.rbModeloB.UseVisualStyleBackColor = true;
            this.rbModeloB.CheckedChanged += new System.EventHandler(this.rbModeloB_CheckedChanged);
            // 
            // frmEtiquetaLivre
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(645, 331);
            this.Controls.Add(this.gbModelo);
            this.Controls.Add(this.munCopias);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.txtBarcode);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.gbTipo);
            this.Controls.Add(this.gbColuna);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnEnviar);
            this.Name = "frmEtiquetaLivre";
            this.ShowIcon = false;
            this.Text = "Impressão de Etiquetas Avulsas";
            this.gbTipo.ResumeLayout(false);
            this.gbTipo.PerformLayout();
            this.gbColuna.ResumeLayout(false);
            this.gbColuna.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.munCopias)).EndInit();
            this.gbModelo.ResumeLayout(false);
            this.gbModelo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox gbTipo;
        private System.Windows.Forms.RadioButton rbBarcode;
        private System.Windows.Forms.RadioButton rbQRCode;
        private System.Windows.Forms.GroupBox gbColuna;
        private System.Windows.Forms.RadioButton rbCol1;
        private System.Windows.Forms.RadioButton rbCol2;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.Button btnEnviar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtBarcode;
        private System.Windows.Forms.TextBox txtLinha1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox txtLinha4;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtLinha3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtLinha2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown munCopias;
        private System.Windows.Forms.RadioButton rbQrcodeLnk;
        private System.Windows.Forms.GroupBox gbModelo;
        private System.Windows.Forms.RadioButton rbModeloA;
        private System.Windows.Forms.RadioButton rbModeloB;
    }
}

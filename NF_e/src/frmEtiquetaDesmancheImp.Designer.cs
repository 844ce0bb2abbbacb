using NF_e.Classes;
using System.Windows.Forms;

namespace NF_e
{
    partial class frmEtiquetaDesmancheImp
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gvProdutos = new System.Windows.Forms.DataGridView();
            this.Selecionar = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.VeiculoProdutoID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Produto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Etiqueta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EtiquetaDetran = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Localizacao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Valor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.btnEnviar = new System.Windows.Forms.Button();
            this.lbTotalEtiquetas = new System.Windows.Forms.Label();
            this.lbTotalEtiquetasSel = new System.Windows.Forms.Label();
            this.chkImpComModelo = new System.Windows.Forms.CheckBox();
            this.rbCol1 = new System.Windows.Forms.RadioButton();
            this.rbCol2 = new System.Windows.Forms.RadioButton();
            this.fpDadosVeiculo = new System.Windows.Forms.FlowLayoutPanel();
            this.chkImpComValor = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.gvProdutos)).BeginInit();
            this.SuspendLayout();
            // 
            // gvProdutos
            // 
            this.gvProdutos.AllowUserToAddRows = false;
            this.gvProdutos.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvProdutos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gvProdutos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvProdutos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Selecionar,
            this.VeiculoProdutoID,
            this.Produto,
            this.Etiqueta,
            this.EtiquetaDetran,
            this.Localizacao,
            this.Valor});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gvProdutos.DefaultCellStyle = dataGridViewCellStyle2;
            this.gvProdutos.Location = new System.Drawing.Point(12, 125);
            this.gvProdutos.Name = "gvProdutos";
            this.gvProdutos.Size = new System.Drawing.Size(1075, 312);
            this.gvProdutos.TabIndex = 0;
            // 
            // Selecionar
            // 
            this.Selecionar.HeaderText = "";
            this.Selecionar.Name = "Selecionar";
            this.Selecionar.Width = 30;
            // 
            // VeiculoProdutoID
            // 
            this.VeiculoProdutoID.HeaderText = "Cód.";
            this.VeiculoProdutoID.Name = "VeiculoProdutoID";
            this.VeiculoProdutoID.Visible = false;
            this.VeiculoProdutoID.Width = 50;
            // 
            // Produto
            // 
            this.Produto.HeaderText = "Produto / Peça";
            this.Produto.Name = "Produto";
            this.Produto.Width = 350;
            // 
            // Etiqueta
            // 
            this.Etiqueta.HeaderText = "Etiqueta";
            this.Etiqueta.Name = "Etiqueta";
            this.Etiqueta.Width = 125;
            // 
            // EtiquetaDetran
            // 
            this.EtiquetaDetran.HeaderText = "Etiqueta Detran";
            this.EtiquetaDetran.Name = "EtiquetaDetran";
            this.EtiquetaDetran.Width = 200;
            // 
            // Localizacao
            // 
            this.Localizacao.HeaderText = "Localização";
            this.Localizacao.Name = "Localizacao";
            this.Localizacao.Width = 270;
            // 
            // Valor
            // 
            this.Valor.HeaderText = "Valor";
            this.Valor.Name = "Valor";
            this.Valor.Visible = false;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(986, 446);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(101, 27);
            this.btnCancelar.TabIndex = 10;
            this.btnCancelar.Text = "Fechar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            // 
            // btnEnviar
            // 
            this.btnEnviar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnviar.Location = new System.Drawing.Point(880, 446);
            this.btnEnviar.Name = "btnEnviar";
            this.btnEnviar.Size = new System.Drawing.Size(101, 27);
            this.btnEnviar.TabIndex = 9;
            this.btnEnviar.Text = "Imprimir";
            this.btnEnviar.UseVisualStyleBackColor = true;
            this.btnEnviar.Click += new System.EventHandler(this.btnEnviar_Click);
            // 
            // lbTotalEtiquetas
            // 
            this.lbTotalEtiquetas.AutoSize = true;
            this.lbTotalEtiquetas.Location = new System.Drawing.Point(9, 453);
            this.lbTotalEtiquetas.Name = "lbTotalEtiquetas";
            this.lbTotalEtiquetas.Size = new System.Drawing.Size(83, 13);
            this.lbTotalEtiquetas.TabIndex = 12;
            this.lbTotalEtiquetas.Text = "lbTotalEtiquetas";
            // 
            // lbTotalEtiquetasSel
            // 
            this.lbTotalEtiquetasSel.AutoSize = true;
            this.lbTotalEtiquetasSel.Location = new System.Drawing.Point(260, 453);
            this.lbTotalEtiquetasSel.Name = "lbTotalEtiquetasSel";
            this.lbTotalEtiquetasSel.Size = new System.Drawing.Size(98, 13);
            this.lbTotalEtiquetasSel.TabIndex = 13;
            this.lbTotalEtiquetasSel.Text = "lbTotalEtiquetasSel";
            // 
            // chkImpComModelo
            // 
            this.chkImpComModelo.AutoSize = true;
            this.chkImpComModelo.Checked = true;
            this.chkImpComModelo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkImpComModelo.Location = new System.Drawing.Point(15, 102);
            this.chkImpComModelo.Name = "chkImpComModelo";
            this.chkImpComModelo.Size = new System.Drawing.Size(186, 17);
            this.chkImpComModelo.TabIndex = 14;
            this.chkImpComModelo.Text = "Imprimir com o Modelo do Veículo";
            this.chkImpComModelo.UseVisualStyleBackColor = true;
            this.chkImpComModelo.CheckedChanged += new System.EventHandler(this.chkImpComModelo_CheckedChanged);
            // 
            // rbCol1
            // 
            this.rbCol1.AutoSize = true;
            this.rbCol1.Checked = true;
            this.rbCol1.Location = new System.Drawing.Point(563, 451);
            this.rbCol1.Name = "rbCol1";
            this.rbCol1.Size = new System.Drawing.Size(113, 17);
            this.rbCol1.TabIndex = 15;
            this.rbCol1.TabStop = true;
            this.rbCol1.Text = "Iniciar na Coluna 1";
            this.rbCol1.UseVisualStyleBackColor = true;
            // 
            // rbCol2
            // 
            this.rbCol2.AutoSize = true;
            this.rbCol2.Location = new System.Drawing.Point(699, 451);
            this.rbCol2.Name = "rbCol2";
            this.rbCol2.Size = new System.Drawing.Size(113, 17);
            this.rbCol2.TabIndex = 16;
            this.rbCol2.Text = "Iniciar na Coluna 2";
            this.rbCol2.UseVisualStyleBackColor = true;
            // 
            // fpDadosVeiculo
            // 
            this.fpDadosVeiculo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fpDadosVeiculo.Location = new System.Drawing.Point(12, 9);
            this.fpDadosVeiculo.Name = "fpDadosVeiculo";
            this.fpDadosVeiculo.Size = new System.Drawing.Size(1075, 87);
            this.fpDadosVeiculo.TabIndex = 17;
            // 
            // chkImpComValor
            // 
            this.chkImpComValor.AutoSize = true;
            this.chkImpComValor.Checked = true;
            this.chkImpComValor.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkImpComValor.Location = new System.Drawing.Point(207, 102);
            this.chkImpComValor.Name = "chkImpComValor";
            this.chkImpComValor.Size = new System.Drawing.Size(163, 17);
            this.chkImpComValor.TabIndex = 18;
            this.chkImpComValor.Text = "Imprimir com o Valor da Peça";
            this.chkImpComValor.UseVisualStyleBackColor = true;
            // 
            // frmEtiquetaDesmancheImp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1099, 498);
            this.Controls.Add(this.chkImpComValor);
            this.Controls.Add(this.fpDadosVeiculo);
            this.Controls.Add(this.rbCol2);
            this.Controls.Add(this.rbCol1);
            this.Controls.Add(this.chkImpComModelo);
            this.Controls.Add(this.lbTotalEtiquetasSel);
            this.Controls.Add(this.lbTotalEtiquetas);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnEnviar);
            this.Controls.Add(this.gvProdutos);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEtiquetaDesmancheImp";
            this.ShowIcon = false;
            this.Text = "Impressão de Etiquetas Desmanche (Selecionar a Peças)";
            ((System.ComponentModel.ISupportInitialize)(this.gvProdutos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView gvProdutos;
        private Button btnCancelar;
        private Button btnEnviar;
        private Label lbTotalEtiquetas;
        private Label lbTotalEtiquetasSel;
        private CheckBox chkImpComModelo;
        /// <summary>
        /// Column order must match the positional values in CarregaGrid's Rows.Add: tick, field 0,
        /// field 1, field 3, field 4, field 10, value. The Name strings are the keys read by
        /// getEtiqueta and imprimirSelecionadas.
        /// </summary>
        private DataGridViewCheckBoxColumn Selecionar;
        /// <summary>
        /// These columns are hidden but still read: the id feeds the QR link and Valor feeds the
        /// price line.
        /// </summary>
        private DataGridViewTextBoxColumn VeiculoProdutoID;
        private DataGridViewTextBoxColumn Produto;
        private DataGridViewTextBoxColumn Etiqueta;
        private DataGridViewTextBoxColumn EtiquetaDetran;
        private DataGridViewTextBoxColumn Localizacao;
        private DataGridViewTextBoxColumn Valor;
        private RadioButton rbCol1;
        private RadioButton rbCol2;
        private FlowLayoutPanel fpDadosVeiculo;
        private CheckBox chkImpComValor;
    }
}

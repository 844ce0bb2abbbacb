namespace NF_e
{
    partial class frmNotasDestinadas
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

        private void InitializeComponent()
        {
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.gvNotas = new System.Windows.Forms.DataGridView();
            this.Selecionar = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.gbFiltro = new System.Windows.Forms.GroupBox();
            this.btnLimpar = new System.Windows.Forms.Button();
            this.txtCnpj = new System.Windows.Forms.MaskedTextBox();
            this.rdBaixadas = new System.Windows.Forms.RadioButton();
            this.rdNaoBaixadas = new System.Windows.Forms.RadioButton();
            this.rdTodas = new System.Windows.Forms.RadioButton();
            this.btnFiltrar = new System.Windows.Forms.Button();
            this.dtFim = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.dtIni = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.txtRazao = new System.Windows.Forms.TextBox();
            this.lblRazaoEmitente = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtChave = new System.Windows.Forms.TextBox();
            this.lblChave = new System.Windows.Forms.Label();
            this.gbEventos = new System.Windows.Forms.GroupBox();
            this.btnNaoRelealizada = new System.Windows.Forms.Button();
            this.btnDesconhecimento = new System.Windows.Forms.Button();
            this.btnConfirmacao = new System.Windows.Forms.Button();
            this.btnCiencia = new System.Windows.Forms.Button();
            this.btnAtulizarNF = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvNotas)).BeginInit();
            this.gbFiltro.SuspendLayout();
            this.gbEventos.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.gvNotas);
            this.groupBox2.Location = new System.Drawing.Point(12, 103);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(813, 266);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Notas";
            // 
            // gvNotas
            // 
            this.gvNotas.AllowUserToAddRows = false;
            this.gvNotas.AllowUserToDeleteRows = false;
            this.gvNotas.AllowUserToResizeRows = false;
            this.gvNotas.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.gvNotas.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.gvNotas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvNotas.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Selecionar});
            this.gvNotas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvNotas.GridColor = System.Drawing.SystemColors.ControlLightLight;
            this.gvNotas.Location = new System.Drawing.Point(3, 16);
            this.gvNotas.MultiSelect = false;
            this.gvNotas.Name = "gvNotas";
            this.gvNotas.RowHeadersVisible = false;
            this.gvNotas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvNotas.Size = new System.Drawing.Size(807, 247);
            this.gvNotas.TabIndex = 0;
            // 
            // Selecionar
            // 
            this.Selecionar.HeaderText = "Selecionar";
            this.Selecionar.Name = "Selecionar";
            this.Selecionar.ReadOnly = true;
            this.Selecionar.Width = 63;
            // 
            // gbFiltro
            // 
            this.gbFiltro.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbFiltro.Controls.Add(this.btnLimpar);
            this.gbFiltro.Controls.Add(this.txtCnpj);
            this.gbFiltro.Controls.Add(this.rdBaixadas);
            this.gbFiltro.Controls.Add(this.rdNaoBaixadas);
            this.gbFiltro.Controls.Add(this.rdTodas);
            this.gbFiltro.Controls.Add(this.btnFiltrar);
            this.gbFiltro.Controls.Add(this.dtFim);
            this.gbFiltro.Controls.Add(this.label3);
            this.gbFiltro.Controls.Add(this.dtIni);
            this.gbFiltro.Controls.Add(this.label2);
            this.gbFiltro.Controls.Add(this.txtRazao);
            this.gbFiltro.Controls.Add(this.lblRazaoEmitente);
            this.gbFiltro.Controls.Add(this.label1);
            this.gbFiltro.Controls.Add(this.txtChave);
            this.gbFiltro.Controls.Add(this.lblChave);
            this.gbFiltro.Location = new System.Drawing.Point(12, 12);
            this.gbFiltro.Name = "gbFiltro";
            this.gbFiltro.Size = new System.Drawing.Size(813, 85);
            this.gbFiltro.TabIndex = 0;
            this.gbFiltro.TabStop = false;
            this.gbFiltro.Text = "Filtro";
            // 
            // btnLimpar
            // 
            this.btnLimpar.Location = new System.Drawing.Point(728, 41);
            this.btnLimpar.Name = "btnLimpar";
            this.btnLimpar.Size = new System.Drawing.Size(75, 23);
            this.btnLimpar.TabIndex = 15;
            this.btnLimpar.Text = "Limpar Filtro";
            this.btnLimpar.UseVisualStyleBackColor = true;
            // 
            // txtCnpj
            // 
            this.txtCnpj.Location = new System.Drawing.Point(473, 41);
            this.txtCnpj.Mask = "00,000,000/0000-00";
            this.txtCnpj.Name = "txtCnpj";
            this.txtCnpj.Size = new System.Drawing.Size(248, 20);
            this.txtCnpj.TabIndex = 14;
            // 
            // rdBaixadas
            // 
            this.rdBaixadas.AutoSize = true;
            this.rdBaixadas.Location = new System.Drawing.Point(228, 64);
            this.rdBaixadas.Name = "rdBaixadas";
            this.rdBaixadas.Size = new System.Drawing.Size(99, 17);
            this.rdBaixadas.TabIndex = 13;
            this.rdBaixadas.TabStop = true;
            this.rdBaixadas.Text = "NFs-e Baixadas";
            this.rdBaixadas.UseVisualStyleBackColor = true;
            // 
            // rdNaoBaixadas
            // 
            this.rdNaoBaixadas.AutoSize = true;
            this.rdNaoBaixadas.Location = new System.Drawing.Point(105, 64);
            this.rdNaoBaixadas.Name = "rdNaoBaixadas";
            this.rdNaoBaixadas.Size = new System.Drawing.Size(117, 17);
            this.rdNaoBaixadas.TabIndex = 12;
            this.rdNaoBaixadas.TabStop = true;
            this.rdNaoBaixadas.Text = "NFs-e Não Baixada";
            this.rdNaoBaixadas.UseVisualStyleBackColor = true;
            // 
            // rdTodas
            // 
            this.rdTodas.AutoSize = true;
            this.rdTodas.Location = new System.Drawing.Point(13, 64);
            this.rdTodas.Name = "rdTodas";
            this.rdTodas.Size = new System.Drawing.Size(86, 17);
            this.rdTodas.TabIndex = 11;
            this.rdTodas.TabStop = true;
            this.rdTodas.Text = "Todas NFs-e";
            this.rdTodas.UseVisualStyleBackColor = true;
            // 
            // btnFiltrar
            // 
            this.btnFiltrar.Location = new System.Drawing.Point(728, 13);
            this.btnFiltrar.Name = "btnFiltrar";
            this.btnFiltrar.Size = new System.Drawing.Size(75, 23);
            this.btnFiltrar.TabIndex = 10;
            this.btnFiltrar.Text = "Filtrar";
            this.btnFiltrar.UseVisualStyleBackColor = true;
            // 
            // dtFim
            // 
            this.dtFim.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtFim.Location = new System.Drawing.Point(617, 13);
            this.dtFim.Name = "dtFim";
            this.dtFim.Size = new System.Drawing.Size(104, 20);
            this.dtFim.TabIndex = 9;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(589, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(22, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "até";
            // 
            // dtIni
            // 
            this.dtIni.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtIni.Location = new System.Drawing.Point(473, 13);
            this.dtIni.Name = "dtIni";
            this.dtIni.Size = new System.Drawing.Size(110, 20);
            this.dtIni.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(374, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Data de Emissão:";
            // 
            // txtRazao
            // 
            this.txtRazao.Location = new System.Drawing.Point(146, 41);
            this.txtRazao.Name = "txtRazao";
            this.txtRazao.Size = new System.Drawing.Size(215, 20);
            this.txtRazao.TabIndex = 5;
            // 
            // lblRazaoEmitente
            // 
            this.lblRazaoEmitente.AutoSize = true;
            this.lblRazaoEmitente.Location = new System.Drawing.Point(10, 44);
            this.lblRazaoEmitente.Name = "lblRazaoEmitente";
            this.lblRazaoEmitente.Size = new System.Drawing.Size(132, 13);
            this.lblRazaoEmitente.TabIndex = 4;
            this.lblRazaoEmitente.Text = "Razão Social do Emitente:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(371, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "CNPJ do Emitente:";
            // 
            // txtChave
            // 
            this.txtChave.Location = new System.Drawing.Point(57, 16);
            this.txtChave.Name = "txtChave";
            this.txtChave.Size = new System.Drawing.Size(304, 20);
            this.txtChave.TabIndex = 1;
            // 
            // lblChave
            // 
            this.lblChave.AutoSize = true;
            this.lblChave.Location = new System.Drawing.Point(10, 19);
            this.lblChave.Name = "lblChave";
            this.lblChave.Size = new System.Drawing.Size(41, 13);
            this.lblChave.TabIndex = 0;
            this.lblChave.Text = "Chave:";
            // 
            // gbEventos
            // 
            this.gbEventos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbEventos.Controls.Add(this.btnNaoRelealizada);
            this.gbEventos.Controls.Add(this.btnDesconhecimento);
            this.gbEventos.Controls.Add(this.btnConfirmacao);
            this.gbEventos.Controls.Add(this.btnCiencia);
            this.gbEventos.Controls.Add(this.btnAtulizarNF);
            this.gbEventos.Location = new System.Drawing.Point(15, 400);
            this.gbEventos.Name = "gbEventos";
            this.gbEventos.Size = new System.Drawing.Size(807, 53);
            this.gbEventos.TabIndex = 2;
            this.gbEventos.TabStop = false;
            this.gbEventos.Text = "Eventos";
            // 
            // btnNaoRelealizada
            // 
            this.btnNaoRelealizada.Location = new System.Drawing.Point(646, 19);
            this.btnNaoRelealizada.Name = "btnNaoRelealizada";
            this.btnNaoRelealizada.Size = new System.Drawing.Size(154, 23);
            this.btnNaoRelealizada.TabIndex = 4;
            this.btnNaoRelealizada.Tag = "3";
            this.btnNaoRelealizada.Text = "Operação Não Realizada";
            this.btnNaoRelealizada.UseVisualStyleBackColor = true;
            // 
            // btnDesconhecimento
            // 
            this.btnDesconhecimento.Location = new System.Drawing.Point(453, 19);
            this.btnDesconhecimento.Name = "btnDesconhecimento";
            this.btnDesconhecimento.Size = new System.Drawing.Size(185, 23);
            this.btnDesconhecimento.TabIndex = 3;
            this.btnDesconhecimento.Tag = "2";
            this.btnDesconhecimento.Text = "Desconhecimento da Operação";
            this.btnDesconhecimento.UseVisualStyleBackColor = true;
            // 
            // btnConfirmacao
            // 
            this.btnConfirmacao.Location = new System.Drawing.Point(272, 19);
            this.btnConfirmacao.Name = "btnConfirmacao";
            this.btnConfirmacao.Size = new System.Drawing.Size(175, 23);
            this.btnConfirmacao.TabIndex = 2;
            this.btnConfirmacao.Tag = "1";
            this.btnConfirmacao.Text = "Confirmação da Operação";
            this.btnConfirmacao.UseVisualStyleBackColor = true;
            // 
            // btnCiencia
            // 
            this.btnCiencia.Location = new System.Drawing.Point(121, 19);
            this.btnCiencia.Name = "btnCiencia";
            this.btnCiencia.Size = new System.Drawing.Size(145, 23);
            this.btnCiencia.TabIndex = 1;
            this.btnCiencia.Tag = "0";
            this.btnCiencia.Text = "Ciência da Emissão";
            this.btnCiencia.UseVisualStyleBackColor = true;
            // 
            // btnAtulizarNF
            // 
            this.btnAtulizarNF.Location = new System.Drawing.Point(7, 20);
            this.btnAtulizarNF.Name = "btnAtulizarNF";
            this.btnAtulizarNF.Size = new System.Drawing.Size(108, 23);
            this.btnAtulizarNF.TabIndex = 0;
            this.btnAtulizarNF.Tag = "4";
            this.btnAtulizarNF.Text = "Atulizar NFs-e";
            this.btnAtulizarNF.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.White;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label5.Location = new System.Drawing.Point(9, 4);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(176, 24);
            this.label5.TabIndex = 4;
            this.label5.Text = "NF-e ainda não foi baixada";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Green;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.label6.Location = new System.Drawing.Point(198, 4);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(188, 24);
            this.label6.TabIndex = 5;
            this.label6.Text = "NF-e esta disponivel no portal";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Location = new System.Drawing.Point(14, 371);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(807, 30);
            this.panel1.TabIndex = 6;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Orange;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label8.Location = new System.Drawing.Point(600, 4);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(199, 24);
            this.label8.TabIndex = 7;
            this.label8.Text = "NF-e indisponivel para download";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Yellow;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label7.Location = new System.Drawing.Point(399, 4);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(188, 24);
            this.label7.TabIndex = 6;
            this.label7.Text = "NF-e já possui manifesto";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmNotasDestinadas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(837, 465);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.gbEventos);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.gbFiltro);
            this.Name = "frmNotasDestinadas";
            this.ShowIcon = false;
            this.Text = "NF-e Destinadas";
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvNotas)).EndInit();
            this.gbFiltro.ResumeLayout(false);
            this.gbFiltro.PerformLayout();
            this.gbEventos.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView gvNotas;
        private System.Windows.Forms.GroupBox gbFiltro;
        private System.Windows.Forms.GroupBox gbEventos;
        private System.Windows.Forms.Button btnNaoRelealizada;
        private System.Windows.Forms.Button btnDesconhecimento;
        private System.Windows.Forms.Button btnConfirmacao;
        private System.Windows.Forms.Button btnCiencia;
        private System.Windows.Forms.Button btnAtulizarNF;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Selecionar;
        private System.Windows.Forms.Button btnFiltrar;
        private System.Windows.Forms.DateTimePicker dtFim;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dtIni;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtRazao;
        private System.Windows.Forms.Label lblRazaoEmitente;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtChave;
        private System.Windows.Forms.Label lblChave;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rdBaixadas;
        private System.Windows.Forms.RadioButton rdNaoBaixadas;
        private System.Windows.Forms.RadioButton rdTodas;
        private System.Windows.Forms.MaskedTextBox txtCnpj;
        private System.Windows.Forms.Button btnLimpar;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
    }
}

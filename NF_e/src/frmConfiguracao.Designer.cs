namespace NF_e
{
    partial class frmConfiguracao
    {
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
            this.label1 = new System.Windows.Forms.Label();
            this.btnCertificado = new System.Windows.Forms.Button();
            this.txtCertificado = new System.Windows.Forms.TextBox();
            this.txtPasta = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnPasta = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.button1 = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtIntervalo = new System.Windows.Forms.TextBox();
            this.chkGeracaoLote = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtQuantidadeMinimaLote = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtMinutosResposta = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.txtImpressora = new System.Windows.Forms.TextBox();
            this.btnImpressora = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtNome = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtSenha = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtUsuario = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtSMTP = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.tabEtiqueta = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label28 = new System.Windows.Forms.Label();
            this.cmbVersao = new System.Windows.Forms.ComboBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.btnEmailBoletoAvisoPgto = new System.Windows.Forms.Button();
            this.txtEmailBoletoAvisoPgto = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.btnEmailBoletoAviso = new System.Windows.Forms.Button();
            this.txtEmailBoletoAviso = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.btnEmailBoleto = new System.Windows.Forms.Button();
            this.txtEmailBoleto = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.btnEmailNf21 = new System.Windows.Forms.Button();
            this.txtEmailNF21 = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.btnEnvioTeste = new System.Windows.Forms.Button();
            this.chkSSL = new System.Windows.Forms.CheckBox();
            this.label27 = new System.Windows.Forms.Label();
            this.txtPorta = new System.Windows.Forms.TextBox();
            this.btnEmailRPS = new System.Windows.Forms.Button();
            this.txtEmailRPS = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtTextoEmailFone = new System.Windows.Forms.MaskedTextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.btnTexto = new System.Windows.Forms.Button();
            this.txtTextoEmail = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtEmailCopia = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.rbEmpCNPJ = new System.Windows.Forms.RadioButton();
            this.rbEmpCPF = new System.Windows.Forms.RadioButton();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.rbNF21Importada = new System.Windows.Forms.RadioButton();
            this.rbNF21Tormenix = new System.Windows.Forms.RadioButton();
            this.chkEstacionamento = new System.Windows.Forms.CheckBox();
            this.txtDescricaoAtividade = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.txtUF = new System.Windows.Forms.TextBox();
            this.txtEndereco = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.rbCNPJ = new System.Windows.Forms.RadioButton();
            this.rbCPF = new System.Windows.Forms.RadioButton();
            this.txtCPFCNPJcertif = new System.Windows.Forms.MaskedTextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txtRazaoCertf = new System.Windows.Forms.TextBox();
            this.chkEnviaTab = new System.Windows.Forms.CheckBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtIM = new System.Windows.Forms.TextBox();
            this.txtCNPJ = new System.Windows.Forms.MaskedTextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtRazao = new System.Windows.Forms.TextBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label32 = new System.Windows.Forms.Label();
            this.txtWebserviceCTe = new System.Windows.Forms.TextBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label31 = new System.Windows.Forms.Label();
            this.txtWebserviceNF2122 = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtCidadeNFSe = new System.Windows.Forms.TextBox();
            this.lblCidadeNFSe = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.txtWebserviceNFSe = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.txtWebservice = new System.Windows.Forms.TextBox();
            this.txtPortal = new System.Windows.Forms.TextBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.btnProducao = new System.Windows.Forms.RadioButton();
            this.btnHomologa = new System.Windows.Forms.RadioButton();
            this.label12 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.gbModelo = new System.Windows.Forms.GroupBox();
            this.rbModeloA = new System.Windows.Forms.RadioButton();
            this.rbModeloB = new System.Windows.Forms.RadioButton();
            this.btnLogoEtiqueta = new System.Windows.Forms.Button();
            this.txtLogoEtiqueta = new System.Windows.Forms.TextBox();
            this.lblLogoEtiqueta = new System.Windows.Forms.Label();
            this.fileSystemWatcher1 = new System.IO.FileSystemWatcher();
            this.groupBox1.SuspendLayout();
            this.tabEtiqueta.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.gbModelo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(209, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Certificado para Assinatura Digital da NF-e:";
            // 
            // btnCertificado
            // 
            this.btnCertificado.Location = new System.Drawing.Point(447, 30);
            this.btnCertificado.Name = "btnCertificado";
            this.btnCertificado.Size = new System.Drawing.Size(26, 23);
            this.btnCertificado.TabIndex = 1;
            this.btnCertificado.Text = "...";
            this.btnCertificado.UseVisualStyleBackColor = true;
            this.btnCertificado.Click += new System.EventHandler(this.btnCertificado_Click);
            // 
            // txtCertificado
            // 
            this.txtCertificado.Enabled = false;
            this.txtCertificado.Location = new System.Drawing.Point(16, 32);
            this.txtCertificado.Name = "txtCertificado";
            this.txtCertificado.ReadOnly = true;
            this.txtCertificado.Size = new System.Drawing.Size(432, 20);
            this.txtCertificado.TabIndex = 2;
            // 
            // txtPasta
            // 
            this.txtPasta.Location = new System.Drawing.Point(16, 83);
            this.txtPasta.Name = "txtPasta";
            this.txtPasta.Size = new System.Drawing.Size(432, 20);
            this.txtPasta.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 67);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(184, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Pasta de Armazenamento das NF-e's:";
            // 
            // btnPasta
            // 
            this.btnPasta.Location = new System.Drawing.Point(447, 80);
            this.btnPasta.Name = "btnPasta";
            this.btnPasta.Size = new System.Drawing.Size(26, 23);
            this.btnPasta.TabIndex = 5;
            this.btnPasta.Text = "...";
            this.btnPasta.UseVisualStyleBackColor = true;
            this.btnPasta.Click += new System.EventHandler(this.btnPasta_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(316, 515);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 6;
            this.button1.Text = "Cancelar";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(398, 515);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(38, 50);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(229, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Intervalo para Verificação de Notas(segundos):";
            // 
            // txtIntervalo
            // 
            this.txtIntervalo.Location = new System.Drawing.Point(347, 47);
            this.txtIntervalo.Name = "txtIntervalo";
            this.txtIntervalo.ReadOnly = true;
            this.txtIntervalo.Size = new System.Drawing.Size(53, 20);
            this.txtIntervalo.TabIndex = 9;
            this.txtIntervalo.Text = "5";
            this.txtIntervalo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // chkGeracaoLote
            // 
            this.chkGeracaoLote.AutoSize = true;
            this.chkGeracaoLote.Location = new System.Drawing.Point(41, 24);
            this.chkGeracaoLote.Name = "chkGeracaoLote";
            this.chkGeracaoLote.Size = new System.Drawing.Size(162, 17);
            this.chkGeracaoLote.TabIndex = 10;
            this.chkGeracaoLote.Text = "Geração Automática de Lote";
            this.chkGeracaoLote.UseVisualStyleBackColor = true;
            this.chkGeracaoLote.CheckedChanged += new System.EventHandler(this.chkGeracaoLote_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(38, 76);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(196, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Quantidade Mínima para Envio do Lote:";
            // 
            // txtQuantidadeMinimaLote
            // 
            this.txtQuantidadeMinimaLote.Location = new System.Drawing.Point(347, 73);
            this.txtQuantidadeMinimaLote.Name = "txtQuantidadeMinimaLote";
            this.txtQuantidadeMinimaLote.ReadOnly = true;
            this.txtQuantidadeMinimaLote.Size = new System.Drawing.Size(53, 20);
            this.txtQuantidadeMinimaLote.TabIndex = 12;
            this.txtQuantidadeMinimaLote.Text = "1";
            this.txtQuantidadeMinimaLote.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtMinutosResposta);
            this.groupBox1.Controls.Add(this.label29);
            this.groupBox1.Controls.Add(this.chkGeracaoLote);
            this.groupBox1.Controls.Add(this.txtQuantidadeMinimaLote);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtIntervalo);
            this.groupBox1.Location = new System.Drawing.Point(16, 159);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(457, 127);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Controle da Geração de Lote";
            // 
            // txtMinutosResposta
            // 
            this.txtMinutosResposta.Location = new System.Drawing.Point(347, 99);
            this.txtMinutosResposta.Name = "txtMinutosResposta";
            this.txtMinutosResposta.Size = new System.Drawing.Size(53, 20);
            this.txtMinutosResposta.TabIndex = 14;
            this.txtMinutosResposta.Text = "4";
            this.txtMinutosResposta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(38, 103);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(248, 13);
            this.label29.TabIndex = 13;
            this.label29.Text = "Tempo de Espera para Retorno de NFSE(Minutos):";
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // txtImpressora
            // 
            this.txtImpressora.Enabled = false;
            this.txtImpressora.Location = new System.Drawing.Point(16, 132);
            this.txtImpressora.Name = "txtImpressora";
            this.txtImpressora.ReadOnly = true;
            this.txtImpressora.Size = new System.Drawing.Size(432, 20);
            this.txtImpressora.TabIndex = 16;
            // 
            // btnImpressora
            // 
            this.btnImpressora.Location = new System.Drawing.Point(447, 130);
            this.btnImpressora.Name = "btnImpressora";
            this.btnImpressora.Size = new System.Drawing.Size(26, 23);
            this.btnImpressora.TabIndex = 15;
            this.btnImpressora.Text = "...";
            this.btnImpressora.UseVisualStyleBackColor = true;
            this.btnImpressora.Click += new System.EventHandler(this.btnImpressora_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 116);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(153, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "Impressora Padrão do Sistema:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(11, 6);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(38, 13);
            this.label10.TabIndex = 14;
            this.label10.Text = "Nome:";
            // 
            // txtNome
            // 
            this.txtNome.Location = new System.Drawing.Point(14, 22);
            this.txtNome.Name = "txtNome";
            this.txtNome.Size = new System.Drawing.Size(198, 20);
            this.txtNome.TabIndex = 13;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(215, 81);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 13);
            this.label9.TabIndex = 12;
            this.label9.Text = "Senha:";
            // 
            // txtSenha
            // 
            this.txtSenha.Location = new System.Drawing.Point(218, 97);
            this.txtSenha.Name = "txtSenha";
            this.txtSenha.PasswordChar = '*';
            this.txtSenha.Size = new System.Drawing.Size(120, 20);
            this.txtSenha.TabIndex = 11;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(11, 81);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(46, 13);
            this.label8.TabIndex = 10;
            this.label8.Text = "Usuário:";
            // 
            // txtUsuario
            // 
            this.txtUsuario.Location = new System.Drawing.Point(14, 97);
            this.txtUsuario.Name = "txtUsuario";
            this.txtUsuario.Size = new System.Drawing.Size(198, 20);
            this.txtUsuario.TabIndex = 9;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(11, 43);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(82, 13);
            this.label7.TabIndex = 8;
            this.label7.Text = "Servidor SMTP:";
            // 
            // txtSMTP
            // 
            this.txtSMTP.Location = new System.Drawing.Point(14, 59);
            this.txtSMTP.Name = "txtSMTP";
            this.txtSMTP.Size = new System.Drawing.Size(459, 20);
            this.txtSMTP.TabIndex = 7;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(215, 6);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(153, 13);
            this.label6.TabIndex = 6;
            this.label6.Text = "Endereço do E-mail de Origem:";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(218, 22);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(255, 20);
            this.txtEmail.TabIndex = 5;
            // 
            // tabEtiqueta
            // 
            this.tabEtiqueta.Controls.Add(this.tabPage1);
            this.tabEtiqueta.Controls.Add(this.tabPage2);
            this.tabEtiqueta.Controls.Add(this.tabPage5);
            this.tabEtiqueta.Controls.Add(this.tabPage3);
            this.tabEtiqueta.Controls.Add(this.tabPage4);
            this.tabEtiqueta.Controls.Add(this.tabPage6);
            this.tabEtiqueta.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabEtiqueta.Location = new System.Drawing.Point(0, 0);
            this.tabEtiqueta.Name = "tabEtiqueta";
            this.tabEtiqueta.SelectedIndex = 0;
            this.tabEtiqueta.Size = new System.Drawing.Size(494, 509);
            this.tabEtiqueta.TabIndex = 18;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label28);
            this.tabPage1.Controls.Add(this.cmbVersao);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.txtImpressora);
            this.tabPage1.Controls.Add(this.btnCertificado);
            this.tabPage1.Controls.Add(this.btnImpressora);
            this.tabPage1.Controls.Add(this.txtCertificado);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.txtPasta);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.btnPasta);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(486, 483);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Geração de Lote";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(13, 295);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(81, 13);
            this.label28.TabIndex = 18;
            this.label28.Text = "Versão da NF-e";
            // 
            // cmbVersao
            // 
            this.cmbVersao.FormattingEnabled = true;
            this.cmbVersao.Items.AddRange(new object[] {
            "1.10",
            "2.00",
            "3.10"});
            this.cmbVersao.Location = new System.Drawing.Point(98, 292);
            this.cmbVersao.Name = "cmbVersao";
            this.cmbVersao.Size = new System.Drawing.Size(56, 21);
            this.cmbVersao.TabIndex = 17;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.btnEmailBoletoAvisoPgto);
            this.tabPage2.Controls.Add(this.txtEmailBoletoAvisoPgto);
            this.tabPage2.Controls.Add(this.label35);
            this.tabPage2.Controls.Add(this.btnEmailBoletoAviso);
            this.tabPage2.Controls.Add(this.txtEmailBoletoAviso);
            this.tabPage2.Controls.Add(this.label34);
            this.tabPage2.Controls.Add(this.btnEmailBoleto);
            this.tabPage2.Controls.Add(this.txtEmailBoleto);
            this.tabPage2.Controls.Add(this.label33);
            this.tabPage2.Controls.Add(this.btnEmailNf21);
            this.tabPage2.Controls.Add(this.txtEmailNF21);
            this.tabPage2.Controls.Add(this.label30);
            this.tabPage2.Controls.Add(this.btnEnvioTeste);
            this.tabPage2.Controls.Add(this.chkSSL);
            this.tabPage2.Controls.Add(this.label27);
            this.tabPage2.Controls.Add(this.txtPorta);
            this.tabPage2.Controls.Add(this.btnEmailRPS);
            this.tabPage2.Controls.Add(this.txtEmailRPS);
            this.tabPage2.Controls.Add(this.label24);
            this.tabPage2.Controls.Add(this.txtTextoEmailFone);
            this.tabPage2.Controls.Add(this.label26);
            this.tabPage2.Controls.Add(this.btnTexto);
            this.tabPage2.Controls.Add(this.txtTextoEmail);
            this.tabPage2.Controls.Add(this.label14);
            this.tabPage2.Controls.Add(this.txtEmailCopia);
            this.tabPage2.Controls.Add(this.label13);
            this.tabPage2.Controls.Add(this.label10);
            this.tabPage2.Controls.Add(this.txtNome);
            this.tabPage2.Controls.Add(this.txtEmail);
            this.tabPage2.Controls.Add(this.label9);
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Controls.Add(this.txtSenha);
            this.tabPage2.Controls.Add(this.txtSMTP);
            this.tabPage2.Controls.Add(this.label8);
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Controls.Add(this.txtUsuario);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(486, 483);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Envio de E-mail";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // btnEmailBoletoAvisoPgto
            // 
            this.btnEmailBoletoAvisoPgto.Location = new System.Drawing.Point(447, 376);
            this.btnEmailBoletoAvisoPgto.Name = "btnEmailBoletoAvisoPgto";
            this.btnEmailBoletoAvisoPgto.Size = new System.Drawing.Size(26, 23);
            this.btnEmailBoletoAvisoPgto.TabIndex = 41;
            this.btnEmailBoletoAvisoPgto.Text = "...";
            this.btnEmailBoletoAvisoPgto.UseVisualStyleBackColor = true;
            this.btnEmailBoletoAvisoPgto.Click += new System.EventHandler(this.btnEmailBoletoAvisoPgto_Click);
            // 
            // txtEmailBoletoAvisoPgto
            // 
            this.txtEmailBoletoAvisoPgto.Location = new System.Drawing.Point(14, 378);
            this.txtEmailBoletoAvisoPgto.Name = "txtEmailBoletoAvisoPgto";
            this.txtEmailBoletoAvisoPgto.Size = new System.Drawing.Size(436, 20);
            this.txtEmailBoletoAvisoPgto.TabIndex = 40;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(11, 361);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(332, 13);
            this.label35.TabIndex = 39;
            this.label35.Text = "Arquivo com Texto do E-mail do Aviso de Pagto. Pendente do Boleto";
            // 
            // btnEmailBoletoAviso
            // 
            this.btnEmailBoletoAviso.Location = new System.Drawing.Point(447, 334);
            this.btnEmailBoletoAviso.Name = "btnEmailBoletoAviso";
            this.btnEmailBoletoAviso.Size = new System.Drawing.Size(26, 23);
            this.btnEmailBoletoAviso.TabIndex = 38;
            this.btnEmailBoletoAviso.Text = "...";
            this.btnEmailBoletoAviso.UseVisualStyleBackColor = true;
            this.btnEmailBoletoAviso.Click += new System.EventHandler(this.btnEmailBoletoAviso_Click);
            // 
            // txtEmailBoletoAviso
            // 
            this.txtEmailBoletoAviso.Location = new System.Drawing.Point(14, 336);
            this.txtEmailBoletoAviso.Name = "txtEmailBoletoAviso";
            this.txtEmailBoletoAviso.Size = new System.Drawing.Size(436, 20);
            this.txtEmailBoletoAviso.TabIndex = 37;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(11, 319);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(234, 13);
            this.label34.TabIndex = 36;
            this.label34.Text = "Arquivo com Texto do E-mail do Aviso do Boleto";
            // 
            // btnEmailBoleto
            // 
            this.btnEmailBoleto.Location = new System.Drawing.Point(447, 294);
            this.btnEmailBoleto.Name = "btnEmailBoleto";
            this.btnEmailBoleto.Size = new System.Drawing.Size(26, 23);
            this.btnEmailBoleto.TabIndex = 35;
            this.btnEmailBoleto.Text = "...";
            this.btnEmailBoleto.UseVisualStyleBackColor = true;
            this.btnEmailBoleto.Click += new System.EventHandler(this.btnEmailBoleto_Click);
            // 
            // txtEmailBoleto
            // 
            this.txtEmailBoleto.Location = new System.Drawing.Point(14, 296);
            this.txtEmailBoleto.Name = "txtEmailBoleto";
            this.txtEmailBoleto.Size = new System.Drawing.Size(436, 20);
            this.txtEmailBoleto.TabIndex = 34;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(11, 278);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(190, 13);
            this.label33.TabIndex = 33;
            this.label33.Text = "Arquivo com Texto do E-mail do Boleto";
            // 
            // btnEmailNf21
            // 
            this.btnEmailNf21.Location = new System.Drawing.Point(447, 253);
            this.btnEmailNf21.Name = "btnEmailNf21";
            this.btnEmailNf21.Size = new System.Drawing.Size(26, 23);
            this.btnEmailNf21.TabIndex = 32;
            this.btnEmailNf21.Text = "...";
            this.btnEmailNf21.UseVisualStyleBackColor = true;
            this.btnEmailNf21.Click += new System.EventHandler(this.btnEmailNf21_Click);
            // 
            // txtEmailNF21
            // 
            this.txtEmailNF21.Location = new System.Drawing.Point(14, 255);
            this.txtEmailNF21.Name = "txtEmailNF21";
            this.txtEmailNF21.Size = new System.Drawing.Size(436, 20);
            this.txtEmailNF21.TabIndex = 31;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(11, 238);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(286, 13);
            this.label30.TabIndex = 30;
            this.label30.Text = "Arquivo com Texto do E-mail da Nota Fiscal Modelo 21/22:";
            // 
            // btnEnvioTeste
            // 
            this.btnEnvioTeste.Location = new System.Drawing.Point(153, 450);
            this.btnEnvioTeste.Name = "btnEnvioTeste";
            this.btnEnvioTeste.Size = new System.Drawing.Size(185, 27);
            this.btnEnvioTeste.TabIndex = 29;
            this.btnEnvioTeste.Text = "Enviar E-mail de Teste";
            this.btnEnvioTeste.UseVisualStyleBackColor = true;
            this.btnEnvioTeste.Click += new System.EventHandler(this.btnEnvioTeste_Click);
            // 
            // chkSSL
            // 
            this.chkSSL.AutoSize = true;
            this.chkSSL.Location = new System.Drawing.Point(402, 100);
            this.chkSSL.Name = "chkSSL";
            this.chkSSL.Size = new System.Drawing.Size(71, 17);
            this.chkSSL.TabIndex = 28;
            this.chkSSL.Text = "Usar SSL";
            this.chkSSL.UseVisualStyleBackColor = true;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(341, 82);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(35, 13);
            this.label27.TabIndex = 27;
            this.label27.Text = "Porta:";
            // 
            // txtPorta
            // 
            this.txtPorta.Location = new System.Drawing.Point(344, 98);
            this.txtPorta.Name = "txtPorta";
            this.txtPorta.Size = new System.Drawing.Size(52, 20);
            this.txtPorta.TabIndex = 26;
            // 
            // btnEmailRPS
            // 
            this.btnEmailRPS.Location = new System.Drawing.Point(447, 213);
            this.btnEmailRPS.Name = "btnEmailRPS";
            this.btnEmailRPS.Size = new System.Drawing.Size(26, 23);
            this.btnEmailRPS.TabIndex = 25;
            this.btnEmailRPS.Text = "...";
            this.btnEmailRPS.UseVisualStyleBackColor = true;
            this.btnEmailRPS.Click += new System.EventHandler(this.btnEmailRPS_Click);
            // 
            // txtEmailRPS
            // 
            this.txtEmailRPS.Location = new System.Drawing.Point(14, 215);
            this.txtEmailRPS.Name = "txtEmailRPS";
            this.txtEmailRPS.Size = new System.Drawing.Size(436, 20);
            this.txtEmailRPS.TabIndex = 24;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(11, 198);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(185, 13);
            this.label24.TabIndex = 23;
            this.label24.Text = "Arquivo com Texto do E-mail do RPS:";
            // 
            // txtTextoEmailFone
            // 
            this.txtTextoEmailFone.Location = new System.Drawing.Point(155, 422);
            this.txtTextoEmailFone.Mask = "(99) 9999-9999";
            this.txtTextoEmailFone.Name = "txtTextoEmailFone";
            this.txtTextoEmailFone.Size = new System.Drawing.Size(137, 20);
            this.txtTextoEmailFone.TabIndex = 22;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(13, 425);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(133, 13);
            this.label26.TabIndex = 21;
            this.label26.Text = "Fone p/ o Texto do E-mail:";
            // 
            // btnTexto
            // 
            this.btnTexto.Location = new System.Drawing.Point(447, 173);
            this.btnTexto.Name = "btnTexto";
            this.btnTexto.Size = new System.Drawing.Size(26, 23);
            this.btnTexto.TabIndex = 19;
            this.btnTexto.Text = "...";
            this.btnTexto.UseVisualStyleBackColor = true;
            this.btnTexto.Click += new System.EventHandler(this.btnTexto_Click);
            // 
            // txtTextoEmail
            // 
            this.txtTextoEmail.Location = new System.Drawing.Point(14, 175);
            this.txtTextoEmail.Name = "txtTextoEmail";
            this.txtTextoEmail.Size = new System.Drawing.Size(436, 20);
            this.txtTextoEmail.TabIndex = 17;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(11, 159);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(145, 13);
            this.label14.TabIndex = 18;
            this.label14.Text = "Arquivo com Texto do E-mail:";
            // 
            // txtEmailCopia
            // 
            this.txtEmailCopia.Location = new System.Drawing.Point(14, 136);
            this.txtEmailCopia.Name = "txtEmailCopia";
            this.txtEmailCopia.Size = new System.Drawing.Size(459, 20);
            this.txtEmailCopia.TabIndex = 15;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(11, 120);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(201, 13);
            this.label13.TabIndex = 16;
            this.label13.Text = "Endereço de E-mail para Envio de Cópia:";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.rbEmpCNPJ);
            this.tabPage5.Controls.Add(this.rbEmpCPF);
            this.tabPage5.Controls.Add(this.groupBox5);
            this.tabPage5.Controls.Add(this.chkEstacionamento);
            this.tabPage5.Controls.Add(this.txtDescricaoAtividade);
            this.tabPage5.Controls.Add(this.label25);
            this.tabPage5.Controls.Add(this.label23);
            this.tabPage5.Controls.Add(this.txtUF);
            this.tabPage5.Controls.Add(this.txtEndereco);
            this.tabPage5.Controls.Add(this.label22);
            this.tabPage5.Controls.Add(this.groupBox4);
            this.tabPage5.Controls.Add(this.chkEnviaTab);
            this.tabPage5.Controls.Add(this.label19);
            this.tabPage5.Controls.Add(this.txtIM);
            this.tabPage5.Controls.Add(this.txtCNPJ);
            this.tabPage5.Controls.Add(this.label17);
            this.tabPage5.Controls.Add(this.txtRazao);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(486, 483);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "Emitente";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // rbEmpCNPJ
            // 
            this.rbEmpCNPJ.AutoSize = true;
            this.rbEmpCNPJ.Checked = true;
            this.rbEmpCNPJ.Location = new System.Drawing.Point(61, 46);
            this.rbEmpCNPJ.Name = "rbEmpCNPJ";
            this.rbEmpCNPJ.Size = new System.Drawing.Size(52, 17);
            this.rbEmpCNPJ.TabIndex = 42;
            this.rbEmpCNPJ.TabStop = true;
            this.rbEmpCNPJ.Text = "CNPJ";
            this.rbEmpCNPJ.UseVisualStyleBackColor = true;
            this.rbEmpCNPJ.CheckedChanged += new System.EventHandler(this.rbEmpCNPJ_CheckedChanged);
            // 
            // rbEmpCPF
            // 
            this.rbEmpCPF.AutoSize = true;
            this.rbEmpCPF.Location = new System.Drawing.Point(10, 46);
            this.rbEmpCPF.Name = "rbEmpCPF";
            this.rbEmpCPF.Size = new System.Drawing.Size(45, 17);
            this.rbEmpCPF.TabIndex = 41;
            this.rbEmpCPF.Text = "CPF";
            this.rbEmpCPF.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.rbNF21Importada);
            this.groupBox5.Controls.Add(this.rbNF21Tormenix);
            this.groupBox5.Location = new System.Drawing.Point(9, 286);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(467, 52);
            this.groupBox5.TabIndex = 40;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Tipo NF Modelo 21/22";
            // 
            // rbNF21Importada
            // 
            this.rbNF21Importada.AutoSize = true;
            this.rbNF21Importada.Location = new System.Drawing.Point(106, 19);
            this.rbNF21Importada.Name = "rbNF21Importada";
            this.rbNF21Importada.Size = new System.Drawing.Size(72, 17);
            this.rbNF21Importada.TabIndex = 1;
            this.rbNF21Importada.Text = "Importada";
            this.rbNF21Importada.UseVisualStyleBackColor = true;
            this.rbNF21Importada.CheckedChanged += new System.EventHandler(this.rbNF21Mikrotik_CheckedChanged);
            // 
            // rbNF21Tormenix
            // 
            this.rbNF21Tormenix.AutoSize = true;
            this.rbNF21Tormenix.Checked = true;
            this.rbNF21Tormenix.Location = new System.Drawing.Point(7, 20);
            this.rbNF21Tormenix.Name = "rbNF21Tormenix";
            this.rbNF21Tormenix.Size = new System.Drawing.Size(64, 17);
            this.rbNF21Tormenix.TabIndex = 0;
            this.rbNF21Tormenix.TabStop = true;
            this.rbNF21Tormenix.Text = "Tormenix";
            this.rbNF21Tormenix.UseVisualStyleBackColor = true;
            this.rbNF21Tormenix.CheckedChanged += new System.EventHandler(this.rbNF21Tormenix_CheckedChanged);
            // 
            // chkEstacionamento
            // 
            this.chkEstacionamento.AutoSize = true;
            this.chkEstacionamento.Location = new System.Drawing.Point(124, 344);
            this.chkEstacionamento.Name = "chkEstacionamento";
            this.chkEstacionamento.Size = new System.Drawing.Size(140, 17);
            this.chkEstacionamento.TabIndex = 37;
            this.chkEstacionamento.Text = "Importa Estacionamento";
            this.chkEstacionamento.UseVisualStyleBackColor = true;
            // 
            // txtDescricaoAtividade
            // 
            this.txtDescricaoAtividade.Location = new System.Drawing.Point(10, 144);
            this.txtDescricaoAtividade.Name = "txtDescricaoAtividade";
            this.txtDescricaoAtividade.Size = new System.Drawing.Size(466, 20);
            this.txtDescricaoAtividade.TabIndex = 36;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(9, 128);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(117, 13);
            this.label25.TabIndex = 35;
            this.label25.Text = "Descrição da Atividade";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(439, 89);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(21, 13);
            this.label23.TabIndex = 34;
            this.label23.Text = "UF";
            // 
            // txtUF
            // 
            this.txtUF.Location = new System.Drawing.Point(442, 105);
            this.txtUF.MaxLength = 2;
            this.txtUF.Name = "txtUF";
            this.txtUF.Size = new System.Drawing.Size(34, 20);
            this.txtUF.TabIndex = 33;
            // 
            // txtEndereco
            // 
            this.txtEndereco.Location = new System.Drawing.Point(9, 105);
            this.txtEndereco.Name = "txtEndereco";
            this.txtEndereco.Size = new System.Drawing.Size(424, 20);
            this.txtEndereco.TabIndex = 32;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(9, 89);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(53, 13);
            this.label22.TabIndex = 31;
            this.label22.Text = "Endereço";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.rbCNPJ);
            this.groupBox4.Controls.Add(this.rbCPF);
            this.groupBox4.Controls.Add(this.txtCPFCNPJcertif);
            this.groupBox4.Controls.Add(this.label21);
            this.groupBox4.Controls.Add(this.txtRazaoCertf);
            this.groupBox4.Location = new System.Drawing.Point(9, 170);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(467, 110);
            this.groupBox4.TabIndex = 30;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Dados Certificado Digital para NFSE";
            // 
            // rbCNPJ
            // 
            this.rbCNPJ.AutoSize = true;
            this.rbCNPJ.Checked = true;
            this.rbCNPJ.Location = new System.Drawing.Point(71, 60);
            this.rbCNPJ.Name = "rbCNPJ";
            this.rbCNPJ.Size = new System.Drawing.Size(52, 17);
            this.rbCNPJ.TabIndex = 30;
            this.rbCNPJ.TabStop = true;
            this.rbCNPJ.Text = "CNPJ";
            this.rbCNPJ.UseVisualStyleBackColor = true;
            this.rbCNPJ.CheckedChanged += new System.EventHandler(this.rbCNPJ_CheckedChanged);
            // 
            // rbCPF
            // 
            this.rbCPF.AutoSize = true;
            this.rbCPF.Location = new System.Drawing.Point(20, 60);
            this.rbCPF.Name = "rbCPF";
            this.rbCPF.Size = new System.Drawing.Size(45, 17);
            this.rbCPF.TabIndex = 29;
            this.rbCPF.Text = "CPF";
            this.rbCPF.UseVisualStyleBackColor = true;
            // 
            // txtCPFCNPJcertif
            // 
            this.txtCPFCNPJcertif.Culture = new System.Globalization.CultureInfo("en-US");
            this.txtCPFCNPJcertif.Location = new System.Drawing.Point(19, 78);
            this.txtCPFCNPJcertif.Mask = "99.999.999/9999-99";
            this.txtCPFCNPJcertif.Name = "txtCPFCNPJcertif";
            this.txtCPFCNPJcertif.Size = new System.Drawing.Size(213, 20);
            this.txtCPFCNPJcertif.TabIndex = 28;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(16, 23);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(112, 13);
            this.label21.TabIndex = 26;
            this.label21.Text = "Razão Social / Nome:";
            // 
            // txtRazaoCertf
            // 
            this.txtRazaoCertf.Location = new System.Drawing.Point(19, 39);
            this.txtRazaoCertf.Name = "txtRazaoCertf";
            this.txtRazaoCertf.Size = new System.Drawing.Size(432, 20);
            this.txtRazaoCertf.TabIndex = 25;
            // 
            // chkEnviaTab
            // 
            this.chkEnviaTab.AutoSize = true;
            this.chkEnviaTab.Enabled = false;
            this.chkEnviaTab.Location = new System.Drawing.Point(12, 344);
            this.chkEnviaTab.Name = "chkEnviaTab";
            this.chkEnviaTab.Size = new System.Drawing.Size(101, 17);
            this.chkEnviaTab.TabIndex = 29;
            this.chkEnviaTab.Text = "Envia Tab. NFe";
            this.chkEnviaTab.UseVisualStyleBackColor = true;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(260, 48);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(22, 13);
            this.label19.TabIndex = 26;
            this.label19.Text = "IM:";
            // 
            // txtIM
            // 
            this.txtIM.Location = new System.Drawing.Point(263, 64);
            this.txtIM.Name = "txtIM";
            this.txtIM.Size = new System.Drawing.Size(213, 20);
            this.txtIM.TabIndex = 25;
            // 
            // txtCNPJ
            // 
            this.txtCNPJ.Culture = new System.Globalization.CultureInfo("en-US");
            this.txtCNPJ.Location = new System.Drawing.Point(9, 64);
            this.txtCNPJ.Mask = "99.999.999/9999-99";
            this.txtCNPJ.Name = "txtCNPJ";
            this.txtCNPJ.Size = new System.Drawing.Size(213, 20);
            this.txtCNPJ.TabIndex = 24;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(6, 8);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(73, 13);
            this.label17.TabIndex = 16;
            this.label17.Text = "Razão Social:";
            // 
            // txtRazao
            // 
            this.txtRazao.Location = new System.Drawing.Point(9, 24);
            this.txtRazao.Name = "txtRazao";
            this.txtRazao.Size = new System.Drawing.Size(467, 20);
            this.txtRazao.TabIndex = 15;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.groupBox7);
            this.tabPage3.Controls.Add(this.groupBox6);
            this.tabPage3.Controls.Add(this.groupBox3);
            this.tabPage3.Controls.Add(this.groupBox2);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(486, 483);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Servidor de NF-e";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.label32);
            this.groupBox7.Controls.Add(this.txtWebserviceCTe);
            this.groupBox7.Location = new System.Drawing.Point(8, 308);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(470, 70);
            this.groupBox7.TabIndex = 22;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "CT-e";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(18, 16);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(226, 13);
            this.label32.TabIndex = 18;
            this.label32.Text = "URL do Webservice para Aquisição de Notas:";
            // 
            // txtWebserviceCTe
            // 
            this.txtWebserviceCTe.Location = new System.Drawing.Point(21, 32);
            this.txtWebserviceCTe.Name = "txtWebserviceCTe";
            this.txtWebserviceCTe.Size = new System.Drawing.Size(432, 20);
            this.txtWebserviceCTe.TabIndex = 17;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label31);
            this.groupBox6.Controls.Add(this.txtWebserviceNF2122);
            this.groupBox6.Location = new System.Drawing.Point(8, 231);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(470, 70);
            this.groupBox6.TabIndex = 21;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "NF-e 21 / 22 - Boletos";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(18, 16);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(273, 13);
            this.label31.TabIndex = 18;
            this.label31.Text = "URL do Webservice para Aquisição de Notas e Boletos:";
            // 
            // txtWebserviceNF2122
            // 
            this.txtWebserviceNF2122.Location = new System.Drawing.Point(21, 32);
            this.txtWebserviceNF2122.Name = "txtWebserviceNF2122";
            this.txtWebserviceNF2122.Size = new System.Drawing.Size(432, 20);
            this.txtWebserviceNF2122.TabIndex = 17;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtCidadeNFSe);
            this.groupBox3.Controls.Add(this.lblCidadeNFSe);
            this.groupBox3.Controls.Add(this.label16);
            this.groupBox3.Controls.Add(this.txtWebserviceNFSe);
            this.groupBox3.Location = new System.Drawing.Point(8, 117);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(470, 108);
            this.groupBox3.TabIndex = 20;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "NFS-e";
            // 
            // txtCidadeNFSe
            // 
            this.txtCidadeNFSe.Location = new System.Drawing.Point(21, 75);
            this.txtCidadeNFSe.Name = "txtCidadeNFSe";
            this.txtCidadeNFSe.Size = new System.Drawing.Size(432, 20);
            this.txtCidadeNFSe.TabIndex = 20;
            // 
            // lblCidadeNFSe
            // 
            this.lblCidadeNFSe.AutoSize = true;
            this.lblCidadeNFSe.Location = new System.Drawing.Point(18, 59);
            this.lblCidadeNFSe.Name = "lblCidadeNFSe";
            this.lblCidadeNFSe.Size = new System.Drawing.Size(43, 13);
            this.lblCidadeNFSe.TabIndex = 19;
            this.lblCidadeNFSe.Text = "Cidade:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(18, 16);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(226, 13);
            this.label16.TabIndex = 18;
            this.label16.Text = "URL do Webservice para Aquisição de Notas:";
            // 
            // txtWebserviceNFSe
            // 
            this.txtWebserviceNFSe.Location = new System.Drawing.Point(21, 32);
            this.txtWebserviceNFSe.Name = "txtWebserviceNFSe";
            this.txtWebserviceNFSe.Size = new System.Drawing.Size(432, 20);
            this.txtWebserviceNFSe.TabIndex = 17;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.txtWebservice);
            this.groupBox2.Controls.Add(this.txtPortal);
            this.groupBox2.Location = new System.Drawing.Point(8, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(470, 105);
            this.groupBox2.TabIndex = 19;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "NF-e";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(16, 16);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(226, 13);
            this.label11.TabIndex = 16;
            this.label11.Text = "URL do Webservice para Aquisição de Notas:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(16, 55);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(215, 13);
            this.label15.TabIndex = 18;
            this.label15.Text = "URL do Webservice para Guarda de Notas:";
            // 
            // txtWebservice
            // 
            this.txtWebservice.Location = new System.Drawing.Point(19, 32);
            this.txtWebservice.Name = "txtWebservice";
            this.txtWebservice.Size = new System.Drawing.Size(432, 20);
            this.txtWebservice.TabIndex = 15;
            // 
            // txtPortal
            // 
            this.txtPortal.Location = new System.Drawing.Point(19, 71);
            this.txtPortal.Name = "txtPortal";
            this.txtPortal.Size = new System.Drawing.Size(432, 20);
            this.txtPortal.TabIndex = 17;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.btnProducao);
            this.tabPage4.Controls.Add(this.btnHomologa);
            this.tabPage4.Controls.Add(this.label12);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(486, 483);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Configurações SEFAZ";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // btnProducao
            // 
            this.btnProducao.AutoSize = true;
            this.btnProducao.Location = new System.Drawing.Point(213, 12);
            this.btnProducao.Name = "btnProducao";
            this.btnProducao.Size = new System.Drawing.Size(71, 17);
            this.btnProducao.TabIndex = 2;
            this.btnProducao.TabStop = true;
            this.btnProducao.Text = "Produção";
            this.btnProducao.UseVisualStyleBackColor = true;
            // 
            // btnHomologa
            // 
            this.btnHomologa.AutoSize = true;
            this.btnHomologa.Checked = true;
            this.btnHomologa.Location = new System.Drawing.Point(86, 12);
            this.btnHomologa.Name = "btnHomologa";
            this.btnHomologa.Size = new System.Drawing.Size(91, 17);
            this.btnHomologa.TabIndex = 1;
            this.btnHomologa.TabStop = true;
            this.btnHomologa.Text = "Homologação";
            this.btnHomologa.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(8, 14);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(54, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "Ambiente:";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.btnLogoEtiqueta);
            this.tabPage6.Controls.Add(this.txtLogoEtiqueta);
            this.tabPage6.Controls.Add(this.lblLogoEtiqueta);
            this.tabPage6.Controls.Add(this.gbModelo);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(486, 483);
            this.tabPage6.TabIndex = 5;
            this.tabPage6.Text = "Etiqueta";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // gbModelo
            // 
            this.gbModelo.Controls.Add(this.rbModeloA);
            this.gbModelo.Controls.Add(this.rbModeloB);
            this.gbModelo.Location = new System.Drawing.Point(11, 61);
            this.gbModelo.Name = "gbModelo";
            this.gbModelo.Size = new System.Drawing.Size(216, 46);
            this.gbModelo.TabIndex = 45;
            this.gbModelo.TabStop = false;
            this.gbModelo.Text = "Modelo Padrão de Impressão da Etiqueta";
            // 
            // rbModeloA
            // 
            this.rbModeloA.AutoSize = true;
            this.rbModeloA.Checked = true;
            this.rbModeloA.Location = new System.Drawing.Point(22, 19);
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
            this.rbModeloB.Location = new System.Drawing.Point(109, 19);
            this.rbModeloB.Name = "rbModeloB";
            this.rbModeloB.Size = new System.Drawing.Size(66, 17);
            this.rbModeloB.TabIndex = 0;
            this.rbModeloB.Text = "100 x 60";
            this.rbModeloB.UseVisualStyleBackColor = true;
            // 
            // btnLogoEtiqueta
            // 
            this.btnLogoEtiqueta.Location = new System.Drawing.Point(444, 24);
            this.btnLogoEtiqueta.Name = "btnLogoEtiqueta";
            this.btnLogoEtiqueta.Size = new System.Drawing.Size(26, 23);
            this.btnLogoEtiqueta.TabIndex = 48;
            this.btnLogoEtiqueta.Text = "...";
            this.btnLogoEtiqueta.UseVisualStyleBackColor = true;
            this.btnLogoEtiqueta.Click += new System.EventHandler(this.btnLogoEtiqueta_Click);
            // 
            // txtLogoEtiqueta
            // 
            this.txtLogoEtiqueta.Location = new System.Drawing.Point(11, 26);
            this.txtLogoEtiqueta.Name = "txtLogoEtiqueta";
            this.txtLogoEtiqueta.Size = new System.Drawing.Size(436, 20);
            this.txtLogoEtiqueta.TabIndex = 47;
            // 
            // lblLogoEtiqueta
            // 
            this.lblLogoEtiqueta.AutoSize = true;
            this.lblLogoEtiqueta.Location = new System.Drawing.Point(8, 9);
            this.lblLogoEtiqueta.Name = "lblLogoEtiqueta";
            this.lblLogoEtiqueta.Size = new System.Drawing.Size(34, 13);
            this.lblLogoEtiqueta.TabIndex = 46;
            this.lblLogoEtiqueta.Text = "Logo:";
            // 
            // fileSystemWatcher1
            // 
            this.fileSystemWatcher1.EnableRaisingEvents = true;
            this.fileSystemWatcher1.SynchronizingObject = this;
            // 
            // frmConfiguracao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 547);
            this.Controls.Add(this.tabEtiqueta);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.button1);
            this.MaximizeBox = false;
            this.Name = "frmConfiguracao";
            this.ShowIcon = false;
            this.Text = "Configuração do Sistema de Emissão de NF-e";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabEtiqueta.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.gbModelo.ResumeLayout(false);
            this.gbModelo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnCertificado;
        private System.Windows.Forms.TextBox txtCertificado;
        private System.Windows.Forms.TextBox txtPasta;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnPasta;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtIntervalo;
        private System.Windows.Forms.CheckBox chkGeracaoLote;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtQuantidadeMinimaLote;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.TextBox txtImpressora;
        private System.Windows.Forms.Button btnImpressora;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtSenha;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtUsuario;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtSMTP;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtNome;
        private System.Windows.Forms.TabControl tabEtiqueta;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtWebservice;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.RadioButton btnProducao;
        private System.Windows.Forms.RadioButton btnHomologa;
        private System.Windows.Forms.TextBox txtEmailCopia;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtTextoEmail;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button btnTexto;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtPortal;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.MaskedTextBox txtTextoEmailFone;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtWebserviceNFSe;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtIM;
        private System.Windows.Forms.MaskedTextBox txtCNPJ;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtRazao;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.CheckBox chkEnviaTab;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.MaskedTextBox txtCPFCNPJcertif;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtRazaoCertf;
        private System.Windows.Forms.RadioButton rbCNPJ;
        private System.Windows.Forms.RadioButton rbCPF;
        private System.Windows.Forms.TextBox txtEndereco;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtUF;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtEmailRPS;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Button btnEmailRPS;
        private System.Windows.Forms.TextBox txtDescricaoAtividade;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.CheckBox chkEstacionamento;
        private System.Windows.Forms.TextBox txtPorta;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.ComboBox cmbVersao;
        private System.Windows.Forms.CheckBox chkSSL;
        private System.Windows.Forms.Button btnEnvioTeste;
        private System.Windows.Forms.TextBox txtMinutosResposta;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Button btnEmailNf21;
        private System.Windows.Forms.TextBox txtEmailNF21;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.RadioButton rbNF21Importada;
        private System.Windows.Forms.RadioButton rbNF21Tormenix;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox txtWebserviceNF2122;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox txtWebserviceCTe;
        private System.Windows.Forms.Button btnEmailBoletoAviso;
        private System.Windows.Forms.TextBox txtEmailBoletoAviso;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Button btnEmailBoleto;
        private System.Windows.Forms.TextBox txtEmailBoleto;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Button btnEmailBoletoAvisoPgto;
        private System.Windows.Forms.TextBox txtEmailBoletoAvisoPgto;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.RadioButton rbEmpCNPJ;
        private System.Windows.Forms.RadioButton rbEmpCPF;
        private System.Windows.Forms.TextBox txtCidadeNFSe;
        private System.Windows.Forms.Label lblCidadeNFSe;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.Button btnLogoEtiqueta;
        private System.Windows.Forms.TextBox txtLogoEtiqueta;
        private System.Windows.Forms.Label lblLogoEtiqueta;
        private System.Windows.Forms.GroupBox gbModelo;
        private System.Windows.Forms.RadioButton rbModeloA;
        private System.Windows.Forms.RadioButton rbModeloB;
        private System.IO.FileSystemWatcher fileSystemWatcher1;
    }
}

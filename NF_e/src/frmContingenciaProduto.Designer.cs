using System;
using System.Windows.Forms;
using System.ComponentModel;
namespace NF_e
{
	partial class frmContingenciaProduto
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            this.tcProdutos = new System.Windows.Forms.TabControl();
            this.tpProdDados = new System.Windows.Forms.TabPage();
            this.txtCFOP = new System.Windows.Forms.MaskedTextBox();
            this.label206 = new System.Windows.Forms.Label();
            this.cmbProdDadosProdutoEspecifico = new System.Windows.Forms.ComboBox();
            this.label205 = new System.Windows.Forms.Label();
            this.txtProdDadosValorTotalBruto = new System.Windows.Forms.TextBox();
            this.label204 = new System.Windows.Forms.Label();
            this.txtProdDadosDesconto = new System.Windows.Forms.TextBox();
            this.label203 = new System.Windows.Forms.Label();
            this.txtProdDadosTotSeguro = new System.Windows.Forms.TextBox();
            this.label201 = new System.Windows.Forms.Label();
            this.txtProdDadosTotFrete = new System.Windows.Forms.TextBox();
            this.label202 = new System.Windows.Forms.Label();
            this.textBox18 = new System.Windows.Forms.TextBox();
            this.label199 = new System.Windows.Forms.Label();
            this.txtProdDadosValorUnitTrib = new System.Windows.Forms.TextBox();
            this.label200 = new System.Windows.Forms.Label();
            this.txtProdDadosValorUnitComercial = new System.Windows.Forms.TextBox();
            this.label195 = new System.Windows.Forms.Label();
            this.txtProdDadosQtdTrib = new System.Windows.Forms.TextBox();
            this.label198 = new System.Windows.Forms.Label();
            this.txtProdDadosQtdComercial = new System.Windows.Forms.TextBox();
            this.label196 = new System.Windows.Forms.Label();
            this.txtProdDadosUnTrib = new System.Windows.Forms.TextBox();
            this.label197 = new System.Windows.Forms.Label();
            this.txtProdDadosUnComercial = new System.Windows.Forms.TextBox();
            this.label194 = new System.Windows.Forms.Label();
            this.txtProdDadosEXTIPI = new System.Windows.Forms.TextBox();
            this.label191 = new System.Windows.Forms.Label();
            this.txtProdDadosGenero = new System.Windows.Forms.TextBox();
            this.label192 = new System.Windows.Forms.Label();
            this.txtProdDadosNCM = new System.Windows.Forms.TextBox();
            this.label193 = new System.Windows.Forms.Label();
            this.txtProdDados = new System.Windows.Forms.TextBox();
            this.label190 = new System.Windows.Forms.Label();
            this.label189 = new System.Windows.Forms.Label();
            this.txtProdDadosEAN = new System.Windows.Forms.TextBox();
            this.label188 = new System.Windows.Forms.Label();
            this.txtProdDadosCod = new System.Windows.Forms.TextBox();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.tabControl5 = new System.Windows.Forms.TabControl();
            this.tbProdICMS = new System.Windows.Forms.TabPage();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.label173 = new System.Windows.Forms.Label();
            this.txtProdICMSSTPercRedBC = new System.Windows.Forms.TextBox();
            this.label168 = new System.Windows.Forms.Label();
            this.txtProdICMSSTAliquo = new System.Windows.Forms.TextBox();
            this.label169 = new System.Windows.Forms.Label();
            this.txtProdICMSSTPercValorAddBC = new System.Windows.Forms.TextBox();
            this.label170 = new System.Windows.Forms.Label();
            this.txtProdICMSSTValor = new System.Windows.Forms.TextBox();
            this.label171 = new System.Windows.Forms.Label();
            this.cmbProdICMSSTModalidadeBC = new System.Windows.Forms.ComboBox();
            this.label172 = new System.Windows.Forms.Label();
            this.txtProdICMSSTValorBC = new System.Windows.Forms.TextBox();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.label174 = new System.Windows.Forms.Label();
            this.txtProdICMSAliquo = new System.Windows.Forms.TextBox();
            this.label175 = new System.Windows.Forms.Label();
            this.txtProdICMSPercRedBC = new System.Windows.Forms.TextBox();
            this.label176 = new System.Windows.Forms.Label();
            this.txtProdICMSValor = new System.Windows.Forms.TextBox();
            this.label179 = new System.Windows.Forms.Label();
            this.cmbProdICMSModalidadeBC = new System.Windows.Forms.ComboBox();
            this.label180 = new System.Windows.Forms.Label();
            this.txtProdICMSValorBC = new System.Windows.Forms.TextBox();
            this.label167 = new System.Windows.Forms.Label();
            this.cmbProdICMSOrigem = new System.Windows.Forms.ComboBox();
            this.label166 = new System.Windows.Forms.Label();
            this.cmbProdICMSSituTribu = new System.Windows.Forms.ComboBox();
            this.tpProdIPI = new System.Windows.Forms.TabPage();
            this.label156 = new System.Windows.Forms.Label();
            this.txtProdIPIValor = new System.Windows.Forms.TextBox();
            this.label164 = new System.Windows.Forms.Label();
            this.txtProdIPIQtdSelo = new System.Windows.Forms.TextBox();
            this.label165 = new System.Windows.Forms.Label();
            this.txtProdIPICodSelo = new System.Windows.Forms.TextBox();
            this.label163 = new System.Windows.Forms.Label();
            this.txtProdIPICnpjProdu = new System.Windows.Forms.TextBox();
            this.label162 = new System.Windows.Forms.Label();
            this.txtProdIPICodEnquad = new System.Windows.Forms.TextBox();
            this.label161 = new System.Windows.Forms.Label();
            this.txtProdIPIClasseEnquad = new System.Windows.Forms.TextBox();
            this.label154 = new System.Windows.Forms.Label();
            this.txtProdIPIValorUnid = new System.Windows.Forms.TextBox();
            this.label155 = new System.Windows.Forms.Label();
            this.txtProdIPIQtdUnidPadr = new System.Windows.Forms.TextBox();
            this.label157 = new System.Windows.Forms.Label();
            this.txtProdIPIAliquo = new System.Windows.Forms.TextBox();
            this.label158 = new System.Windows.Forms.Label();
            this.cmbProdIPITipoCalc = new System.Windows.Forms.ComboBox();
            this.label159 = new System.Windows.Forms.Label();
            this.cmbProdIPISitTribu = new System.Windows.Forms.ComboBox();
            this.label160 = new System.Windows.Forms.Label();
            this.txtProdIPIBC = new System.Windows.Forms.TextBox();
            this.tpPIS = new System.Windows.Forms.TabPage();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.label141 = new System.Windows.Forms.Label();
            this.txtProdPISSTValor = new System.Windows.Forms.TextBox();
            this.label142 = new System.Windows.Forms.Label();
            this.txtProdPISSTQtd = new System.Windows.Forms.TextBox();
            this.label143 = new System.Windows.Forms.Label();
            this.txtProdPISSTAliqReais = new System.Windows.Forms.TextBox();
            this.label144 = new System.Windows.Forms.Label();
            this.txtProdPISSTAliqPerc = new System.Windows.Forms.TextBox();
            this.label145 = new System.Windows.Forms.Label();
            this.cmbProdPISSTTipoCalc = new System.Windows.Forms.ComboBox();
            this.label146 = new System.Windows.Forms.Label();
            this.txtProdPISSTBC = new System.Windows.Forms.TextBox();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.label147 = new System.Windows.Forms.Label();
            this.txtProdPISValor = new System.Windows.Forms.TextBox();
            this.label148 = new System.Windows.Forms.Label();
            this.txtProdPISQtd = new System.Windows.Forms.TextBox();
            this.label149 = new System.Windows.Forms.Label();
            this.txtProdPISAliqReais = new System.Windows.Forms.TextBox();
            this.label150 = new System.Windows.Forms.Label();
            this.txtProdPISAliqPerc = new System.Windows.Forms.TextBox();
            this.label151 = new System.Windows.Forms.Label();
            this.cmbProdPISTipoCalc = new System.Windows.Forms.ComboBox();
            this.label152 = new System.Windows.Forms.Label();
            this.cmbProdPISSitTribu = new System.Windows.Forms.ComboBox();
            this.label153 = new System.Windows.Forms.Label();
            this.txtProdPISBC = new System.Windows.Forms.TextBox();
            this.tpProdCOFINS = new System.Windows.Forms.TabPage();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.label133 = new System.Windows.Forms.Label();
            this.txtProdCOFINSSTValor = new System.Windows.Forms.TextBox();
            this.label134 = new System.Windows.Forms.Label();
            this.txtProdCOFINSSTQtd = new System.Windows.Forms.TextBox();
            this.label135 = new System.Windows.Forms.Label();
            this.txtProdCOFINSSTAliqReais = new System.Windows.Forms.TextBox();
            this.label136 = new System.Windows.Forms.Label();
            this.txtProdCOFINSSTAliqPerc = new System.Windows.Forms.TextBox();
            this.label138 = new System.Windows.Forms.Label();
            this.cmbProdCOFINSSTTipoCalc = new System.Windows.Forms.ComboBox();
            this.label140 = new System.Windows.Forms.Label();
            this.txtProdCOFINSSTBC = new System.Windows.Forms.TextBox();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.label132 = new System.Windows.Forms.Label();
            this.txtProdCOFINSValor = new System.Windows.Forms.TextBox();
            this.label130 = new System.Windows.Forms.Label();
            this.txtProdCOFINSQtd = new System.Windows.Forms.TextBox();
            this.label131 = new System.Windows.Forms.Label();
            this.txtProdCOFINSAliqReais = new System.Windows.Forms.TextBox();
            this.label129 = new System.Windows.Forms.Label();
            this.txtProdCOFINSAliqPerc = new System.Windows.Forms.TextBox();
            this.label128 = new System.Windows.Forms.Label();
            this.cmbProdCOFINSTipoCalc = new System.Windows.Forms.ComboBox();
            this.label137 = new System.Windows.Forms.Label();
            this.cmbProdCOFINSSitTribu = new System.Windows.Forms.ComboBox();
            this.label139 = new System.Windows.Forms.Label();
            this.txtProdCOFINSBC = new System.Windows.Forms.TextBox();
            this.tpProdISSQN = new System.Windows.Forms.TabPage();
            this.label126 = new System.Windows.Forms.Label();
            this.txtProdISSQNMunicipio = new System.Windows.Forms.TextBox();
            this.label127 = new System.Windows.Forms.Label();
            this.cmbProdISSQNUF = new System.Windows.Forms.ComboBox();
            this.label122 = new System.Windows.Forms.Label();
            this.txtProdISSQNValor = new System.Windows.Forms.TextBox();
            this.label123 = new System.Windows.Forms.Label();
            this.txtProdISSQNListaServ = new System.Windows.Forms.TextBox();
            this.label124 = new System.Windows.Forms.Label();
            this.txtProdISSQNAliquota = new System.Windows.Forms.TextBox();
            this.label125 = new System.Windows.Forms.Label();
            this.txtProdISSQNBC = new System.Windows.Forms.TextBox();
            this.tpProdImposto = new System.Windows.Forms.TabPage();
            this.label118 = new System.Windows.Forms.Label();
            this.ProdImpostoImpostoImportacao = new System.Windows.Forms.TextBox();
            this.label119 = new System.Windows.Forms.Label();
            this.ProdImpostoIOF = new System.Windows.Forms.TextBox();
            this.label120 = new System.Windows.Forms.Label();
            this.ProdImpostoDespesaAduaneiras = new System.Windows.Forms.TextBox();
            this.label121 = new System.Windows.Forms.Label();
            this.txtProdImpostoBC = new System.Windows.Forms.TextBox();
            this.tpProdInfoAdd = new System.Windows.Forms.TabPage();
            this.txtProdInfoAdd = new System.Windows.Forms.TextBox();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.panel8 = new System.Windows.Forms.Panel();
            this.btnSaveProdDeclaraItem = new System.Windows.Forms.Button();
            this.cmbProdImportItens = new System.Windows.Forms.ComboBox();
            this.label178 = new System.Windows.Forms.Label();
            this.txtProdImportItensdata = new System.Windows.Forms.TextBox();
            this.label182 = new System.Windows.Forms.Label();
            this.txtProdImportItens = new System.Windows.Forms.TextBox();
            this.label184 = new System.Windows.Forms.Label();
            this.label181 = new System.Windows.Forms.Label();
            this.txtProdImportItensCodExport = new System.Windows.Forms.TextBox();
            this.label183 = new System.Windows.Forms.Label();
            this.txtProdImportItensDataRegistro = new System.Windows.Forms.TextBox();
            this.label185 = new System.Windows.Forms.Label();
            this.txtProdImportItensNunDI = new System.Windows.Forms.TextBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.label187 = new System.Windows.Forms.Label();
            this.ProdImportItensCodFabricante = new System.Windows.Forms.TextBox();
            this.label186 = new System.Windows.Forms.Label();
            this.ProdImportItensDesconto = new System.Windows.Forms.TextBox();
            this.gvProdImportItensAdicoes = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.button22 = new System.Windows.Forms.Button();
            this.button23 = new System.Windows.Forms.Button();
            this.button24 = new System.Windows.Forms.Button();
            this.label177 = new System.Windows.Forms.Label();
            this.txtProdImportItensNumero = new System.Windows.Forms.TextBox();
            this.panel9 = new System.Windows.Forms.Panel();
            this.gvProdImport = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.button25 = new System.Windows.Forms.Button();
            this.button26 = new System.Windows.Forms.Button();
            this.button27 = new System.Windows.Forms.Button();
            this.btnSalvar = new System.Windows.Forms.Button();
            this.btnFechar = new System.Windows.Forms.Button();
            this.tcProdutos.SuspendLayout();
            this.tpProdDados.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabControl5.SuspendLayout();
            this.tbProdICMS.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.groupBox16.SuspendLayout();
            this.tpProdIPI.SuspendLayout();
            this.tpPIS.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.tpProdCOFINS.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.tpProdISSQN.SuspendLayout();
            this.tpProdImposto.SuspendLayout();
            this.tpProdInfoAdd.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvProdImportItensAdicoes)).BeginInit();
            this.panel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvProdImport)).BeginInit();
            this.SuspendLayout();
            // 
            // tcProdutos
            // 
            this.tcProdutos.Controls.Add(this.tpProdDados);
            this.tcProdutos.Controls.Add(this.tabPage5);
            this.tcProdutos.Controls.Add(this.tpProdInfoAdd);
            this.tcProdutos.Controls.Add(this.tabPage8);
            this.tcProdutos.Location = new System.Drawing.Point(3, 3);
            this.tcProdutos.Name = "tcProdutos";
            this.tcProdutos.SelectedIndex = 0;
            this.tcProdutos.Size = new System.Drawing.Size(884, 314);
            this.tcProdutos.TabIndex = 1;
            // 
            // tpProdDados
            // 
            this.tpProdDados.Controls.Add(this.txtCFOP);
            this.tpProdDados.Controls.Add(this.label206);
            this.tpProdDados.Controls.Add(this.cmbProdDadosProdutoEspecifico);
            this.tpProdDados.Controls.Add(this.label205);
            this.tpProdDados.Controls.Add(this.txtProdDadosValorTotalBruto);
            this.tpProdDados.Controls.Add(this.label204);
            this.tpProdDados.Controls.Add(this.txtProdDadosDesconto);
            this.tpProdDados.Controls.Add(this.label203);
            this.tpProdDados.Controls.Add(this.txtProdDadosTotSeguro);
            this.tpProdDados.Controls.Add(this.label201);
            this.tpProdDados.Controls.Add(this.txtProdDadosTotFrete);
            this.tpProdDados.Controls.Add(this.label202);
            this.tpProdDados.Controls.Add(this.textBox18);
            this.tpProdDados.Controls.Add(this.label199);
            this.tpProdDados.Controls.Add(this.txtProdDadosValorUnitTrib);
            this.tpProdDados.Controls.Add(this.label200);
            this.tpProdDados.Controls.Add(this.txtProdDadosValorUnitComercial);
            this.tpProdDados.Controls.Add(this.label195);
            this.tpProdDados.Controls.Add(this.txtProdDadosQtdTrib);
            this.tpProdDados.Controls.Add(this.label198);
            this.tpProdDados.Controls.Add(this.txtProdDadosQtdComercial);
            this.tpProdDados.Controls.Add(this.label196);
            this.tpProdDados.Controls.Add(this.txtProdDadosUnTrib);
            this.tpProdDados.Controls.Add(this.label197);
            this.tpProdDados.Controls.Add(this.txtProdDadosUnComercial);
            this.tpProdDados.Controls.Add(this.label194);
            this.tpProdDados.Controls.Add(this.txtProdDadosEXTIPI);
            this.tpProdDados.Controls.Add(this.label191);
            this.tpProdDados.Controls.Add(this.txtProdDadosGenero);
            this.tpProdDados.Controls.Add(this.label192);
            this.tpProdDados.Controls.Add(this.txtProdDadosNCM);
            this.tpProdDados.Controls.Add(this.label193);
            this.tpProdDados.Controls.Add(this.txtProdDados);
            this.tpProdDados.Controls.Add(this.label190);
            this.tpProdDados.Controls.Add(this.label189);
            this.tpProdDados.Controls.Add(this.txtProdDadosEAN);
            this.tpProdDados.Controls.Add(this.label188);
            this.tpProdDados.Controls.Add(this.txtProdDadosCod);
            this.tpProdDados.Location = new System.Drawing.Point(4, 22);
            this.tpProdDados.Name = "tpProdDados";
            this.tpProdDados.Padding = new System.Windows.Forms.Padding(3);
            this.tpProdDados.Size = new System.Drawing.Size(876, 288);
            this.tpProdDados.TabIndex = 4;
            this.tpProdDados.Text = "Dados";
            this.tpProdDados.UseVisualStyleBackColor = true;
            // 
            // txtCFOP
            // 
            this.txtCFOP.Location = new System.Drawing.Point(95, 58);
            this.txtCFOP.Mask = "9.999";
            this.txtCFOP.Name = "txtCFOP";
            this.txtCFOP.Size = new System.Drawing.Size(119, 20);
            this.txtCFOP.TabIndex = 5;
            // 
            // label206
            // 
            this.label206.AutoSize = true;
            this.label206.Location = new System.Drawing.Point(-1, 214);
            this.label206.Name = "label206";
            this.label206.Size = new System.Drawing.Size(96, 13);
            this.label206.TabIndex = 58;
            this.label206.Text = "Produto Especifico";
            this.label206.Visible = false;
            // 
            // cmbProdDadosProdutoEspecifico
            // 
            this.cmbProdDadosProdutoEspecifico.FormattingEnabled = true;
            this.cmbProdDadosProdutoEspecifico.Items.AddRange(new object[] {
            "",
            "Veículo",
            "Medicamento",
            "Armamento",
            "Combustível"});
            this.cmbProdDadosProdutoEspecifico.Location = new System.Drawing.Point(95, 211);
            this.cmbProdDadosProdutoEspecifico.Name = "cmbProdDadosProdutoEspecifico";
            this.cmbProdDadosProdutoEspecifico.Size = new System.Drawing.Size(119, 21);
            this.cmbProdDadosProdutoEspecifico.TabIndex = 57;
            this.cmbProdDadosProdutoEspecifico.Visible = false;
            // 
            // label205
            // 
            this.label205.AutoSize = true;
            this.label205.Location = new System.Drawing.Point(9, 188);
            this.label205.Name = "label205";
            this.label205.Size = new System.Drawing.Size(86, 13);
            this.label205.TabIndex = 56;
            this.label205.Text = "Valor Total Bruto";
            this.label205.Visible = false;
            // 
            // txtProdDadosValorTotalBruto
            // 
            this.txtProdDadosValorTotalBruto.Location = new System.Drawing.Point(95, 185);
            this.txtProdDadosValorTotalBruto.Name = "txtProdDadosValorTotalBruto";
            this.txtProdDadosValorTotalBruto.Size = new System.Drawing.Size(119, 20);
            this.txtProdDadosValorTotalBruto.TabIndex = 55;
            this.txtProdDadosValorTotalBruto.Visible = false;
            // 
            // label204
            // 
            this.label204.AutoSize = true;
            this.label204.Location = new System.Drawing.Point(482, 162);
            this.label204.Name = "label204";
            this.label204.Size = new System.Drawing.Size(53, 13);
            this.label204.TabIndex = 54;
            this.label204.Text = "Desconto";
            // 
            // txtProdDadosDesconto
            // 
            this.txtProdDadosDesconto.Location = new System.Drawing.Point(538, 159);
            this.txtProdDadosDesconto.Name = "txtProdDadosDesconto";
            this.txtProdDadosDesconto.Size = new System.Drawing.Size(119, 20);
            this.txtProdDadosDesconto.TabIndex = 16;
            // 
            // label203
            // 
            this.label203.AutoSize = true;
            this.label203.Location = new System.Drawing.Point(236, 162);
            this.label203.Name = "label203";
            this.label203.Size = new System.Drawing.Size(63, 13);
            this.label203.TabIndex = 52;
            this.label203.Text = "Tot. Seguro";
            // 
            // txtProdDadosTotSeguro
            // 
            this.txtProdDadosTotSeguro.Location = new System.Drawing.Point(302, 159);
            this.txtProdDadosTotSeguro.Name = "txtProdDadosTotSeguro";
            this.txtProdDadosTotSeguro.Size = new System.Drawing.Size(119, 20);
            this.txtProdDadosTotSeguro.TabIndex = 15;
            // 
            // label201
            // 
            this.label201.AutoSize = true;
            this.label201.Location = new System.Drawing.Point(42, 162);
            this.label201.Name = "label201";
            this.label201.Size = new System.Drawing.Size(53, 13);
            this.label201.TabIndex = 50;
            this.label201.Text = "Tot. Frete";
            // 
            // txtProdDadosTotFrete
            // 
            this.txtProdDadosTotFrete.Location = new System.Drawing.Point(95, 159);
            this.txtProdDadosTotFrete.Name = "txtProdDadosTotFrete";
            this.txtProdDadosTotFrete.Size = new System.Drawing.Size(119, 20);
            this.txtProdDadosTotFrete.TabIndex = 14;
            // 
            // label202
            // 
            this.label202.AutoSize = true;
            this.label202.Location = new System.Drawing.Point(42, 136);
            this.label202.Name = "label202";
            this.label202.Size = new System.Drawing.Size(53, 13);
            this.label202.TabIndex = 48;
            this.label202.Text = "EAN Trib.";
            // 
            // textBox18
            // 
            this.textBox18.Location = new System.Drawing.Point(95, 133);
            this.textBox18.Name = "textBox18";
            this.textBox18.Size = new System.Drawing.Size(326, 20);
            this.textBox18.TabIndex = 13;
            // 
            // label199
            // 
            this.label199.AutoSize = true;
            this.label199.Location = new System.Drawing.Point(455, 113);
            this.label199.Name = "label199";
            this.label199.Size = new System.Drawing.Size(80, 13);
            this.label199.TabIndex = 46;
            this.label199.Text = "Valor Unit. Trib.";
            // 
            // txtProdDadosValorUnitTrib
            // 
            this.txtProdDadosValorUnitTrib.Location = new System.Drawing.Point(538, 110);
            this.txtProdDadosValorUnitTrib.Name = "txtProdDadosValorUnitTrib";
            this.txtProdDadosValorUnitTrib.Size = new System.Drawing.Size(119, 20);
            this.txtProdDadosValorUnitTrib.TabIndex = 12;
            // 
            // label200
            // 
            this.label200.AutoSize = true;
            this.label200.Location = new System.Drawing.Point(430, 87);
            this.label200.Name = "label200";
            this.label200.Size = new System.Drawing.Size(105, 13);
            this.label200.TabIndex = 44;
            this.label200.Text = "Valor Unit. Comercial";
            // 
            // txtProdDadosValorUnitComercial
            // 
            this.txtProdDadosValorUnitComercial.Location = new System.Drawing.Point(538, 84);
            this.txtProdDadosValorUnitComercial.Name = "txtProdDadosValorUnitComercial";
            this.txtProdDadosValorUnitComercial.Size = new System.Drawing.Size(119, 20);
            this.txtProdDadosValorUnitComercial.TabIndex = 9;
            // 
            // label195
            // 
            this.label195.AutoSize = true;
            this.label195.Location = new System.Drawing.Point(248, 113);
            this.label195.Name = "label195";
            this.label195.Size = new System.Drawing.Size(51, 13);
            this.label195.TabIndex = 42;
            this.label195.Text = "Qtd. Trib.";
            // 
            // txtProdDadosQtdTrib
            // 
            this.txtProdDadosQtdTrib.Location = new System.Drawing.Point(302, 110);
            this.txtProdDadosQtdTrib.Name = "txtProdDadosQtdTrib";
            this.txtProdDadosQtdTrib.Size = new System.Drawing.Size(119, 20);
            this.txtProdDadosQtdTrib.TabIndex = 11;
            // 
            // label198
            // 
            this.label198.AutoSize = true;
            this.label198.Location = new System.Drawing.Point(223, 87);
            this.label198.Name = "label198";
            this.label198.Size = new System.Drawing.Size(76, 13);
            this.label198.TabIndex = 40;
            this.label198.Text = "Qtd. Comercial";
            // 
            // txtProdDadosQtdComercial
            // 
            this.txtProdDadosQtdComercial.Location = new System.Drawing.Point(302, 84);
            this.txtProdDadosQtdComercial.Name = "txtProdDadosQtdComercial";
            this.txtProdDadosQtdComercial.Size = new System.Drawing.Size(119, 20);
            this.txtProdDadosQtdComercial.TabIndex = 8;
            // 
            // label196
            // 
            this.label196.AutoSize = true;
            this.label196.Location = new System.Drawing.Point(47, 113);
            this.label196.Name = "label196";
            this.label196.Size = new System.Drawing.Size(48, 13);
            this.label196.TabIndex = 38;
            this.label196.Text = "Un. Trib.";
            // 
            // txtProdDadosUnTrib
            // 
            this.txtProdDadosUnTrib.Location = new System.Drawing.Point(95, 110);
            this.txtProdDadosUnTrib.Name = "txtProdDadosUnTrib";
            this.txtProdDadosUnTrib.Size = new System.Drawing.Size(119, 20);
            this.txtProdDadosUnTrib.TabIndex = 10;
            // 
            // label197
            // 
            this.label197.AutoSize = true;
            this.label197.Location = new System.Drawing.Point(22, 87);
            this.label197.Name = "label197";
            this.label197.Size = new System.Drawing.Size(73, 13);
            this.label197.TabIndex = 36;
            this.label197.Text = "Un. Comercial";
            // 
            // txtProdDadosUnComercial
            // 
            this.txtProdDadosUnComercial.Location = new System.Drawing.Point(95, 84);
            this.txtProdDadosUnComercial.Name = "txtProdDadosUnComercial";
            this.txtProdDadosUnComercial.Size = new System.Drawing.Size(119, 20);
            this.txtProdDadosUnComercial.TabIndex = 7;
            // 
            // label194
            // 
            this.label194.AutoSize = true;
            this.label194.Location = new System.Drawing.Point(491, 35);
            this.label194.Name = "label194";
            this.label194.Size = new System.Drawing.Size(44, 13);
            this.label194.TabIndex = 33;
            this.label194.Text = "EX TIPI";
            // 
            // txtProdDadosEXTIPI
            // 
            this.txtProdDadosEXTIPI.Location = new System.Drawing.Point(538, 32);
            this.txtProdDadosEXTIPI.Name = "txtProdDadosEXTIPI";
            this.txtProdDadosEXTIPI.Size = new System.Drawing.Size(119, 20);
            this.txtProdDadosEXTIPI.TabIndex = 4;
            // 
            // label191
            // 
            this.label191.AutoSize = true;
            this.label191.Location = new System.Drawing.Point(257, 61);
            this.label191.Name = "label191";
            this.label191.Size = new System.Drawing.Size(42, 13);
            this.label191.TabIndex = 31;
            this.label191.Text = "Genero";
            // 
            // txtProdDadosGenero
            // 
            this.txtProdDadosGenero.Location = new System.Drawing.Point(302, 58);
            this.txtProdDadosGenero.Name = "txtProdDadosGenero";
            this.txtProdDadosGenero.Size = new System.Drawing.Size(119, 20);
            this.txtProdDadosGenero.TabIndex = 6;
            // 
            // label192
            // 
            this.label192.AutoSize = true;
            this.label192.Location = new System.Drawing.Point(268, 35);
            this.label192.Name = "label192";
            this.label192.Size = new System.Drawing.Size(31, 13);
            this.label192.TabIndex = 29;
            this.label192.Text = "NCM";
            // 
            // txtProdDadosNCM
            // 
            this.txtProdDadosNCM.Location = new System.Drawing.Point(302, 32);
            this.txtProdDadosNCM.Name = "txtProdDadosNCM";
            this.txtProdDadosNCM.Size = new System.Drawing.Size(119, 20);
            this.txtProdDadosNCM.TabIndex = 3;
            // 
            // label193
            // 
            this.label193.AutoSize = true;
            this.label193.Location = new System.Drawing.Point(244, 9);
            this.label193.Name = "label193";
            this.label193.Size = new System.Drawing.Size(55, 13);
            this.label193.TabIndex = 27;
            this.label193.Text = "Descrição";
            // 
            // txtProdDados
            // 
            this.txtProdDados.Location = new System.Drawing.Point(302, 6);
            this.txtProdDados.Name = "txtProdDados";
            this.txtProdDados.Size = new System.Drawing.Size(475, 20);
            this.txtProdDados.TabIndex = 1;
            // 
            // label190
            // 
            this.label190.AutoSize = true;
            this.label190.Location = new System.Drawing.Point(60, 61);
            this.label190.Name = "label190";
            this.label190.Size = new System.Drawing.Size(35, 13);
            this.label190.TabIndex = 25;
            this.label190.Text = "CFOP";
            // 
            // label189
            // 
            this.label189.AutoSize = true;
            this.label189.Location = new System.Drawing.Point(66, 35);
            this.label189.Name = "label189";
            this.label189.Size = new System.Drawing.Size(29, 13);
            this.label189.TabIndex = 23;
            this.label189.Text = "EAN";
            // 
            // txtProdDadosEAN
            // 
            this.txtProdDadosEAN.Location = new System.Drawing.Point(95, 32);
            this.txtProdDadosEAN.Name = "txtProdDadosEAN";
            this.txtProdDadosEAN.Size = new System.Drawing.Size(119, 20);
            this.txtProdDadosEAN.TabIndex = 2;
            // 
            // label188
            // 
            this.label188.AutoSize = true;
            this.label188.Location = new System.Drawing.Point(55, 9);
            this.label188.Name = "label188";
            this.label188.Size = new System.Drawing.Size(40, 13);
            this.label188.TabIndex = 21;
            this.label188.Text = "Codigo";
            // 
            // txtProdDadosCod
            // 
            this.txtProdDadosCod.Location = new System.Drawing.Point(95, 6);
            this.txtProdDadosCod.Name = "txtProdDadosCod";
            this.txtProdDadosCod.Size = new System.Drawing.Size(119, 20);
            this.txtProdDadosCod.TabIndex = 0;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.tabControl5);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(876, 288);
            this.tabPage5.TabIndex = 1;
            this.tabPage5.Text = "Tributos";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // tabControl5
            // 
            this.tabControl5.Controls.Add(this.tbProdICMS);
            this.tabControl5.Controls.Add(this.tpProdIPI);
            this.tabControl5.Controls.Add(this.tpPIS);
            this.tabControl5.Controls.Add(this.tpProdCOFINS);
            this.tabControl5.Controls.Add(this.tpProdISSQN);
            this.tabControl5.Controls.Add(this.tpProdImposto);
            this.tabControl5.Location = new System.Drawing.Point(6, 6);
            this.tabControl5.Name = "tabControl5";
            this.tabControl5.SelectedIndex = 0;
            this.tabControl5.Size = new System.Drawing.Size(864, 276);
            this.tabControl5.TabIndex = 0;
            // 
            // tbProdICMS
            // 
            this.tbProdICMS.Controls.Add(this.groupBox15);
            this.tbProdICMS.Controls.Add(this.groupBox16);
            this.tbProdICMS.Controls.Add(this.label167);
            this.tbProdICMS.Controls.Add(this.cmbProdICMSOrigem);
            this.tbProdICMS.Controls.Add(this.label166);
            this.tbProdICMS.Controls.Add(this.cmbProdICMSSituTribu);
            this.tbProdICMS.Location = new System.Drawing.Point(4, 22);
            this.tbProdICMS.Name = "tbProdICMS";
            this.tbProdICMS.Padding = new System.Windows.Forms.Padding(3);
            this.tbProdICMS.Size = new System.Drawing.Size(856, 250);
            this.tbProdICMS.TabIndex = 0;
            this.tbProdICMS.Text = "ICMS";
            this.tbProdICMS.UseVisualStyleBackColor = true;
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.label173);
            this.groupBox15.Controls.Add(this.txtProdICMSSTPercRedBC);
            this.groupBox15.Controls.Add(this.label168);
            this.groupBox15.Controls.Add(this.txtProdICMSSTAliquo);
            this.groupBox15.Controls.Add(this.label169);
            this.groupBox15.Controls.Add(this.txtProdICMSSTPercValorAddBC);
            this.groupBox15.Controls.Add(this.label170);
            this.groupBox15.Controls.Add(this.txtProdICMSSTValor);
            this.groupBox15.Controls.Add(this.label171);
            this.groupBox15.Controls.Add(this.cmbProdICMSSTModalidadeBC);
            this.groupBox15.Controls.Add(this.label172);
            this.groupBox15.Controls.Add(this.txtProdICMSSTValorBC);
            this.groupBox15.Location = new System.Drawing.Point(6, 148);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(844, 92);
            this.groupBox15.TabIndex = 55;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "ICMS ST";
            // 
            // label173
            // 
            this.label173.AutoSize = true;
            this.label173.Location = new System.Drawing.Point(87, 65);
            this.label173.Name = "label173";
            this.label173.Size = new System.Drawing.Size(152, 13);
            this.label173.TabIndex = 61;
            this.label173.Text = "Perc. redução da BC ICMS ST";
            // 
            // txtProdICMSSTPercRedBC
            // 
            this.txtProdICMSSTPercRedBC.Location = new System.Drawing.Point(245, 62);
            this.txtProdICMSSTPercRedBC.Name = "txtProdICMSSTPercRedBC";
            this.txtProdICMSSTPercRedBC.Size = new System.Drawing.Size(119, 20);
            this.txtProdICMSSTPercRedBC.TabIndex = 60;
            // 
            // label168
            // 
            this.label168.AutoSize = true;
            this.label168.Location = new System.Drawing.Point(622, 39);
            this.label168.Name = "label168";
            this.label168.Size = new System.Drawing.Size(91, 13);
            this.label168.TabIndex = 59;
            this.label168.Text = "Aliquota ICMS ST";
            // 
            // txtProdICMSSTAliquo
            // 
            this.txtProdICMSSTAliquo.Location = new System.Drawing.Point(719, 36);
            this.txtProdICMSSTAliquo.Name = "txtProdICMSSTAliquo";
            this.txtProdICMSSTAliquo.Size = new System.Drawing.Size(119, 20);
            this.txtProdICMSSTAliquo.TabIndex = 58;
            // 
            // label169
            // 
            this.label169.AutoSize = true;
            this.label169.Location = new System.Drawing.Point(6, 41);
            this.label169.Name = "label169";
            this.label169.Size = new System.Drawing.Size(231, 13);
            this.label169.TabIndex = 57;
            this.label169.Text = "Perc. margem de valor adicionado BC ICMS ST";
            // 
            // txtProdICMSSTPercValorAddBC
            // 
            this.txtProdICMSSTPercValorAddBC.Location = new System.Drawing.Point(245, 38);
            this.txtProdICMSSTPercValorAddBC.Name = "txtProdICMSSTPercValorAddBC";
            this.txtProdICMSSTPercValorAddBC.Size = new System.Drawing.Size(119, 20);
            this.txtProdICMSSTPercValorAddBC.TabIndex = 56;
            // 
            // label170
            // 
            this.label170.AutoSize = true;
            this.label170.Location = new System.Drawing.Point(621, 66);
            this.label170.Name = "label170";
            this.label170.Size = new System.Drawing.Size(92, 13);
            this.label170.TabIndex = 55;
            this.label170.Text = "Valor da ICMS ST";
            // 
            // txtProdICMSSTValor
            // 
            this.txtProdICMSSTValor.Location = new System.Drawing.Point(719, 62);
            this.txtProdICMSSTValor.Name = "txtProdICMSSTValor";
            this.txtProdICMSSTValor.Size = new System.Drawing.Size(119, 20);
            this.txtProdICMSSTValor.TabIndex = 54;
            // 
            // label171
            // 
            this.label171.AutoSize = true;
            this.label171.Location = new System.Drawing.Point(8, 14);
            this.label171.Name = "label171";
            this.label171.Size = new System.Drawing.Size(218, 13);
            this.label171.TabIndex = 53;
            this.label171.Text = "Modalidade de Determincao da BC ICMS ST";
            // 
            // cmbProdICMSSTModalidadeBC
            // 
            this.cmbProdICMSSTModalidadeBC.FormattingEnabled = true;
            this.cmbProdICMSSTModalidadeBC.Items.AddRange(new object[] {
            "Preço tabelado ou Maximo Sugerido",
            "Lista Negativa (valor)",
            "Lista Postiva (valor)",
            "Lista Neutra (valor)",
            "Margem Valor Agregado (%)",
            "Pauta (Valor)"});
            this.cmbProdICMSSTModalidadeBC.Location = new System.Drawing.Point(245, 11);
            this.cmbProdICMSSTModalidadeBC.Name = "cmbProdICMSSTModalidadeBC";
            this.cmbProdICMSSTModalidadeBC.Size = new System.Drawing.Size(593, 21);
            this.cmbProdICMSSTModalidadeBC.TabIndex = 52;
            // 
            // label172
            // 
            this.label172.AutoSize = true;
            this.label172.Location = new System.Drawing.Point(370, 66);
            this.label172.Name = "label172";
            this.label172.Size = new System.Drawing.Size(109, 13);
            this.label172.TabIndex = 51;
            this.label172.Text = "Valor da BC ICMS ST";
            // 
            // txtProdICMSSTValorBC
            // 
            this.txtProdICMSSTValorBC.Location = new System.Drawing.Point(485, 62);
            this.txtProdICMSSTValorBC.Name = "txtProdICMSSTValorBC";
            this.txtProdICMSSTValorBC.Size = new System.Drawing.Size(119, 20);
            this.txtProdICMSSTValorBC.TabIndex = 50;
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.label174);
            this.groupBox16.Controls.Add(this.txtProdICMSAliquo);
            this.groupBox16.Controls.Add(this.label175);
            this.groupBox16.Controls.Add(this.txtProdICMSPercRedBC);
            this.groupBox16.Controls.Add(this.label176);
            this.groupBox16.Controls.Add(this.txtProdICMSValor);
            this.groupBox16.Controls.Add(this.label179);
            this.groupBox16.Controls.Add(this.cmbProdICMSModalidadeBC);
            this.groupBox16.Controls.Add(this.label180);
            this.groupBox16.Controls.Add(this.txtProdICMSValorBC);
            this.groupBox16.Location = new System.Drawing.Point(6, 54);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(844, 90);
            this.groupBox16.TabIndex = 54;
            this.groupBox16.TabStop = false;
            this.groupBox16.Text = "ICMS";
            // 
            // label174
            // 
            this.label174.AutoSize = true;
            this.label174.Location = new System.Drawing.Point(370, 40);
            this.label174.Name = "label174";
            this.label174.Size = new System.Drawing.Size(74, 13);
            this.label174.TabIndex = 49;
            this.label174.Text = "Aliquota ICMS";
            // 
            // txtProdICMSAliquo
            // 
            this.txtProdICMSAliquo.Location = new System.Drawing.Point(450, 33);
            this.txtProdICMSAliquo.Name = "txtProdICMSAliquo";
            this.txtProdICMSAliquo.Size = new System.Drawing.Size(119, 20);
            this.txtProdICMSAliquo.TabIndex = 48;
            // 
            // label175
            // 
            this.label175.AutoSize = true;
            this.label175.Location = new System.Drawing.Point(74, 40);
            this.label175.Name = "label175";
            this.label175.Size = new System.Drawing.Size(135, 13);
            this.label175.TabIndex = 47;
            this.label175.Text = "Perc. redução da BC ICMS";
            // 
            // txtProdICMSPercRedBC
            // 
            this.txtProdICMSPercRedBC.Location = new System.Drawing.Point(215, 37);
            this.txtProdICMSPercRedBC.Name = "txtProdICMSPercRedBC";
            this.txtProdICMSPercRedBC.Size = new System.Drawing.Size(119, 20);
            this.txtProdICMSPercRedBC.TabIndex = 46;
            // 
            // label176
            // 
            this.label176.AutoSize = true;
            this.label176.Location = new System.Drawing.Point(369, 66);
            this.label176.Name = "label176";
            this.label176.Size = new System.Drawing.Size(75, 13);
            this.label176.TabIndex = 41;
            this.label176.Text = "Valor da ICMS";
            // 
            // txtProdICMSValor
            // 
            this.txtProdICMSValor.Location = new System.Drawing.Point(450, 63);
            this.txtProdICMSValor.Name = "txtProdICMSValor";
            this.txtProdICMSValor.Size = new System.Drawing.Size(119, 20);
            this.txtProdICMSValor.TabIndex = 40;
            // 
            // label179
            // 
            this.label179.AutoSize = true;
            this.label179.Location = new System.Drawing.Point(6, 15);
            this.label179.Name = "label179";
            this.label179.Size = new System.Drawing.Size(201, 13);
            this.label179.TabIndex = 35;
            this.label179.Text = "Modalidade de Determincao da BC ICMS";
            // 
            // cmbProdICMSModalidadeBC
            // 
            this.cmbProdICMSModalidadeBC.FormattingEnabled = true;
            this.cmbProdICMSModalidadeBC.Items.AddRange(new object[] {
            "Margem Valor Agregado",
            "Pauta (Valor)",
            "Preço tabelado Max. (Valor)",
            "Valor da Operação"});
            this.cmbProdICMSModalidadeBC.Location = new System.Drawing.Point(215, 12);
            this.cmbProdICMSModalidadeBC.Name = "cmbProdICMSModalidadeBC";
            this.cmbProdICMSModalidadeBC.Size = new System.Drawing.Size(623, 21);
            this.cmbProdICMSModalidadeBC.TabIndex = 34;
            // 
            // label180
            // 
            this.label180.AutoSize = true;
            this.label180.Location = new System.Drawing.Point(117, 66);
            this.label180.Name = "label180";
            this.label180.Size = new System.Drawing.Size(92, 13);
            this.label180.TabIndex = 19;
            this.label180.Text = "Valor da BC ICMS";
            // 
            // txtProdICMSValorBC
            // 
            this.txtProdICMSValorBC.Location = new System.Drawing.Point(215, 63);
            this.txtProdICMSValorBC.Name = "txtProdICMSValorBC";
            this.txtProdICMSValorBC.Size = new System.Drawing.Size(119, 20);
            this.txtProdICMSValorBC.TabIndex = 18;
            // 
            // label167
            // 
            this.label167.AutoSize = true;
            this.label167.Location = new System.Drawing.Point(14, 36);
            this.label167.Name = "label167";
            this.label167.Size = new System.Drawing.Size(40, 13);
            this.label167.TabIndex = 53;
            this.label167.Text = "Origem";
            // 
            // cmbProdICMSOrigem
            // 
            this.cmbProdICMSOrigem.FormattingEnabled = true;
            this.cmbProdICMSOrigem.Items.AddRange(new object[] {
            "Nacional",
            "Importado",
            "Nacional com Procedencia Estrangeira(Nacionalizado)"});
            this.cmbProdICMSOrigem.Location = new System.Drawing.Point(150, 33);
            this.cmbProdICMSOrigem.Name = "cmbProdICMSOrigem";
            this.cmbProdICMSOrigem.Size = new System.Drawing.Size(696, 21);
            this.cmbProdICMSOrigem.TabIndex = 52;
            // 
            // label166
            // 
            this.label166.AutoSize = true;
            this.label166.Location = new System.Drawing.Point(14, 9);
            this.label166.Name = "label166";
            this.label166.Size = new System.Drawing.Size(96, 13);
            this.label166.TabIndex = 51;
            this.label166.Text = "Situação Tributaria";
            // 
            // cmbProdICMSSituTribu
            // 
            this.cmbProdICMSSituTribu.FormattingEnabled = true;
            this.cmbProdICMSSituTribu.Items.AddRange(new object[] {
            "00\tTributada integralmente",
            "10\tTributada e com cobrança do ICMS por substituição tributária",
            "20\tCom redução de base de cálculo",
            "30\tIsenta ou não tributada e com cobrança do ICMS por substituição tributária",
            "40\tIsenta",
            "41\tNão Tributada",
            "50\tSuspensão",
            "51\tDiferimento",
            "60\tICMS cobrado anteriormente por substituição tributária",
            "70\tCom redução de base de cálculo e cobrança do ICMS por substituição tributária",
            "90\tOutras"});
            this.cmbProdICMSSituTribu.Location = new System.Drawing.Point(150, 6);
            this.cmbProdICMSSituTribu.Name = "cmbProdICMSSituTribu";
            this.cmbProdICMSSituTribu.Size = new System.Drawing.Size(696, 21);
            this.cmbProdICMSSituTribu.TabIndex = 50;
            this.cmbProdICMSSituTribu.Text = "40\tIsenta";
            // 
            // tpProdIPI
            // 
            this.tpProdIPI.Controls.Add(this.label156);
            this.tpProdIPI.Controls.Add(this.txtProdIPIValor);
            this.tpProdIPI.Controls.Add(this.label164);
            this.tpProdIPI.Controls.Add(this.txtProdIPIQtdSelo);
            this.tpProdIPI.Controls.Add(this.label165);
            this.tpProdIPI.Controls.Add(this.txtProdIPICodSelo);
            this.tpProdIPI.Controls.Add(this.label163);
            this.tpProdIPI.Controls.Add(this.txtProdIPICnpjProdu);
            this.tpProdIPI.Controls.Add(this.label162);
            this.tpProdIPI.Controls.Add(this.txtProdIPICodEnquad);
            this.tpProdIPI.Controls.Add(this.label161);
            this.tpProdIPI.Controls.Add(this.txtProdIPIClasseEnquad);
            this.tpProdIPI.Controls.Add(this.label154);
            this.tpProdIPI.Controls.Add(this.txtProdIPIValorUnid);
            this.tpProdIPI.Controls.Add(this.label155);
            this.tpProdIPI.Controls.Add(this.txtProdIPIQtdUnidPadr);
            this.tpProdIPI.Controls.Add(this.label157);
            this.tpProdIPI.Controls.Add(this.txtProdIPIAliquo);
            this.tpProdIPI.Controls.Add(this.label158);
            this.tpProdIPI.Controls.Add(this.cmbProdIPITipoCalc);
            this.tpProdIPI.Controls.Add(this.label159);
            this.tpProdIPI.Controls.Add(this.cmbProdIPISitTribu);
            this.tpProdIPI.Controls.Add(this.label160);
            this.tpProdIPI.Controls.Add(this.txtProdIPIBC);
            this.tpProdIPI.Location = new System.Drawing.Point(4, 22);
            this.tpProdIPI.Name = "tpProdIPI";
            this.tpProdIPI.Padding = new System.Windows.Forms.Padding(3);
            this.tpProdIPI.Size = new System.Drawing.Size(856, 250);
            this.tpProdIPI.TabIndex = 1;
            this.tpProdIPI.Text = "IPI";
            this.tpProdIPI.UseVisualStyleBackColor = true;
            // 
            // label156
            // 
            this.label156.AutoSize = true;
            this.label156.Location = new System.Drawing.Point(569, 170);
            this.label156.Name = "label156";
            this.label156.Size = new System.Drawing.Size(62, 13);
            this.label156.TabIndex = 71;
            this.label156.Text = "Valor do IPI";
            // 
            // txtProdIPIValor
            // 
            this.txtProdIPIValor.Location = new System.Drawing.Point(641, 167);
            this.txtProdIPIValor.Name = "txtProdIPIValor";
            this.txtProdIPIValor.Size = new System.Drawing.Size(119, 20);
            this.txtProdIPIValor.TabIndex = 70;
            // 
            // label164
            // 
            this.label164.AutoSize = true;
            this.label164.Location = new System.Drawing.Point(435, 91);
            this.label164.Name = "label164";
            this.label164.Size = new System.Drawing.Size(106, 13);
            this.label164.TabIndex = 69;
            this.label164.Text = "Qtd. selo de Controle";
            // 
            // txtProdIPIQtdSelo
            // 
            this.txtProdIPIQtdSelo.Location = new System.Drawing.Point(568, 88);
            this.txtProdIPIQtdSelo.Name = "txtProdIPIQtdSelo";
            this.txtProdIPIQtdSelo.Size = new System.Drawing.Size(270, 20);
            this.txtProdIPIQtdSelo.TabIndex = 68;
            // 
            // label165
            // 
            this.label165.AutoSize = true;
            this.label165.Location = new System.Drawing.Point(6, 91);
            this.label165.Name = "label165";
            this.label165.Size = new System.Drawing.Size(134, 13);
            this.label165.TabIndex = 67;
            this.label165.Text = "Codigo do selo de Controle";
            // 
            // txtProdIPICodSelo
            // 
            this.txtProdIPICodSelo.Location = new System.Drawing.Point(142, 88);
            this.txtProdIPICodSelo.Name = "txtProdIPICodSelo";
            this.txtProdIPICodSelo.Size = new System.Drawing.Size(281, 20);
            this.txtProdIPICodSelo.TabIndex = 66;
            // 
            // label163
            // 
            this.label163.AutoSize = true;
            this.label163.Location = new System.Drawing.Point(6, 65);
            this.label163.Name = "label163";
            this.label163.Size = new System.Drawing.Size(92, 13);
            this.label163.TabIndex = 65;
            this.label163.Text = "CNPJ do Produtor";
            // 
            // txtProdIPICnpjProdu
            // 
            this.txtProdIPICnpjProdu.Location = new System.Drawing.Point(142, 62);
            this.txtProdIPICnpjProdu.Name = "txtProdIPICnpjProdu";
            this.txtProdIPICnpjProdu.Size = new System.Drawing.Size(281, 20);
            this.txtProdIPICnpjProdu.TabIndex = 64;
            // 
            // label162
            // 
            this.label162.AutoSize = true;
            this.label162.Location = new System.Drawing.Point(435, 39);
            this.label162.Name = "label162";
            this.label162.Size = new System.Drawing.Size(127, 13);
            this.label162.TabIndex = 63;
            this.label162.Text = "Codigo de Equadramento";
            // 
            // txtProdIPICodEnquad
            // 
            this.txtProdIPICodEnquad.Location = new System.Drawing.Point(568, 36);
            this.txtProdIPICodEnquad.Name = "txtProdIPICodEnquad";
            this.txtProdIPICodEnquad.Size = new System.Drawing.Size(270, 20);
            this.txtProdIPICodEnquad.TabIndex = 62;
            // 
            // label161
            // 
            this.label161.AutoSize = true;
            this.label161.Location = new System.Drawing.Point(6, 39);
            this.label161.Name = "label161";
            this.label161.Size = new System.Drawing.Size(130, 13);
            this.label161.TabIndex = 61;
            this.label161.Text = "Classe de enquadramento";
            // 
            // txtProdIPIClasseEnquad
            // 
            this.txtProdIPIClasseEnquad.Location = new System.Drawing.Point(142, 36);
            this.txtProdIPIClasseEnquad.Name = "txtProdIPIClasseEnquad";
            this.txtProdIPIClasseEnquad.Size = new System.Drawing.Size(281, 20);
            this.txtProdIPIClasseEnquad.TabIndex = 60;
            // 
            // label154
            // 
            this.label154.AutoSize = true;
            this.label154.Location = new System.Drawing.Point(543, 144);
            this.label154.Name = "label154";
            this.label154.Size = new System.Drawing.Size(92, 13);
            this.label154.TabIndex = 59;
            this.label154.Text = "Valor por Unidade";
            // 
            // txtProdIPIValorUnid
            // 
            this.txtProdIPIValorUnid.Location = new System.Drawing.Point(641, 141);
            this.txtProdIPIValorUnid.Name = "txtProdIPIValorUnid";
            this.txtProdIPIValorUnid.Size = new System.Drawing.Size(119, 20);
            this.txtProdIPIValorUnid.TabIndex = 58;
            // 
            // label155
            // 
            this.label155.AutoSize = true;
            this.label155.Location = new System.Drawing.Point(269, 144);
            this.label155.Name = "label155";
            this.label155.Size = new System.Drawing.Size(134, 13);
            this.label155.TabIndex = 57;
            this.label155.Text = "Qtd. Total Unidade Padrão";
            // 
            // txtProdIPIQtdUnidPadr
            // 
            this.txtProdIPIQtdUnidPadr.Location = new System.Drawing.Point(409, 141);
            this.txtProdIPIQtdUnidPadr.Name = "txtProdIPIQtdUnidPadr";
            this.txtProdIPIQtdUnidPadr.Size = new System.Drawing.Size(119, 20);
            this.txtProdIPIQtdUnidPadr.TabIndex = 56;
            // 
            // label157
            // 
            this.label157.AutoSize = true;
            this.label157.Location = new System.Drawing.Point(6, 170);
            this.label157.Name = "label157";
            this.label157.Size = new System.Drawing.Size(45, 13);
            this.label157.TabIndex = 53;
            this.label157.Text = "Aliquota";
            // 
            // txtProdIPIAliquo
            // 
            this.txtProdIPIAliquo.Location = new System.Drawing.Point(142, 167);
            this.txtProdIPIAliquo.Name = "txtProdIPIAliquo";
            this.txtProdIPIAliquo.Size = new System.Drawing.Size(119, 20);
            this.txtProdIPIAliquo.TabIndex = 52;
            // 
            // label158
            // 
            this.label158.AutoSize = true;
            this.label158.Location = new System.Drawing.Point(6, 117);
            this.label158.Name = "label158";
            this.label158.Size = new System.Drawing.Size(81, 13);
            this.label158.TabIndex = 51;
            this.label158.Text = "Tipo de Calculo";
            // 
            // cmbProdIPITipoCalc
            // 
            this.cmbProdIPITipoCalc.FormattingEnabled = true;
            this.cmbProdIPITipoCalc.Items.AddRange(new object[] {
            "Percentual",
            "Em Valor"});
            this.cmbProdIPITipoCalc.Location = new System.Drawing.Point(142, 114);
            this.cmbProdIPITipoCalc.Name = "cmbProdIPITipoCalc";
            this.cmbProdIPITipoCalc.Size = new System.Drawing.Size(119, 21);
            this.cmbProdIPITipoCalc.TabIndex = 50;
            // 
            // label159
            // 
            this.label159.AutoSize = true;
            this.label159.Location = new System.Drawing.Point(6, 12);
            this.label159.Name = "label159";
            this.label159.Size = new System.Drawing.Size(96, 13);
            this.label159.TabIndex = 49;
            this.label159.Text = "Situação Tributaria";
            // 
            // cmbProdIPISitTribu
            // 
            this.cmbProdIPISitTribu.FormattingEnabled = true;
            this.cmbProdIPISitTribu.Items.AddRange(new object[] {
            "00\tEntrada com recuperação de crédito",
            "01\tEntrada tributada com alíquota zero",
            "02\tEntrada isenta",
            "03\tEntrada não-tributada",
            "04\tEntrada imune",
            "05\tEntrada com suspensão",
            "49\tOutras Entradas",
            "50\tSaída Tributada",
            "51\tSaída tributada com alíquota zero",
            "52\tSaída isenta",
            "53\tSaída não-tributada",
            "54\tSaída imune",
            "55\tSaída com suspensão",
            "99\tOutras Saídas"});
            this.cmbProdIPISitTribu.Location = new System.Drawing.Point(142, 9);
            this.cmbProdIPISitTribu.Name = "cmbProdIPISitTribu";
            this.cmbProdIPISitTribu.Size = new System.Drawing.Size(696, 21);
            this.cmbProdIPISitTribu.TabIndex = 48;
            this.cmbProdIPISitTribu.Text = "52\tSaída isenta";
            // 
            // label160
            // 
            this.label160.AutoSize = true;
            this.label160.Location = new System.Drawing.Point(6, 144);
            this.label160.Name = "label160";
            this.label160.Size = new System.Drawing.Size(100, 13);
            this.label160.TabIndex = 47;
            this.label160.Text = "Valor de Base Calc.";
            // 
            // txtProdIPIBC
            // 
            this.txtProdIPIBC.Location = new System.Drawing.Point(142, 141);
            this.txtProdIPIBC.Name = "txtProdIPIBC";
            this.txtProdIPIBC.Size = new System.Drawing.Size(119, 20);
            this.txtProdIPIBC.TabIndex = 46;
            // 
            // tpPIS
            // 
            this.tpPIS.Controls.Add(this.groupBox13);
            this.tpPIS.Controls.Add(this.groupBox14);
            this.tpPIS.Location = new System.Drawing.Point(4, 22);
            this.tpPIS.Name = "tpPIS";
            this.tpPIS.Padding = new System.Windows.Forms.Padding(3);
            this.tpPIS.Size = new System.Drawing.Size(856, 250);
            this.tpPIS.TabIndex = 2;
            this.tpPIS.Text = "PIS";
            this.tpPIS.UseVisualStyleBackColor = true;
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.label141);
            this.groupBox13.Controls.Add(this.txtProdPISSTValor);
            this.groupBox13.Controls.Add(this.label142);
            this.groupBox13.Controls.Add(this.txtProdPISSTQtd);
            this.groupBox13.Controls.Add(this.label143);
            this.groupBox13.Controls.Add(this.txtProdPISSTAliqReais);
            this.groupBox13.Controls.Add(this.label144);
            this.groupBox13.Controls.Add(this.txtProdPISSTAliqPerc);
            this.groupBox13.Controls.Add(this.label145);
            this.groupBox13.Controls.Add(this.cmbProdPISSTTipoCalc);
            this.groupBox13.Controls.Add(this.label146);
            this.groupBox13.Controls.Add(this.txtProdPISSTBC);
            this.groupBox13.Location = new System.Drawing.Point(6, 128);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(844, 107);
            this.groupBox13.TabIndex = 8;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "PIS ST";
            // 
            // label141
            // 
            this.label141.AutoSize = true;
            this.label141.Location = new System.Drawing.Point(477, 58);
            this.label141.Name = "label141";
            this.label141.Size = new System.Drawing.Size(83, 13);
            this.label141.TabIndex = 57;
            this.label141.Text = "Valor do PIS ST";
            // 
            // txtProdPISSTValor
            // 
            this.txtProdPISSTValor.Location = new System.Drawing.Point(585, 55);
            this.txtProdPISSTValor.Name = "txtProdPISSTValor";
            this.txtProdPISSTValor.Size = new System.Drawing.Size(119, 20);
            this.txtProdPISSTValor.TabIndex = 56;
            // 
            // label142
            // 
            this.label142.AutoSize = true;
            this.label142.Location = new System.Drawing.Point(241, 84);
            this.label142.Name = "label142";
            this.label142.Size = new System.Drawing.Size(104, 13);
            this.label142.TabIndex = 55;
            this.label142.Text = "Quantidade Vendida";
            // 
            // txtProdPISSTQtd
            // 
            this.txtProdPISSTQtd.Location = new System.Drawing.Point(349, 81);
            this.txtProdPISSTQtd.Name = "txtProdPISSTQtd";
            this.txtProdPISSTQtd.Size = new System.Drawing.Size(119, 20);
            this.txtProdPISSTQtd.TabIndex = 54;
            // 
            // label143
            // 
            this.label143.AutoSize = true;
            this.label143.Location = new System.Drawing.Point(241, 58);
            this.label143.Name = "label143";
            this.label143.Size = new System.Drawing.Size(81, 13);
            this.label143.TabIndex = 53;
            this.label143.Text = "Aliquota (Reais)";
            // 
            // txtProdPISSTAliqReais
            // 
            this.txtProdPISSTAliqReais.Location = new System.Drawing.Point(349, 55);
            this.txtProdPISSTAliqReais.Name = "txtProdPISSTAliqReais";
            this.txtProdPISSTAliqReais.Size = new System.Drawing.Size(119, 20);
            this.txtProdPISSTAliqReais.TabIndex = 52;
            // 
            // label144
            // 
            this.label144.AutoSize = true;
            this.label144.Location = new System.Drawing.Point(6, 84);
            this.label144.Name = "label144";
            this.label144.Size = new System.Drawing.Size(105, 13);
            this.label144.TabIndex = 51;
            this.label144.Text = "Aliquota (Percentual)";
            // 
            // txtProdPISSTAliqPerc
            // 
            this.txtProdPISSTAliqPerc.Location = new System.Drawing.Point(114, 81);
            this.txtProdPISSTAliqPerc.Name = "txtProdPISSTAliqPerc";
            this.txtProdPISSTAliqPerc.Size = new System.Drawing.Size(119, 20);
            this.txtProdPISSTAliqPerc.TabIndex = 50;
            // 
            // label145
            // 
            this.label145.AutoSize = true;
            this.label145.Location = new System.Drawing.Point(6, 31);
            this.label145.Name = "label145";
            this.label145.Size = new System.Drawing.Size(81, 13);
            this.label145.TabIndex = 49;
            this.label145.Text = "Tipo de Calculo";
            // 
            // cmbProdPISSTTipoCalc
            // 
            this.cmbProdPISSTTipoCalc.FormattingEnabled = true;
            this.cmbProdPISSTTipoCalc.Items.AddRange(new object[] {
            "Percentual",
            "Em Valor"});
            this.cmbProdPISSTTipoCalc.Location = new System.Drawing.Point(114, 28);
            this.cmbProdPISSTTipoCalc.Name = "cmbProdPISSTTipoCalc";
            this.cmbProdPISSTTipoCalc.Size = new System.Drawing.Size(119, 21);
            this.cmbProdPISSTTipoCalc.TabIndex = 48;
            // 
            // label146
            // 
            this.label146.AutoSize = true;
            this.label146.Location = new System.Drawing.Point(6, 58);
            this.label146.Name = "label146";
            this.label146.Size = new System.Drawing.Size(100, 13);
            this.label146.TabIndex = 47;
            this.label146.Text = "Valor de Base Calc.";
            // 
            // txtProdPISSTBC
            // 
            this.txtProdPISSTBC.Location = new System.Drawing.Point(114, 55);
            this.txtProdPISSTBC.Name = "txtProdPISSTBC";
            this.txtProdPISSTBC.Size = new System.Drawing.Size(119, 20);
            this.txtProdPISSTBC.TabIndex = 46;
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.label147);
            this.groupBox14.Controls.Add(this.txtProdPISValor);
            this.groupBox14.Controls.Add(this.label148);
            this.groupBox14.Controls.Add(this.txtProdPISQtd);
            this.groupBox14.Controls.Add(this.label149);
            this.groupBox14.Controls.Add(this.txtProdPISAliqReais);
            this.groupBox14.Controls.Add(this.label150);
            this.groupBox14.Controls.Add(this.txtProdPISAliqPerc);
            this.groupBox14.Controls.Add(this.label151);
            this.groupBox14.Controls.Add(this.cmbProdPISTipoCalc);
            this.groupBox14.Controls.Add(this.label152);
            this.groupBox14.Controls.Add(this.cmbProdPISSitTribu);
            this.groupBox14.Controls.Add(this.label153);
            this.groupBox14.Controls.Add(this.txtProdPISBC);
            this.groupBox14.Location = new System.Drawing.Point(6, 6);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(844, 116);
            this.groupBox14.TabIndex = 7;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "PIS";
            // 
            // label147
            // 
            this.label147.AutoSize = true;
            this.label147.Location = new System.Drawing.Point(477, 68);
            this.label147.Name = "label147";
            this.label147.Size = new System.Drawing.Size(66, 13);
            this.label147.TabIndex = 45;
            this.label147.Text = "Valor do PIS";
            // 
            // txtProdPISValor
            // 
            this.txtProdPISValor.Location = new System.Drawing.Point(585, 65);
            this.txtProdPISValor.Name = "txtProdPISValor";
            this.txtProdPISValor.Size = new System.Drawing.Size(119, 20);
            this.txtProdPISValor.TabIndex = 44;
            // 
            // label148
            // 
            this.label148.AutoSize = true;
            this.label148.Location = new System.Drawing.Point(241, 94);
            this.label148.Name = "label148";
            this.label148.Size = new System.Drawing.Size(104, 13);
            this.label148.TabIndex = 43;
            this.label148.Text = "Quantidade Vendida";
            // 
            // txtProdPISQtd
            // 
            this.txtProdPISQtd.Location = new System.Drawing.Point(349, 91);
            this.txtProdPISQtd.Name = "txtProdPISQtd";
            this.txtProdPISQtd.Size = new System.Drawing.Size(119, 20);
            this.txtProdPISQtd.TabIndex = 42;
            // 
            // label149
            // 
            this.label149.AutoSize = true;
            this.label149.Location = new System.Drawing.Point(241, 68);
            this.label149.Name = "label149";
            this.label149.Size = new System.Drawing.Size(81, 13);
            this.label149.TabIndex = 41;
            this.label149.Text = "Aliquota (Reais)";
            // 
            // txtProdPISAliqReais
            // 
            this.txtProdPISAliqReais.Location = new System.Drawing.Point(349, 65);
            this.txtProdPISAliqReais.Name = "txtProdPISAliqReais";
            this.txtProdPISAliqReais.Size = new System.Drawing.Size(119, 20);
            this.txtProdPISAliqReais.TabIndex = 40;
            // 
            // label150
            // 
            this.label150.AutoSize = true;
            this.label150.Location = new System.Drawing.Point(6, 94);
            this.label150.Name = "label150";
            this.label150.Size = new System.Drawing.Size(105, 13);
            this.label150.TabIndex = 39;
            this.label150.Text = "Aliquota (Percentual)";
            // 
            // txtProdPISAliqPerc
            // 
            this.txtProdPISAliqPerc.Location = new System.Drawing.Point(114, 91);
            this.txtProdPISAliqPerc.Name = "txtProdPISAliqPerc";
            this.txtProdPISAliqPerc.Size = new System.Drawing.Size(119, 20);
            this.txtProdPISAliqPerc.TabIndex = 38;
            // 
            // label151
            // 
            this.label151.AutoSize = true;
            this.label151.Location = new System.Drawing.Point(6, 41);
            this.label151.Name = "label151";
            this.label151.Size = new System.Drawing.Size(81, 13);
            this.label151.TabIndex = 37;
            this.label151.Text = "Tipo de Calculo";
            // 
            // cmbProdPISTipoCalc
            // 
            this.cmbProdPISTipoCalc.FormattingEnabled = true;
            this.cmbProdPISTipoCalc.Items.AddRange(new object[] {
            "Percentual",
            "Em Valor"});
            this.cmbProdPISTipoCalc.Location = new System.Drawing.Point(114, 38);
            this.cmbProdPISTipoCalc.Name = "cmbProdPISTipoCalc";
            this.cmbProdPISTipoCalc.Size = new System.Drawing.Size(119, 21);
            this.cmbProdPISTipoCalc.TabIndex = 36;
            // 
            // label152
            // 
            this.label152.AutoSize = true;
            this.label152.Location = new System.Drawing.Point(6, 15);
            this.label152.Name = "label152";
            this.label152.Size = new System.Drawing.Size(96, 13);
            this.label152.TabIndex = 35;
            this.label152.Text = "Situação Tributaria";
            // 
            // cmbProdPISSitTribu
            // 
            this.cmbProdPISSitTribu.FormattingEnabled = true;
            this.cmbProdPISSitTribu.Items.AddRange(new object[] {
            "01\tOperação Tributável (base de cálculo = valor da operação alíquota normal (cumulativo/não cumulativo))",
            "02\tOperação Tributável (base de cálculo = valor da operação (alíquota diferenciada))",
            "03\tOperação Tributável (base de cálculo = quantidade vendida x alíquota por unidade de produto)",
            "04\tOperação Tributável (tributação monofásica (alíquota zero))",
            "06\tOperação Tributável (alíquota zero)",
            "07\tOperação Isenta da Contribuição",
            "08\tOperação Sem Incidência da Contribuição",
            "09\tOperação com Suspensão da Contribuição",
            "99\tOutras operações"});
            this.cmbProdPISSitTribu.Location = new System.Drawing.Point(114, 12);
            this.cmbProdPISSitTribu.Name = "cmbProdPISSitTribu";
            this.cmbProdPISSitTribu.Size = new System.Drawing.Size(724, 21);
            this.cmbProdPISSitTribu.TabIndex = 34;
            this.cmbProdPISSitTribu.Text = "08\tOperação Sem Incidência da Contribuição";
            // 
            // label153
            // 
            this.label153.AutoSize = true;
            this.label153.Location = new System.Drawing.Point(6, 68);
            this.label153.Name = "label153";
            this.label153.Size = new System.Drawing.Size(100, 13);
            this.label153.TabIndex = 19;
            this.label153.Text = "Valor de Base Calc.";
            // 
            // txtProdPISBC
            // 
            this.txtProdPISBC.Location = new System.Drawing.Point(114, 65);
            this.txtProdPISBC.Name = "txtProdPISBC";
            this.txtProdPISBC.Size = new System.Drawing.Size(119, 20);
            this.txtProdPISBC.TabIndex = 18;
            // 
            // tpProdCOFINS
            // 
            this.tpProdCOFINS.Controls.Add(this.groupBox11);
            this.tpProdCOFINS.Controls.Add(this.groupBox12);
            this.tpProdCOFINS.Location = new System.Drawing.Point(4, 22);
            this.tpProdCOFINS.Name = "tpProdCOFINS";
            this.tpProdCOFINS.Padding = new System.Windows.Forms.Padding(3);
            this.tpProdCOFINS.Size = new System.Drawing.Size(856, 250);
            this.tpProdCOFINS.TabIndex = 3;
            this.tpProdCOFINS.Text = "COFINS";
            this.tpProdCOFINS.UseVisualStyleBackColor = true;
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.label133);
            this.groupBox11.Controls.Add(this.txtProdCOFINSSTValor);
            this.groupBox11.Controls.Add(this.label134);
            this.groupBox11.Controls.Add(this.txtProdCOFINSSTQtd);
            this.groupBox11.Controls.Add(this.label135);
            this.groupBox11.Controls.Add(this.txtProdCOFINSSTAliqReais);
            this.groupBox11.Controls.Add(this.label136);
            this.groupBox11.Controls.Add(this.txtProdCOFINSSTAliqPerc);
            this.groupBox11.Controls.Add(this.label138);
            this.groupBox11.Controls.Add(this.cmbProdCOFINSSTTipoCalc);
            this.groupBox11.Controls.Add(this.label140);
            this.groupBox11.Controls.Add(this.txtProdCOFINSSTBC);
            this.groupBox11.Location = new System.Drawing.Point(6, 128);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(844, 107);
            this.groupBox11.TabIndex = 6;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "COFINS ST";
            // 
            // label133
            // 
            this.label133.AutoSize = true;
            this.label133.Location = new System.Drawing.Point(477, 58);
            this.label133.Name = "label133";
            this.label133.Size = new System.Drawing.Size(105, 13);
            this.label133.TabIndex = 57;
            this.label133.Text = "Valor do COFINS ST";
            // 
            // txtProdCOFINSSTValor
            // 
            this.txtProdCOFINSSTValor.Location = new System.Drawing.Point(585, 55);
            this.txtProdCOFINSSTValor.Name = "txtProdCOFINSSTValor";
            this.txtProdCOFINSSTValor.Size = new System.Drawing.Size(119, 20);
            this.txtProdCOFINSSTValor.TabIndex = 56;
            // 
            // label134
            // 
            this.label134.AutoSize = true;
            this.label134.Location = new System.Drawing.Point(241, 84);
            this.label134.Name = "label134";
            this.label134.Size = new System.Drawing.Size(104, 13);
            this.label134.TabIndex = 55;
            this.label134.Text = "Quantidade Vendida";
            // 
            // txtProdCOFINSSTQtd
            // 
            this.txtProdCOFINSSTQtd.Location = new System.Drawing.Point(349, 81);
            this.txtProdCOFINSSTQtd.Name = "txtProdCOFINSSTQtd";
            this.txtProdCOFINSSTQtd.Size = new System.Drawing.Size(119, 20);
            this.txtProdCOFINSSTQtd.TabIndex = 54;
            // 
            // label135
            // 
            this.label135.AutoSize = true;
            this.label135.Location = new System.Drawing.Point(241, 58);
            this.label135.Name = "label135";
            this.label135.Size = new System.Drawing.Size(81, 13);
            this.label135.TabIndex = 53;
            this.label135.Text = "Aliquota (Reais)";
            // 
            // txtProdCOFINSSTAliqReais
            // 
            this.txtProdCOFINSSTAliqReais.Location = new System.Drawing.Point(349, 55);
            this.txtProdCOFINSSTAliqReais.Name = "txtProdCOFINSSTAliqReais";
            this.txtProdCOFINSSTAliqReais.Size = new System.Drawing.Size(119, 20);
            this.txtProdCOFINSSTAliqReais.TabIndex = 52;
            // 
            // label136
            // 
            this.label136.AutoSize = true;
            this.label136.Location = new System.Drawing.Point(6, 84);
            this.label136.Name = "label136";
            this.label136.Size = new System.Drawing.Size(105, 13);
            this.label136.TabIndex = 51;
            this.label136.Text = "Aliquota (Percentual)";
            // 
            // txtProdCOFINSSTAliqPerc
            // 
            this.txtProdCOFINSSTAliqPerc.Location = new System.Drawing.Point(114, 81);
            this.txtProdCOFINSSTAliqPerc.Name = "txtProdCOFINSSTAliqPerc";
            this.txtProdCOFINSSTAliqPerc.Size = new System.Drawing.Size(119, 20);
            this.txtProdCOFINSSTAliqPerc.TabIndex = 50;
            // 
            // label138
            // 
            this.label138.AutoSize = true;
            this.label138.Location = new System.Drawing.Point(6, 31);
            this.label138.Name = "label138";
            this.label138.Size = new System.Drawing.Size(81, 13);
            this.label138.TabIndex = 49;
            this.label138.Text = "Tipo de Calculo";
            // 
            // cmbProdCOFINSSTTipoCalc
            // 
            this.cmbProdCOFINSSTTipoCalc.FormattingEnabled = true;
            this.cmbProdCOFINSSTTipoCalc.Items.AddRange(new object[] {
            "Percentual",
            "Em Valor"});
            this.cmbProdCOFINSSTTipoCalc.Location = new System.Drawing.Point(114, 28);
            this.cmbProdCOFINSSTTipoCalc.Name = "cmbProdCOFINSSTTipoCalc";
            this.cmbProdCOFINSSTTipoCalc.Size = new System.Drawing.Size(119, 21);
            this.cmbProdCOFINSSTTipoCalc.TabIndex = 48;
            // 
            // label140
            // 
            this.label140.AutoSize = true;
            this.label140.Location = new System.Drawing.Point(6, 58);
            this.label140.Name = "label140";
            this.label140.Size = new System.Drawing.Size(100, 13);
            this.label140.TabIndex = 47;
            this.label140.Text = "Valor de Base Calc.";
            // 
            // txtProdCOFINSSTBC
            // 
            this.txtProdCOFINSSTBC.Location = new System.Drawing.Point(114, 55);
            this.txtProdCOFINSSTBC.Name = "txtProdCOFINSSTBC";
            this.txtProdCOFINSSTBC.Size = new System.Drawing.Size(119, 20);
            this.txtProdCOFINSSTBC.TabIndex = 46;
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.label132);
            this.groupBox12.Controls.Add(this.txtProdCOFINSValor);
            this.groupBox12.Controls.Add(this.label130);
            this.groupBox12.Controls.Add(this.txtProdCOFINSQtd);
            this.groupBox12.Controls.Add(this.label131);
            this.groupBox12.Controls.Add(this.txtProdCOFINSAliqReais);
            this.groupBox12.Controls.Add(this.label129);
            this.groupBox12.Controls.Add(this.txtProdCOFINSAliqPerc);
            this.groupBox12.Controls.Add(this.label128);
            this.groupBox12.Controls.Add(this.cmbProdCOFINSTipoCalc);
            this.groupBox12.Controls.Add(this.label137);
            this.groupBox12.Controls.Add(this.cmbProdCOFINSSitTribu);
            this.groupBox12.Controls.Add(this.label139);
            this.groupBox12.Controls.Add(this.txtProdCOFINSBC);
            this.groupBox12.Location = new System.Drawing.Point(6, 6);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(844, 116);
            this.groupBox12.TabIndex = 5;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "COFINS";
            // 
            // label132
            // 
            this.label132.AutoSize = true;
            this.label132.Location = new System.Drawing.Point(477, 68);
            this.label132.Name = "label132";
            this.label132.Size = new System.Drawing.Size(88, 13);
            this.label132.TabIndex = 45;
            this.label132.Text = "Valor do COFINS";
            // 
            // txtProdCOFINSValor
            // 
            this.txtProdCOFINSValor.Location = new System.Drawing.Point(585, 65);
            this.txtProdCOFINSValor.Name = "txtProdCOFINSValor";
            this.txtProdCOFINSValor.Size = new System.Drawing.Size(119, 20);
            this.txtProdCOFINSValor.TabIndex = 44;
            // 
            // label130
            // 
            this.label130.AutoSize = true;
            this.label130.Location = new System.Drawing.Point(241, 94);
            this.label130.Name = "label130";
            this.label130.Size = new System.Drawing.Size(104, 13);
            this.label130.TabIndex = 43;
            this.label130.Text = "Quantidade Vendida";
            // 
            // txtProdCOFINSQtd
            // 
            this.txtProdCOFINSQtd.Location = new System.Drawing.Point(349, 91);
            this.txtProdCOFINSQtd.Name = "txtProdCOFINSQtd";
            this.txtProdCOFINSQtd.Size = new System.Drawing.Size(119, 20);
            this.txtProdCOFINSQtd.TabIndex = 42;
            // 
            // label131
            // 
            this.label131.AutoSize = true;
            this.label131.Location = new System.Drawing.Point(241, 68);
            this.label131.Name = "label131";
            this.label131.Size = new System.Drawing.Size(81, 13);
            this.label131.TabIndex = 41;
            this.label131.Text = "Aliquota (Reais)";
            // 
            // txtProdCOFINSAliqReais
            // 
            this.txtProdCOFINSAliqReais.Location = new System.Drawing.Point(349, 65);
            this.txtProdCOFINSAliqReais.Name = "txtProdCOFINSAliqReais";
            this.txtProdCOFINSAliqReais.Size = new System.Drawing.Size(119, 20);
            this.txtProdCOFINSAliqReais.TabIndex = 40;
            // 
            // label129
            // 
            this.label129.AutoSize = true;
            this.label129.Location = new System.Drawing.Point(6, 94);
            this.label129.Name = "label129";
            this.label129.Size = new System.Drawing.Size(105, 13);
            this.label129.TabIndex = 39;
            this.label129.Text = "Aliquota (Percentual)";
            // 
            // txtProdCOFINSAliqPerc
            // 
            this.txtProdCOFINSAliqPerc.Location = new System.Drawing.Point(114, 91);
            this.txtProdCOFINSAliqPerc.Name = "txtProdCOFINSAliqPerc";
            this.txtProdCOFINSAliqPerc.Size = new System.Drawing.Size(119, 20);
            this.txtProdCOFINSAliqPerc.TabIndex = 38;
            // 
            // label128
            // 
            this.label128.AutoSize = true;
            this.label128.Location = new System.Drawing.Point(6, 41);
            this.label128.Name = "label128";
            this.label128.Size = new System.Drawing.Size(81, 13);
            this.label128.TabIndex = 37;
            this.label128.Text = "Tipo de Calculo";
            // 
            // cmbProdCOFINSTipoCalc
            // 
            this.cmbProdCOFINSTipoCalc.FormattingEnabled = true;
            this.cmbProdCOFINSTipoCalc.Items.AddRange(new object[] {
            "Percentual",
            "Em Valor"});
            this.cmbProdCOFINSTipoCalc.Location = new System.Drawing.Point(114, 38);
            this.cmbProdCOFINSTipoCalc.Name = "cmbProdCOFINSTipoCalc";
            this.cmbProdCOFINSTipoCalc.Size = new System.Drawing.Size(119, 21);
            this.cmbProdCOFINSTipoCalc.TabIndex = 36;
            // 
            // label137
            // 
            this.label137.AutoSize = true;
            this.label137.Location = new System.Drawing.Point(6, 15);
            this.label137.Name = "label137";
            this.label137.Size = new System.Drawing.Size(96, 13);
            this.label137.TabIndex = 35;
            this.label137.Text = "Situação Tributaria";
            // 
            // cmbProdCOFINSSitTribu
            // 
            this.cmbProdCOFINSSitTribu.FormattingEnabled = true;
            this.cmbProdCOFINSSitTribu.Items.AddRange(new object[] {
            "01\tOperação Tributável (base de cálculo = valor da operação alíquota normal (cumulativo/não cumulativo))",
            "02\tOperação Tributável (base de cálculo = valor da operação (alíquota diferenciada))",
            "03\tOperação Tributável (base de cálculo = quantidade vendida x alíquota por unidade de produto)",
            "04\tOperação Tributável (tributação monofásica (alíquota zero))",
            "06\tOperação Tributável (alíquota zero)",
            "07\tOperação Isenta da Contribuição",
            "08\tOperação Sem Incidência da Contribuição",
            "09\tOperação com Suspensão da Contribuição",
            "99\tOutras operações"});
            this.cmbProdCOFINSSitTribu.Location = new System.Drawing.Point(114, 12);
            this.cmbProdCOFINSSitTribu.Name = "cmbProdCOFINSSitTribu";
            this.cmbProdCOFINSSitTribu.Size = new System.Drawing.Size(724, 21);
            this.cmbProdCOFINSSitTribu.TabIndex = 34;
            this.cmbProdCOFINSSitTribu.Text = "08\tOperação Sem Incidência da Contribuição";
            // 
            // label139
            // 
            this.label139.AutoSize = true;
            this.label139.Location = new System.Drawing.Point(6, 68);
            this.label139.Name = "label139";
            this.label139.Size = new System.Drawing.Size(100, 13);
            this.label139.TabIndex = 19;
            this.label139.Text = "Valor de Base Calc.";
            // 
            // txtProdCOFINSBC
            // 
            this.txtProdCOFINSBC.Location = new System.Drawing.Point(114, 65);
            this.txtProdCOFINSBC.Name = "txtProdCOFINSBC";
            this.txtProdCOFINSBC.Size = new System.Drawing.Size(119, 20);
            this.txtProdCOFINSBC.TabIndex = 18;
            // 
            // tpProdISSQN
            // 
            this.tpProdISSQN.Controls.Add(this.label126);
            this.tpProdISSQN.Controls.Add(this.txtProdISSQNMunicipio);
            this.tpProdISSQN.Controls.Add(this.label127);
            this.tpProdISSQN.Controls.Add(this.cmbProdISSQNUF);
            this.tpProdISSQN.Controls.Add(this.label122);
            this.tpProdISSQN.Controls.Add(this.txtProdISSQNValor);
            this.tpProdISSQN.Controls.Add(this.label123);
            this.tpProdISSQN.Controls.Add(this.txtProdISSQNListaServ);
            this.tpProdISSQN.Controls.Add(this.label124);
            this.tpProdISSQN.Controls.Add(this.txtProdISSQNAliquota);
            this.tpProdISSQN.Controls.Add(this.label125);
            this.tpProdISSQN.Controls.Add(this.txtProdISSQNBC);
            this.tpProdISSQN.Location = new System.Drawing.Point(4, 22);
            this.tpProdISSQN.Name = "tpProdISSQN";
            this.tpProdISSQN.Padding = new System.Windows.Forms.Padding(3);
            this.tpProdISSQN.Size = new System.Drawing.Size(856, 250);
            this.tpProdISSQN.TabIndex = 4;
            this.tpProdISSQN.Text = "ISSQN";
            this.tpProdISSQN.UseVisualStyleBackColor = true;
            // 
            // label126
            // 
            this.label126.AutoSize = true;
            this.label126.Location = new System.Drawing.Point(103, 129);
            this.label126.Name = "label126";
            this.label126.Size = new System.Drawing.Size(122, 13);
            this.label126.TabIndex = 39;
            this.label126.Text = "Municipio de Ocorrencia";
            // 
            // txtProdISSQNMunicipio
            // 
            this.txtProdISSQNMunicipio.Location = new System.Drawing.Point(106, 145);
            this.txtProdISSQNMunicipio.Name = "txtProdISSQNMunicipio";
            this.txtProdISSQNMunicipio.Size = new System.Drawing.Size(336, 20);
            this.txtProdISSQNMunicipio.TabIndex = 38;
            // 
            // label127
            // 
            this.label127.AutoSize = true;
            this.label127.Location = new System.Drawing.Point(6, 129);
            this.label127.Name = "label127";
            this.label127.Size = new System.Drawing.Size(21, 13);
            this.label127.TabIndex = 37;
            this.label127.Text = "UF";
            // 
            // cmbProdISSQNUF
            // 
            this.cmbProdISSQNUF.FormattingEnabled = true;
            this.cmbProdISSQNUF.Items.AddRange(new object[] {
            "AC",
            "AL",
            "AM",
            "AP",
            "BA",
            "CE",
            "DF",
            "ES",
            "GO",
            "MA",
            "MG",
            "MS",
            "MT",
            "PA",
            "PB",
            "PE",
            "PI",
            "PR",
            "RJ",
            "RN",
            "RO",
            "RR",
            "RS",
            "SC",
            "SE",
            "SP",
            "TO"});
            this.cmbProdISSQNUF.Location = new System.Drawing.Point(6, 144);
            this.cmbProdISSQNUF.Name = "cmbProdISSQNUF";
            this.cmbProdISSQNUF.Size = new System.Drawing.Size(83, 21);
            this.cmbProdISSQNUF.TabIndex = 36;
            // 
            // label122
            // 
            this.label122.AutoSize = true;
            this.label122.Location = new System.Drawing.Point(457, 129);
            this.label122.Name = "label122";
            this.label122.Size = new System.Drawing.Size(82, 13);
            this.label122.TabIndex = 35;
            this.label122.Text = "Valor do ISSQN";
            // 
            // txtProdISSQNValor
            // 
            this.txtProdISSQNValor.Location = new System.Drawing.Point(460, 145);
            this.txtProdISSQNValor.Name = "txtProdISSQNValor";
            this.txtProdISSQNValor.Size = new System.Drawing.Size(183, 20);
            this.txtProdISSQNValor.TabIndex = 34;
            // 
            // label123
            // 
            this.label123.AutoSize = true;
            this.label123.Location = new System.Drawing.Point(6, 90);
            this.label123.Name = "label123";
            this.label123.Size = new System.Drawing.Size(83, 13);
            this.label123.TabIndex = 33;
            this.label123.Text = "Lista de Serviço";
            // 
            // txtProdISSQNListaServ
            // 
            this.txtProdISSQNListaServ.Location = new System.Drawing.Point(9, 106);
            this.txtProdISSQNListaServ.Name = "txtProdISSQNListaServ";
            this.txtProdISSQNListaServ.Size = new System.Drawing.Size(634, 20);
            this.txtProdISSQNListaServ.TabIndex = 32;
            // 
            // label124
            // 
            this.label124.AutoSize = true;
            this.label124.Location = new System.Drawing.Point(6, 51);
            this.label124.Name = "label124";
            this.label124.Size = new System.Drawing.Size(45, 13);
            this.label124.TabIndex = 31;
            this.label124.Text = "Aliquota";
            // 
            // txtProdISSQNAliquota
            // 
            this.txtProdISSQNAliquota.Location = new System.Drawing.Point(9, 67);
            this.txtProdISSQNAliquota.Name = "txtProdISSQNAliquota";
            this.txtProdISSQNAliquota.Size = new System.Drawing.Size(183, 20);
            this.txtProdISSQNAliquota.TabIndex = 30;
            // 
            // label125
            // 
            this.label125.AutoSize = true;
            this.label125.Location = new System.Drawing.Point(6, 12);
            this.label125.Name = "label125";
            this.label125.Size = new System.Drawing.Size(126, 13);
            this.label125.TabIndex = 29;
            this.label125.Text = "Valor de Base de Calculo";
            // 
            // txtProdISSQNBC
            // 
            this.txtProdISSQNBC.Location = new System.Drawing.Point(9, 28);
            this.txtProdISSQNBC.Name = "txtProdISSQNBC";
            this.txtProdISSQNBC.Size = new System.Drawing.Size(183, 20);
            this.txtProdISSQNBC.TabIndex = 28;
            // 
            // tpProdImposto
            // 
            this.tpProdImposto.Controls.Add(this.label118);
            this.tpProdImposto.Controls.Add(this.ProdImpostoImpostoImportacao);
            this.tpProdImposto.Controls.Add(this.label119);
            this.tpProdImposto.Controls.Add(this.ProdImpostoIOF);
            this.tpProdImposto.Controls.Add(this.label120);
            this.tpProdImposto.Controls.Add(this.ProdImpostoDespesaAduaneiras);
            this.tpProdImposto.Controls.Add(this.label121);
            this.tpProdImposto.Controls.Add(this.txtProdImpostoBC);
            this.tpProdImposto.Location = new System.Drawing.Point(4, 22);
            this.tpProdImposto.Name = "tpProdImposto";
            this.tpProdImposto.Padding = new System.Windows.Forms.Padding(3);
            this.tpProdImposto.Size = new System.Drawing.Size(856, 250);
            this.tpProdImposto.TabIndex = 5;
            this.tpProdImposto.Text = "Imposto de Importação";
            this.tpProdImposto.UseVisualStyleBackColor = true;
            // 
            // label118
            // 
            this.label118.AutoSize = true;
            this.label118.Location = new System.Drawing.Point(16, 135);
            this.label118.Name = "label118";
            this.label118.Size = new System.Drawing.Size(142, 13);
            this.label118.TabIndex = 27;
            this.label118.Text = "Valor Imposto de Importação";
            // 
            // ProdImpostoImpostoImportacao
            // 
            this.ProdImpostoImpostoImportacao.Location = new System.Drawing.Point(19, 151);
            this.ProdImpostoImpostoImportacao.Name = "ProdImpostoImpostoImportacao";
            this.ProdImpostoImpostoImportacao.Size = new System.Drawing.Size(183, 20);
            this.ProdImpostoImpostoImportacao.TabIndex = 26;
            // 
            // label119
            // 
            this.label119.AutoSize = true;
            this.label119.Location = new System.Drawing.Point(16, 96);
            this.label119.Name = "label119";
            this.label119.Size = new System.Drawing.Size(75, 13);
            this.label119.TabIndex = 25;
            this.label119.Text = "ValorTotal IOF";
            // 
            // ProdImpostoIOF
            // 
            this.ProdImpostoIOF.Location = new System.Drawing.Point(19, 112);
            this.ProdImpostoIOF.Name = "ProdImpostoIOF";
            this.ProdImpostoIOF.Size = new System.Drawing.Size(183, 20);
            this.ProdImpostoIOF.TabIndex = 24;
            // 
            // label120
            // 
            this.label120.AutoSize = true;
            this.label120.Location = new System.Drawing.Point(16, 57);
            this.label120.Name = "label120";
            this.label120.Size = new System.Drawing.Size(150, 13);
            this.label120.TabIndex = 23;
            this.label120.Text = "Valor de despesas Aduaneiras";
            // 
            // ProdImpostoDespesaAduaneiras
            // 
            this.ProdImpostoDespesaAduaneiras.Location = new System.Drawing.Point(19, 73);
            this.ProdImpostoDespesaAduaneiras.Name = "ProdImpostoDespesaAduaneiras";
            this.ProdImpostoDespesaAduaneiras.Size = new System.Drawing.Size(183, 20);
            this.ProdImpostoDespesaAduaneiras.TabIndex = 22;
            // 
            // label121
            // 
            this.label121.AutoSize = true;
            this.label121.Location = new System.Drawing.Point(16, 18);
            this.label121.Name = "label121";
            this.label121.Size = new System.Drawing.Size(126, 13);
            this.label121.TabIndex = 21;
            this.label121.Text = "Valor de Base de Calculo";
            // 
            // txtProdImpostoBC
            // 
            this.txtProdImpostoBC.Location = new System.Drawing.Point(19, 34);
            this.txtProdImpostoBC.Name = "txtProdImpostoBC";
            this.txtProdImpostoBC.Size = new System.Drawing.Size(183, 20);
            this.txtProdImpostoBC.TabIndex = 20;
            // 
            // tpProdInfoAdd
            // 
            this.tpProdInfoAdd.Controls.Add(this.txtProdInfoAdd);
            this.tpProdInfoAdd.Location = new System.Drawing.Point(4, 22);
            this.tpProdInfoAdd.Name = "tpProdInfoAdd";
            this.tpProdInfoAdd.Padding = new System.Windows.Forms.Padding(3);
            this.tpProdInfoAdd.Size = new System.Drawing.Size(876, 288);
            this.tpProdInfoAdd.TabIndex = 2;
            this.tpProdInfoAdd.Text = "Informações Adicionais";
            this.tpProdInfoAdd.UseVisualStyleBackColor = true;
            // 
            // txtProdInfoAdd
            // 
            this.txtProdInfoAdd.Location = new System.Drawing.Point(9, 6);
            this.txtProdInfoAdd.Multiline = true;
            this.txtProdInfoAdd.Name = "txtProdInfoAdd";
            this.txtProdInfoAdd.Size = new System.Drawing.Size(858, 120);
            this.txtProdInfoAdd.TabIndex = 13;
            // 
            // tabPage8
            // 
            this.tabPage8.Controls.Add(this.panel8);
            this.tabPage8.Controls.Add(this.panel9);
            this.tabPage8.Location = new System.Drawing.Point(4, 22);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage8.Size = new System.Drawing.Size(876, 288);
            this.tabPage8.TabIndex = 3;
            this.tabPage8.Text = "Declaração de Importação";
            this.tabPage8.UseVisualStyleBackColor = true;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.btnSaveProdDeclaraItem);
            this.panel8.Controls.Add(this.cmbProdImportItens);
            this.panel8.Controls.Add(this.label178);
            this.panel8.Controls.Add(this.txtProdImportItensdata);
            this.panel8.Controls.Add(this.label182);
            this.panel8.Controls.Add(this.txtProdImportItens);
            this.panel8.Controls.Add(this.label184);
            this.panel8.Controls.Add(this.label181);
            this.panel8.Controls.Add(this.txtProdImportItensCodExport);
            this.panel8.Controls.Add(this.label183);
            this.panel8.Controls.Add(this.txtProdImportItensDataRegistro);
            this.panel8.Controls.Add(this.label185);
            this.panel8.Controls.Add(this.txtProdImportItensNunDI);
            this.panel8.Controls.Add(this.panel7);
            this.panel8.Location = new System.Drawing.Point(6, 102);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(858, 180);
            this.panel8.TabIndex = 65;
            // 
            // btnSaveProdDeclaraItem
            // 
            this.btnSaveProdDeclaraItem.Location = new System.Drawing.Point(760, 26);
            this.btnSaveProdDeclaraItem.Name = "btnSaveProdDeclaraItem";
            this.btnSaveProdDeclaraItem.Size = new System.Drawing.Size(75, 23);
            this.btnSaveProdDeclaraItem.TabIndex = 90;
            this.btnSaveProdDeclaraItem.Text = "Salvar";
            this.btnSaveProdDeclaraItem.UseVisualStyleBackColor = true;
            // 
            // cmbProdImportItens
            // 
            this.cmbProdImportItens.FormattingEnabled = true;
            this.cmbProdImportItens.Items.AddRange(new object[] {
            "AC",
            "AL",
            "AM",
            "AP",
            "BA",
            "CE",
            "DF",
            "ES",
            "GO",
            "MA",
            "MG",
            "MS",
            "MT",
            "PA",
            "PB",
            "PE",
            "PI",
            "PR",
            "RJ",
            "RN",
            "RO",
            "RR",
            "RS",
            "SC",
            "SE",
            "SP",
            "TO"});
            this.cmbProdImportItens.Location = new System.Drawing.Point(92, 32);
            this.cmbProdImportItens.Name = "cmbProdImportItens";
            this.cmbProdImportItens.Size = new System.Drawing.Size(83, 21);
            this.cmbProdImportItens.TabIndex = 89;
            // 
            // label178
            // 
            this.label178.AutoSize = true;
            this.label178.Location = new System.Drawing.Point(516, 36);
            this.label178.Name = "label178";
            this.label178.Size = new System.Drawing.Size(30, 13);
            this.label178.TabIndex = 88;
            this.label178.Text = "Data";
            // 
            // txtProdImportItensdata
            // 
            this.txtProdImportItensdata.Location = new System.Drawing.Point(563, 33);
            this.txtProdImportItensdata.Name = "txtProdImportItensdata";
            this.txtProdImportItensdata.Size = new System.Drawing.Size(145, 20);
            this.txtProdImportItensdata.TabIndex = 87;
            // 
            // label182
            // 
            this.label182.AutoSize = true;
            this.label182.Location = new System.Drawing.Point(241, 36);
            this.label182.Name = "label182";
            this.label182.Size = new System.Drawing.Size(33, 13);
            this.label182.TabIndex = 86;
            this.label182.Text = "Local";
            // 
            // txtProdImportItens
            // 
            this.txtProdImportItens.Location = new System.Drawing.Point(322, 32);
            this.txtProdImportItens.Name = "txtProdImportItens";
            this.txtProdImportItens.Size = new System.Drawing.Size(138, 20);
            this.txtProdImportItens.TabIndex = 85;
            // 
            // label184
            // 
            this.label184.AutoSize = true;
            this.label184.Location = new System.Drawing.Point(24, 36);
            this.label184.Name = "label184";
            this.label184.Size = new System.Drawing.Size(21, 13);
            this.label184.TabIndex = 84;
            this.label184.Text = "UF";
            // 
            // label181
            // 
            this.label181.AutoSize = true;
            this.label181.Location = new System.Drawing.Point(476, 9);
            this.label181.Name = "label181";
            this.label181.Size = new System.Drawing.Size(83, 13);
            this.label181.TabIndex = 74;
            this.label181.Text = "Cod. Esportador";
            // 
            // txtProdImportItensCodExport
            // 
            this.txtProdImportItensCodExport.Location = new System.Drawing.Point(563, 6);
            this.txtProdImportItensCodExport.Name = "txtProdImportItensCodExport";
            this.txtProdImportItensCodExport.Size = new System.Drawing.Size(145, 20);
            this.txtProdImportItensCodExport.TabIndex = 73;
            // 
            // label183
            // 
            this.label183.AutoSize = true;
            this.label183.Location = new System.Drawing.Point(241, 9);
            this.label183.Name = "label183";
            this.label183.Size = new System.Drawing.Size(75, 13);
            this.label183.TabIndex = 70;
            this.label183.Text = "Data Registro ";
            // 
            // txtProdImportItensDataRegistro
            // 
            this.txtProdImportItensDataRegistro.Location = new System.Drawing.Point(322, 6);
            this.txtProdImportItensDataRegistro.Name = "txtProdImportItensDataRegistro";
            this.txtProdImportItensDataRegistro.Size = new System.Drawing.Size(138, 20);
            this.txtProdImportItensDataRegistro.TabIndex = 69;
            // 
            // label185
            // 
            this.label185.AutoSize = true;
            this.label185.Location = new System.Drawing.Point(10, 9);
            this.label185.Name = "label185";
            this.label185.Size = new System.Drawing.Size(76, 13);
            this.label185.TabIndex = 66;
            this.label185.Text = "N° DI/DSI/DA";
            // 
            // txtProdImportItensNunDI
            // 
            this.txtProdImportItensNunDI.Location = new System.Drawing.Point(92, 6);
            this.txtProdImportItensNunDI.Name = "txtProdImportItensNunDI";
            this.txtProdImportItensNunDI.Size = new System.Drawing.Size(137, 20);
            this.txtProdImportItensNunDI.TabIndex = 65;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.label187);
            this.panel7.Controls.Add(this.ProdImportItensCodFabricante);
            this.panel7.Controls.Add(this.label186);
            this.panel7.Controls.Add(this.ProdImportItensDesconto);
            this.panel7.Controls.Add(this.gvProdImportItensAdicoes);
            this.panel7.Controls.Add(this.button22);
            this.panel7.Controls.Add(this.button23);
            this.panel7.Controls.Add(this.button24);
            this.panel7.Controls.Add(this.label177);
            this.panel7.Controls.Add(this.txtProdImportItensNumero);
            this.panel7.Location = new System.Drawing.Point(3, 57);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(844, 117);
            this.panel7.TabIndex = 64;
            // 
            // label187
            // 
            this.label187.AutoSize = true;
            this.label187.Location = new System.Drawing.Point(415, 8);
            this.label187.Name = "label187";
            this.label187.Size = new System.Drawing.Size(82, 13);
            this.label187.TabIndex = 71;
            this.label187.Text = "Cod. Fabricante";
            // 
            // ProdImportItensCodFabricante
            // 
            this.ProdImportItensCodFabricante.Location = new System.Drawing.Point(503, 5);
            this.ProdImportItensCodFabricante.Name = "ProdImportItensCodFabricante";
            this.ProdImportItensCodFabricante.Size = new System.Drawing.Size(91, 20);
            this.ProdImportItensCodFabricante.TabIndex = 70;
            // 
            // label186
            // 
            this.label186.AutoSize = true;
            this.label186.Location = new System.Drawing.Point(214, 8);
            this.label186.Name = "label186";
            this.label186.Size = new System.Drawing.Size(53, 13);
            this.label186.TabIndex = 69;
            this.label186.Text = "Desconto";
            // 
            // ProdImportItensDesconto
            // 
            this.ProdImportItensDesconto.Location = new System.Drawing.Point(273, 5);
            this.ProdImportItensDesconto.Name = "ProdImportItensDesconto";
            this.ProdImportItensDesconto.Size = new System.Drawing.Size(91, 20);
            this.ProdImportItensDesconto.TabIndex = 68;
            // 
            // gvProdImportItensAdicoes
            // 
            this.gvProdImportItensAdicoes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvProdImportItensAdicoes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn7});
            this.gvProdImportItensAdicoes.Location = new System.Drawing.Point(3, 53);
            this.gvProdImportItensAdicoes.Name = "gvProdImportItensAdicoes";
            this.gvProdImportItensAdicoes.Size = new System.Drawing.Size(829, 59);
            this.gvProdImportItensAdicoes.TabIndex = 67;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.HeaderText = "Column1";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            // 
            // button22
            // 
            this.button22.Location = new System.Drawing.Point(164, 28);
            this.button22.Name = "button22";
            this.button22.Size = new System.Drawing.Size(75, 23);
            this.button22.TabIndex = 66;
            this.button22.Text = "Excluir";
            this.button22.UseVisualStyleBackColor = true;
            // 
            // button23
            // 
            this.button23.Location = new System.Drawing.Point(83, 28);
            this.button23.Name = "button23";
            this.button23.Size = new System.Drawing.Size(75, 23);
            this.button23.TabIndex = 65;
            this.button23.Text = "Editar";
            this.button23.UseVisualStyleBackColor = true;
            // 
            // button24
            // 
            this.button24.Location = new System.Drawing.Point(2, 28);
            this.button24.Name = "button24";
            this.button24.Size = new System.Drawing.Size(75, 23);
            this.button24.TabIndex = 64;
            this.button24.Text = "Incluir";
            this.button24.UseVisualStyleBackColor = true;
            // 
            // label177
            // 
            this.label177.AutoSize = true;
            this.label177.Location = new System.Drawing.Point(6, 8);
            this.label177.Name = "label177";
            this.label177.Size = new System.Drawing.Size(44, 13);
            this.label177.TabIndex = 63;
            this.label177.Text = "Numero";
            // 
            // txtProdImportItensNumero
            // 
            this.txtProdImportItensNumero.Location = new System.Drawing.Point(56, 5);
            this.txtProdImportItensNumero.Name = "txtProdImportItensNumero";
            this.txtProdImportItensNumero.Size = new System.Drawing.Size(91, 20);
            this.txtProdImportItensNumero.TabIndex = 62;
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.gvProdImport);
            this.panel9.Controls.Add(this.button25);
            this.panel9.Controls.Add(this.button26);
            this.panel9.Controls.Add(this.button27);
            this.panel9.Location = new System.Drawing.Point(6, 8);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(858, 88);
            this.panel9.TabIndex = 64;
            // 
            // gvProdImport
            // 
            this.gvProdImport.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvProdImport.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn8});
            this.gvProdImport.Location = new System.Drawing.Point(3, 28);
            this.gvProdImport.Name = "gvProdImport";
            this.gvProdImport.Size = new System.Drawing.Size(852, 53);
            this.gvProdImport.TabIndex = 65;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.HeaderText = "Column1";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            // 
            // button25
            // 
            this.button25.Location = new System.Drawing.Point(168, 3);
            this.button25.Name = "button25";
            this.button25.Size = new System.Drawing.Size(75, 23);
            this.button25.TabIndex = 64;
            this.button25.Text = "Excluir";
            this.button25.UseVisualStyleBackColor = true;
            // 
            // button26
            // 
            this.button26.Location = new System.Drawing.Point(87, 3);
            this.button26.Name = "button26";
            this.button26.Size = new System.Drawing.Size(75, 23);
            this.button26.TabIndex = 63;
            this.button26.Text = "Editar";
            this.button26.UseVisualStyleBackColor = true;
            // 
            // button27
            // 
            this.button27.Location = new System.Drawing.Point(6, 3);
            this.button27.Name = "button27";
            this.button27.Size = new System.Drawing.Size(75, 23);
            this.button27.TabIndex = 62;
            this.button27.Text = "Incluir";
            this.button27.UseVisualStyleBackColor = true;
            // 
            // btnSalvar
            // 
            this.btnSalvar.Location = new System.Drawing.Point(366, 323);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new System.Drawing.Size(75, 23);
            this.btnSalvar.TabIndex = 2;
            this.btnSalvar.Text = "Salvar";
            this.btnSalvar.UseVisualStyleBackColor = true;
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnFechar.Location = new System.Drawing.Point(447, 323);
            this.btnFechar.Name = "btnFechar";
            this.btnFechar.Size = new System.Drawing.Size(75, 23);
            this.btnFechar.TabIndex = 3;
            this.btnFechar.Text = "Fechar";
            this.btnFechar.UseVisualStyleBackColor = true;
            this.btnFechar.Click += new System.EventHandler(this.btnFechar_Click);
            // 
            // frmContingenciaProduto
            // 
            this.AcceptButton = this.btnSalvar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnFechar;
            this.ClientSize = new System.Drawing.Size(889, 354);
            this.Controls.Add(this.btnFechar);
            this.Controls.Add(this.btnSalvar);
            this.Controls.Add(this.tcProdutos);
            this.Name = "frmContingenciaProduto";
            this.ShowIcon = false;
            this.Text = "Dados do Produto";
            this.Shown += new System.EventHandler(this.frmContingenciaProduto_Shown);
            this.tcProdutos.ResumeLayout(false);
            this.tpProdDados.ResumeLayout(false);
            this.tpProdDados.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabControl5.ResumeLayout(false);
            this.tbProdICMS.ResumeLayout(false);
            this.tbProdICMS.PerformLayout();
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            this.tpProdIPI.ResumeLayout(false);
            this.tpProdIPI.PerformLayout();
            this.tpPIS.ResumeLayout(false);
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            this.tpProdCOFINS.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.tpProdISSQN.ResumeLayout(false);
            this.tpProdISSQN.PerformLayout();
            this.tpProdImposto.ResumeLayout(false);
            this.tpProdImposto.PerformLayout();
            this.tpProdInfoAdd.ResumeLayout(false);
            this.tpProdInfoAdd.PerformLayout();
            this.tabPage8.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvProdImportItensAdicoes)).EndInit();
            this.panel9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvProdImport)).EndInit();
            this.ResumeLayout(false);

		}

        private System.Windows.Forms.TabControl tcProdutos;
        private System.Windows.Forms.TabPage tpProdDados;
        private System.Windows.Forms.Label label206;
        private System.Windows.Forms.ComboBox cmbProdDadosProdutoEspecifico;
        private System.Windows.Forms.Label label205;
        private System.Windows.Forms.TextBox txtProdDadosValorTotalBruto;
        private System.Windows.Forms.Label label204;
        private System.Windows.Forms.TextBox txtProdDadosDesconto;
        private System.Windows.Forms.Label label203;
        private System.Windows.Forms.TextBox txtProdDadosTotSeguro;
        private System.Windows.Forms.Label label201;
        private System.Windows.Forms.TextBox txtProdDadosTotFrete;
        private System.Windows.Forms.Label label202;
        private System.Windows.Forms.TextBox textBox18;
        private System.Windows.Forms.Label label199;
        private System.Windows.Forms.TextBox txtProdDadosValorUnitTrib;
        private System.Windows.Forms.Label label200;
        private System.Windows.Forms.TextBox txtProdDadosValorUnitComercial;
        private System.Windows.Forms.Label label195;
        private System.Windows.Forms.TextBox txtProdDadosQtdTrib;
        private System.Windows.Forms.Label label198;
        private System.Windows.Forms.TextBox txtProdDadosQtdComercial;
        private System.Windows.Forms.Label label196;
        private System.Windows.Forms.TextBox txtProdDadosUnTrib;
        private System.Windows.Forms.Label label197;
        private System.Windows.Forms.TextBox txtProdDadosUnComercial;
        private System.Windows.Forms.Label label194;
        private System.Windows.Forms.TextBox txtProdDadosEXTIPI;
        private System.Windows.Forms.Label label191;
        private System.Windows.Forms.TextBox txtProdDadosGenero;
        private System.Windows.Forms.Label label192;
        private System.Windows.Forms.TextBox txtProdDadosNCM;
        private System.Windows.Forms.Label label193;
        private System.Windows.Forms.TextBox txtProdDados;
        private System.Windows.Forms.Label label190;
        private System.Windows.Forms.Label label189;
        private System.Windows.Forms.TextBox txtProdDadosEAN;
        private System.Windows.Forms.Label label188;
        private System.Windows.Forms.TextBox txtProdDadosCod;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TabControl tabControl5;
        private System.Windows.Forms.TabPage tbProdICMS;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.Label label173;
        private System.Windows.Forms.TextBox txtProdICMSSTPercRedBC;
        private System.Windows.Forms.Label label168;
        private System.Windows.Forms.TextBox txtProdICMSSTAliquo;
        private System.Windows.Forms.Label label169;
        private System.Windows.Forms.TextBox txtProdICMSSTPercValorAddBC;
        private System.Windows.Forms.Label label170;
        private System.Windows.Forms.TextBox txtProdICMSSTValor;
        private System.Windows.Forms.Label label171;
        private System.Windows.Forms.ComboBox cmbProdICMSSTModalidadeBC;
        private System.Windows.Forms.Label label172;
        private System.Windows.Forms.TextBox txtProdICMSSTValorBC;
        private System.Windows.Forms.GroupBox groupBox16;
        private System.Windows.Forms.Label label174;
        private System.Windows.Forms.TextBox txtProdICMSAliquo;
        private System.Windows.Forms.Label label175;
        private System.Windows.Forms.TextBox txtProdICMSPercRedBC;
        private System.Windows.Forms.Label label176;
        private System.Windows.Forms.TextBox txtProdICMSValor;
        private System.Windows.Forms.Label label179;
        private System.Windows.Forms.ComboBox cmbProdICMSModalidadeBC;
        private System.Windows.Forms.Label label180;
        private System.Windows.Forms.TextBox txtProdICMSValorBC;
        private System.Windows.Forms.Label label167;
        private System.Windows.Forms.ComboBox cmbProdICMSOrigem;
        private System.Windows.Forms.Label label166;
        private System.Windows.Forms.ComboBox cmbProdICMSSituTribu;
        private System.Windows.Forms.TabPage tpProdIPI;
        private System.Windows.Forms.Label label156;
        private System.Windows.Forms.TextBox txtProdIPIValor;
        private System.Windows.Forms.Label label164;
        private System.Windows.Forms.TextBox txtProdIPIQtdSelo;
        private System.Windows.Forms.Label label165;
        private System.Windows.Forms.TextBox txtProdIPICodSelo;
        private System.Windows.Forms.Label label163;
        private System.Windows.Forms.TextBox txtProdIPICnpjProdu;
        private System.Windows.Forms.Label label162;
        private System.Windows.Forms.TextBox txtProdIPICodEnquad;
        private System.Windows.Forms.Label label161;
        private System.Windows.Forms.TextBox txtProdIPIClasseEnquad;
        private System.Windows.Forms.Label label154;
        private System.Windows.Forms.TextBox txtProdIPIValorUnid;
        private System.Windows.Forms.Label label155;
        private System.Windows.Forms.TextBox txtProdIPIQtdUnidPadr;
        private System.Windows.Forms.Label label157;
        private System.Windows.Forms.TextBox txtProdIPIAliquo;
        private System.Windows.Forms.Label label158;
        private System.Windows.Forms.ComboBox cmbProdIPITipoCalc;
        private System.Windows.Forms.Label label159;
        private System.Windows.Forms.ComboBox cmbProdIPISitTribu;
        private System.Windows.Forms.Label label160;
        private System.Windows.Forms.TextBox txtProdIPIBC;
        private System.Windows.Forms.TabPage tpPIS;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.Label label141;
        private System.Windows.Forms.TextBox txtProdPISSTValor;
        private System.Windows.Forms.Label label142;
        private System.Windows.Forms.TextBox txtProdPISSTQtd;
        private System.Windows.Forms.Label label143;
        private System.Windows.Forms.TextBox txtProdPISSTAliqReais;
        private System.Windows.Forms.Label label144;
        private System.Windows.Forms.TextBox txtProdPISSTAliqPerc;
        private System.Windows.Forms.Label label145;
        private System.Windows.Forms.ComboBox cmbProdPISSTTipoCalc;
        private System.Windows.Forms.Label label146;
        private System.Windows.Forms.TextBox txtProdPISSTBC;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.Label label147;
        private System.Windows.Forms.TextBox txtProdPISValor;
        private System.Windows.Forms.Label label148;
        private System.Windows.Forms.TextBox txtProdPISQtd;
        private System.Windows.Forms.Label label149;
        private System.Windows.Forms.TextBox txtProdPISAliqReais;
        private System.Windows.Forms.Label label150;
        private System.Windows.Forms.TextBox txtProdPISAliqPerc;
        private System.Windows.Forms.Label label151;
        private System.Windows.Forms.ComboBox cmbProdPISTipoCalc;
        private System.Windows.Forms.Label label152;
        private System.Windows.Forms.ComboBox cmbProdPISSitTribu;
        private System.Windows.Forms.Label label153;
        private System.Windows.Forms.TextBox txtProdPISBC;
        private System.Windows.Forms.TabPage tpProdCOFINS;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.Label label133;
        private System.Windows.Forms.TextBox txtProdCOFINSSTValor;
        private System.Windows.Forms.Label label134;
        private System.Windows.Forms.TextBox txtProdCOFINSSTQtd;
        private System.Windows.Forms.Label label135;
        private System.Windows.Forms.TextBox txtProdCOFINSSTAliqReais;
        private System.Windows.Forms.Label label136;
        private System.Windows.Forms.TextBox txtProdCOFINSSTAliqPerc;
        private System.Windows.Forms.Label label138;
        private System.Windows.Forms.ComboBox cmbProdCOFINSSTTipoCalc;
        private System.Windows.Forms.Label label140;
        private System.Windows.Forms.TextBox txtProdCOFINSSTBC;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.Label label132;
        private System.Windows.Forms.TextBox txtProdCOFINSValor;
        private System.Windows.Forms.Label label130;
        private System.Windows.Forms.TextBox txtProdCOFINSQtd;
        private System.Windows.Forms.Label label131;
        private System.Windows.Forms.TextBox txtProdCOFINSAliqReais;
        private System.Windows.Forms.Label label129;
        private System.Windows.Forms.TextBox txtProdCOFINSAliqPerc;
        private System.Windows.Forms.Label label128;
        private System.Windows.Forms.ComboBox cmbProdCOFINSTipoCalc;
        private System.Windows.Forms.Label label137;
        private System.Windows.Forms.ComboBox cmbProdCOFINSSitTribu;
        private System.Windows.Forms.Label label139;
        private System.Windows.Forms.TextBox txtProdCOFINSBC;
        private System.Windows.Forms.TabPage tpProdISSQN;
        private System.Windows.Forms.Label label126;
        private System.Windows.Forms.TextBox txtProdISSQNMunicipio;
        private System.Windows.Forms.Label label127;
        private System.Windows.Forms.ComboBox cmbProdISSQNUF;
        private System.Windows.Forms.Label label122;
        private System.Windows.Forms.TextBox txtProdISSQNValor;
        private System.Windows.Forms.Label label123;
        private System.Windows.Forms.TextBox txtProdISSQNListaServ;
        private System.Windows.Forms.Label label124;
        private System.Windows.Forms.TextBox txtProdISSQNAliquota;
        private System.Windows.Forms.Label label125;
        private System.Windows.Forms.TextBox txtProdISSQNBC;
        private System.Windows.Forms.TabPage tpProdImposto;
        private System.Windows.Forms.Label label118;
        private System.Windows.Forms.TextBox ProdImpostoImpostoImportacao;
        private System.Windows.Forms.Label label119;
        private System.Windows.Forms.TextBox ProdImpostoIOF;
        private System.Windows.Forms.Label label120;
        private System.Windows.Forms.TextBox ProdImpostoDespesaAduaneiras;
        private System.Windows.Forms.Label label121;
        private System.Windows.Forms.TextBox txtProdImpostoBC;
        private System.Windows.Forms.TabPage tpProdInfoAdd;
        private System.Windows.Forms.TextBox txtProdInfoAdd;
        private System.Windows.Forms.TabPage tabPage8;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Button btnSaveProdDeclaraItem;
        private System.Windows.Forms.ComboBox cmbProdImportItens;
        private System.Windows.Forms.Label label178;
        private System.Windows.Forms.TextBox txtProdImportItensdata;
        private System.Windows.Forms.Label label182;
        private System.Windows.Forms.TextBox txtProdImportItens;
        private System.Windows.Forms.Label label184;
        private System.Windows.Forms.Label label181;
        private System.Windows.Forms.TextBox txtProdImportItensCodExport;
        private System.Windows.Forms.Label label183;
        private System.Windows.Forms.TextBox txtProdImportItensDataRegistro;
        private System.Windows.Forms.Label label185;
        private System.Windows.Forms.TextBox txtProdImportItensNunDI;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label label187;
        private System.Windows.Forms.TextBox ProdImportItensCodFabricante;
        private System.Windows.Forms.Label label186;
        private System.Windows.Forms.TextBox ProdImportItensDesconto;
        private System.Windows.Forms.DataGridView gvProdImportItensAdicoes;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.Button button22;
        private System.Windows.Forms.Button button23;
        private System.Windows.Forms.Button button24;
        private System.Windows.Forms.Label label177;
        private System.Windows.Forms.TextBox txtProdImportItensNumero;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.DataGridView gvProdImport;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.Button button25;
        private System.Windows.Forms.Button button26;
        private System.Windows.Forms.Button button27;
        private System.Windows.Forms.Button btnSalvar;
        private System.Windows.Forms.Button btnFechar;
        private System.Windows.Forms.MaskedTextBox txtCFOP;
    }
}

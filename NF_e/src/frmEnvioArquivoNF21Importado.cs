/*
 * Lets the user enter an invoice number range plus an issue month and year, checks the input, and
 * asks the server object for the matching model 21/22 notes. The constructor stores the companies
 * and the server and preselects today's month and year. Clicking Enviar validates both numbers and
 * their order, then passes them to ProcessoEnviar with the month converted by getMesInt.
 * ProcessoEnviar replaces _notas and closes the dialog only when something came back. Fechar trims
 * _notas before closing, so the caller sees at most two entries after cancelling.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NF_e.Properties;
using NF_e.ServidorNF2122;

namespace NF_e
{
	/// <summary>
	/// Dialog that searches model 21/22 invoices by number range and issue month and year and
	/// exposes the result in _notas.
	/// </summary>
	internal class frmEnvioArquivoNF21Importado : Form
	{
		/// <summary>
		/// Reads the title attribute of the running assembly; with none, or an empty one, it uses
		/// the CodeBase file name without its extension, e.g. a CodeBase ending in NF_e.exe gives
		/// "NF_e".
		/// </summary>
		public string AssemblyTitle
		{
			get
			{
				object[] customAttributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyTitleAttribute), false);
				bool num = customAttributes.Length == 0;
				string result;
				if (num)
				{
					result = Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
				}
				else
				{
					System.Reflection.AssemblyTitleAttribute assemblyTitleAttribute = (System.Reflection.AssemblyTitleAttribute)customAttributes[0];
					// An empty title falls back to the assembly file name, the same as when the
					// attribute is missing.
					bool flag = assemblyTitleAttribute.Title != "";
					if (flag)
					{
						result = assemblyTitleAttribute.Title;
					}
					else
					{
						result = Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
					}
				}
				return result;
			}
		}

		public string AssemblyVersion
		{
			get
			{
				// Comes from the assembly name's Version rather than from an attribute, so it
				// needs no fallback.
				return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
			}
		}

		public string AssemblyDescription
		{
			get
			{
				object[] customAttributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyDescriptionAttribute), false);
				bool num = customAttributes.Length == 0;
				string result;
				if (num)
				{
					result = "";
				}
				else
				{
					result = ((System.Reflection.AssemblyDescriptionAttribute)customAttributes[0]).Description;
				}
				return result;
			}
		}

		public string AssemblyProduct
		{
			get
			{
				object[] customAttributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false);
				bool num = customAttributes.Length == 0;
				string result;
				if (num)
				{
					result = "";
				}
				else
				{
					result = ((System.Reflection.AssemblyProductAttribute)customAttributes[0]).Product;
				}
				return result;
			}
		}

		public string AssemblyCopyright
		{
			get
			{
				object[] customAttributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyCopyrightAttribute), false);
				bool num = customAttributes.Length == 0;
				string result;
				if (num)
				{
					result = "";
				}
				else
				{
					result = ((System.Reflection.AssemblyCopyrightAttribute)customAttributes[0]).Copyright;
				}
				return result;
			}
		}

		public string AssemblyCompany
		{
			get
			{
				object[] customAttributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyCompanyAttribute), false);
				bool num = customAttributes.Length == 0;
				string result;
				if (num)
				{
					result = "";
				}
				else
				{
					result = ((System.Reflection.AssemblyCompanyAttribute)customAttributes[0]).Company;
				}
				return result;
			}
		}

		/// <summary>
		/// Both arguments are kept for later; _servidor must be non-null before Enviar is clicked,
		/// because ProcessoEnviar calls it without a check.
		/// </summary>
		public frmEnvioArquivoNF21Importado(emitentes emitentes, NF_e.ServidorNF2122.ServNF2122 servidor)
		{
			this.InitializeComponent();
			this._emitentes = emitentes;
			this._servidor = servidor;
			// Month items start at Janeiro in index 0, so month minus one selects the current
			// month.
			this.cmbMes.SelectedIndex = DateTime.Today.Month - 1;
			// If the current year is not among the listed years, no year is selected.
			this.cmbAno.SelectedItem = DateTime.Today.Year.ToString();
			// With no companies given, the company list stays unbound.
			bool flag = this._emitentes != null;
			if (flag)
			{
				this.cmbEmitente.DataSource = this._emitentes.Empresas;
				this.cmbEmitente.DisplayMember = "descricao";
			}
		}

		private void btnEnviar_Click(object sender, EventArgs e)
		{
			int num = 0;
			int num2 = 0;
			// TryParse rejects empty text, letters and values outside the int range, e.g.
			// "99999999999", so each bad field gets its own message before any server call.
			bool flag = !int.TryParse(this.txtNumero.Text, out num);
			if (flag)
			{
				MessageBox.Show("Numero Inicial Inválido!");
			}
			else
			{
				bool flag2 = !int.TryParse(this.txtNumeroFinal.Text, out num2);
				if (flag2)
				{
					MessageBox.Show("Numero Final Inválido!");
				}
				else
				{
					// Equal numbers are allowed and select a single invoice.
					bool flag3 = int.Parse(this.txtNumero.Text) > int.Parse(this.txtNumeroFinal.Text);
					// Parsing the texts again cannot throw here because both have already passed
					// TryParse with the same culture.
					if (flag3)
					{
						MessageBox.Show("Numero Inicial Não Pode ser Maior que o Numero Final!");
					}
					else
					{
						// The try covers the first-row lookup, the month and year reads and the
						// server call, so any of their failures ends in the message box below and
						// the dialog stays open.
						try
						{
							// The Diginota flag is true only when TipoNF21 in the first company
							// row is "Tormenix", the own notes. A null _emitentes or an unselected month
							// or year throws here, and the catch below reports it.
							this.ProcessoEnviar(num, num2, this._emitentes.Empresas.Rows[0]["TipoNF21"].ToString() == "Tormenix", this.getMesInt(this.cmbMes.SelectedItem.ToString()), int.Parse(this.cmbAno.SelectedItem.ToString()));
						}
						catch (Exception ex)
						{
							// string.Concat turns a null InnerException or TargetSite into empty
							// text, so the message is still built when they are missing.
							MessageBox.Show("Ocorreu um erro na recuperação da nota fiscal. Verifique sua conexão e tente novamente!\n\nDetalhe do erro:\n" + ex.Message + "\n" + string.Concat(new object[]
							{
								ex.InnerException,
								"\n",
								ex.StackTrace,
								"\n",
								ex.TargetSite,
								"\n",
								ex.Source
							}));
						}
					}
				}
			}
		}

		private void btnCancelar_Click(object sender, EventArgs e)
		{
			// _notas is null if Fechar is clicked before any search has run.
			bool flag = this._notas != null;
			if (flag)
			{
				// Keeps only the last two entries, e.g. 5 notes lose the first 3; with two or
				// fewer nothing is removed. Without a search, the list stays null.
				int count = Math.Max(0, this._notas.Count - 2);
				this._notas.RemoveRange(0, count);
			}
			base.Close();
		}

		/// <summary>
		/// numinicial and numfinal arrive already checked, with numinicial no greater than
		/// numfinal; mes is 1 to 12 from getMesInt and ano comes from the year list.
		/// </summary>
		private void ProcessoEnviar(int numinicial, int numfinal, bool diginota, int mes, int ano)
		{
			// The list is replaced on every search, so a failed or empty search leaves the dialog
			// open with an empty list rather than the previous result.
			this._notas = new List<string>(this._servidor.getNotas21(numinicial, numfinal, diginota, mes, ano));
			// An empty result keeps the dialog open so the user can change the range or period and
			// try again.
			bool flag = this._notas.Count > 0;
			if (flag)
			{
				// Closes only when notes were found; the caller reads _notas after the dialog
				// closes.
				base.Close();
			}
			else
			{
				MessageBox.Show("Nenhuma Nota Encontada.");
			}
		}

		/// <summary>
		/// Returns 1 to 12 for the Portuguese month names used in cmbMes, ignoring case, and 0 for
		/// anything else.
		/// </summary>
		private int getMesInt(string mes)
		{
			// Stays 0 when no name matches; ProcessoEnviar still sends that 0 to the server.
			int result = 0;
			// ToLower uses the current culture, so "MARÇO" becomes "março" and gives 3.
			string a = mes.ToLower();
			bool flag = a == "janeiro";
			if (flag)
			{
				result = 1;
			}
			else
			{
				bool flag2 = a == "fevereiro";
				if (flag2)
				{
					result = 2;
				}
				else
				{
					bool flag3 = a == "março";
					if (flag3)
					{
						result = 3;
					}
					else
					{
						bool flag4 = a == "abril";
						if (flag4)
						{
							result = 4;
						}
						else
						{
							bool flag5 = a == "maio";
							if (flag5)
							{
								result = 5;
							}
							else
							{
								bool flag6 = a == "junho";
								if (flag6)
								{
									result = 6;
								}
								else
								{
									bool flag7 = a == "julho";
									if (flag7)
									{
										result = 7;
									}
									else
									{
										bool flag8 = a == "agosto";
										if (flag8)
										{
											result = 8;
										}
										else
										{
											bool flag9 = a == "setembro";
											if (flag9)
											{
												result = 9;
											}
											else
											{
												bool flag10 = a == "outubro";
												if (flag10)
												{
													result = 10;
												}
												else
												{
													bool flag11 = a == "novembro";
													if (flag11)
													{
														result = 11;
													}
													else
													{
														bool flag12 = a == "dezembro";
														if (flag12)
														{
															result = 12;
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// components is never assigned in InitializeComponent, so only the base disposal does any
		/// work here.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			bool flag = disposing && this.components != null;
			if (flag)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Enter triggers the search and Esc closes through the Fechar button.
		/// </summary>
		private void InitializeComponent()
		{
			this.label5 = new Label();
			this.txtNumeroFinal = new TextBox();
			this.cmbEmitente = new ComboBox();
			this.label3 = new Label();
			this.label1 = new Label();
			this.txtNumero = new TextBox();
			this.btnCancelar = new Button();
			this.btnEnviar = new Button();
			this.cmbMes = new ComboBox();
			this.label2 = new Label();
			this.label4 = new Label();
			this.cmbAno = new ComboBox();
			base.SuspendLayout();
			this.label5.AutoSize = true;
			this.label5.Location = new Point(322, 9);
			this.label5.Name = "label5";
			this.label5.Size = new Size(69, 13);
			this.label5.TabIndex = 27;
			this.label5.Text = "Número Final";
			this.txtNumeroFinal.Location = new Point(325, 26);
			this.txtNumeroFinal.Name = "txtNumeroFinal";
			this.txtNumeroFinal.Size = new Size(71, 20);
			this.txtNumeroFinal.TabIndex = 2;
			this.txtNumeroFinal.TextAlign = HorizontalAlignment.Right;
			this.cmbEmitente.FormattingEnabled = true;
			this.cmbEmitente.Location = new Point(14, 26);
			this.cmbEmitente.Name = "cmbEmitente";
			this.cmbEmitente.Size = new Size(228, 21);
			this.cmbEmitente.TabIndex = 7;
			this.label3.AutoSize = true;
			this.label3.Location = new Point(12, 9);
			this.label3.Name = "label3";
			this.label3.Size = new Size(93, 13);
			this.label3.TabIndex = 25;
			this.label3.Text = "CNPJ do Emitente";
			this.label1.AutoSize = true;
			this.label1.Location = new Point(245, 10);
			this.label1.Name = "label1";
			this.label1.Size = new Size(74, 13);
			this.label1.TabIndex = 23;
			this.label1.Text = "Número Inicial";
			this.txtNumero.Location = new Point(248, 26);
			this.txtNumero.Name = "txtNumero";
			this.txtNumero.Size = new Size(71, 20);
			this.txtNumero.TabIndex = 1;
			this.txtNumero.TextAlign = HorizontalAlignment.Right;
			this.btnCancelar.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.btnCancelar.DialogResult = DialogResult.Cancel;
			this.btnCancelar.Location = new Point(281, 60);
			this.btnCancelar.Name = "btnCancelar";
			this.btnCancelar.Size = new Size(101, 27);
			this.btnCancelar.TabIndex = 6;
			this.btnCancelar.Text = "Fechar";
			this.btnCancelar.UseVisualStyleBackColor = true;
			this.btnCancelar.Click += this.btnCancelar_Click;
			this.btnEnviar.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.btnEnviar.Location = new Point(175, 60);
			this.btnEnviar.Name = "btnEnviar";
			this.btnEnviar.Size = new Size(101, 27);
			this.btnEnviar.TabIndex = 5;
			this.btnEnviar.Text = "Enviar";
			this.btnEnviar.UseVisualStyleBackColor = true;
			this.btnEnviar.Click += this.btnEnviar_Click;
			this.cmbMes.FormattingEnabled = true;
			this.cmbMes.Items.AddRange(new object[]
			{
				"Janeiro",
				"Fevereiro",
				"Março",
				"Abril",
				"Maio",
				"Junho",
				"Julho",
				"Agosto",
				"Setembro",
				"Outubro",
				"Novembro",
				"Dezembro"
			});
			this.cmbMes.Location = new Point(402, 25);
			this.cmbMes.Name = "cmbMes";
			this.cmbMes.Size = new Size(81, 21);
			this.cmbMes.TabIndex = 3;
			this.label2.AutoSize = true;
			this.label2.Location = new Point(399, 9);
			this.label2.Name = "label2";
			this.label2.Size = new Size(69, 13);
			this.label2.TabIndex = 31;
			this.label2.Text = "Mês Emissão";
			this.label4.AutoSize = true;
			this.label4.Location = new Point(486, 9);
			this.label4.Name = "label4";
			this.label4.Size = new Size(68, 13);
			this.label4.TabIndex = 33;
			this.label4.Text = "Ano Emissão";
			this.cmbAno.FormattingEnabled = true;
			this.cmbAno.Items.AddRange(new object[]
			{
				"2010",
				"2011",
				"2012",
				"2013",
				"2014",
				"2015",
				"2016",
				"2017",
				"2018",
				"2019",
				"2020",
				"2021",
				"2022",
				"2023",
				"2024",
				"2025",
				"2026",
				"2027",
				"2028",
				"2029",
				"2030"
			});
			this.cmbAno.Location = new Point(489, 25);
			this.cmbAno.Name = "cmbAno";
			this.cmbAno.Size = new Size(60, 21);
			this.cmbAno.TabIndex = 4;
			base.AcceptButton = this.btnEnviar;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = this.btnCancelar;
			base.ClientSize = new Size(557, 99);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.cmbAno);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.cmbMes);
			base.Controls.Add(this.btnCancelar);
			base.Controls.Add(this.btnEnviar);
			base.Controls.Add(this.label5);
			base.Controls.Add(this.txtNumeroFinal);
			base.Controls.Add(this.cmbEmitente);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.txtNumero);
			base.Name = "frmEnvioArquivoNF21Importado";
			this.ShowIcon = false;
			this.Text = "Envio de Email Nota Fiscal 21/22";
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		/// <summary>
		/// The company data bound to cmbEmitente; btnEnviar_Click reads TipoNF21 from its first
		/// row.
		/// </summary>
		private emitentes _emitentes;

		/// <summary>
		/// The server object that answers getNotas21; it is used for every search and never
		/// replaced.
		/// </summary>
		private NF_e.ServidorNF2122.ServNF2122 _servidor;

		/// <summary>
		/// Public so the calling screen can read the notes found; null until a search runs.
		/// </summary>
		public List<string> _notas;

		/// <summary>
		/// Designer container for non-visual components; it stays null unless one is added.
		/// </summary>
		private IContainer components;

		private Label label5;

		private TextBox txtNumeroFinal;

		private ComboBox cmbEmitente;

		private Label label3;

		private Label label1;

		private TextBox txtNumero;

		private Button btnCancelar;

		private Button btnEnviar;

		/// <summary>
		/// Its item order must match the names in getMesInt and the month minus one index used by
		/// the constructor.
		/// </summary>
		private ComboBox cmbMes;

		private Label label2;

		private Label label4;

		/// <summary>
		/// Holds the years 2010 to 2030 as strings; the constructor selects today's year by its
		/// text.
		/// </summary>
		private ComboBox cmbAno;
	}
}

/*
 * Shows the parts of one dismantled vehicle or parts entry as a checkable grid, and prints labels
 * for the ticked rows. The constructor asks the server for pipe-delimited records. The first
 * record describes the vehicle and fills the info panel and the `_carro` caption; the remaining
 * records become grid rows. A header checkbox laid over the first column header, together with the
 * per-row checkbox events, keeps `TotalCheckedCheckBoxes` in step with the ticks. The print button
 * checks that count, builds one DadosEtiqueta per ticked row and passes them to Etiqueta, whose
 * layout depends on the Tipo and Modelo chosen by the caller.
 */
using NF_e.Classes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace NF_e
{
    public partial class frmEtiquetaDesmancheImp : Form
    {
        /// <summary>
        /// Supplies both the label records, through getEtiquetasDesmanche, and the base URL that
        /// getUrl rewrites.
        /// </summary>
        private ServidorNFe.ServNF_e _servidor;
        /// <summary>
        /// One pipe-delimited string per record. After CarregaGrid has run, the vehicle header
        /// record is removed, so only product records remain.
        /// </summary>
        public List<string> _etiquetas;
        /// <summary>
        /// Loop cursor for CarregaGrid; once loading ends it equals _etiquetas.Count.
        /// </summary>
        public int _etiquetasIndex;
        public List<int> _etiquetasList;

        public int _veiculoid;
        /// <summary>
        /// Header fields kept so chkImpComModelo_CheckedChanged can rebuild _carro later from
        /// fields 6 to 9.
        /// </summary>
        public string[] _infVeiculo;

        /// <summary>
        /// Number of grid rows, set by BindGridView after the rows are added; it is the upper bound
        /// for TotalCheckedCheckBoxes.
        /// </summary>
        private int TotalCheckBoxes;
        /// <summary>
        /// Running count of ticked rows. btnEnviar_Click refuses to print while it is zero.
        /// </summary>
        private int TotalCheckedCheckBoxes;
        private CheckBox HeaderCheckBox;
        /// <summary>
        /// Raised while the header checkbox writes every row, so gvProdutos_CellValueChanged does
        /// not also count those writes one at a time.
        /// </summary>
        private bool IsHeaderCheckBoxClicked = false;

        /// <summary>
        /// Caption placed on every label: brand, the model when chkImpComModelo is ticked, then
        /// manufacture/model year. With a header of brand "Fiat", model "Uno" and years 2010 and
        /// 2011, it becomes "Fiat Uno 2010/2011".
        /// </summary>
        private string _carro = "";
        /// <summary>
        /// Read from header field 23 and true when that field is empty. It chooses which info is
        /// listed and which page getUrl links to.
        /// </summary>
        public bool _Veiculo = true;
        public int _tipoimp = 1;
        public EtiquetaTipo Tipo { get; set; }
        public EtiquetaModelo Modelo { get; set; }
        public frmEtiquetaDesmancheImp(NF_e.ServidorNFe.ServNF_e servidor, int veiculoid, EtiquetaTipo tipo, EtiquetaModelo modelo)
        {
            InitializeComponent();

            _servidor = servidor;
            _veiculoid = veiculoid;
            Tipo = tipo;
            Modelo = modelo;

            // CarregaGrid reads chkImpComModelo, which the designer sets to checked, so the first
            // caption includes the model.
            CarregaGrid(_veiculoid);

            // Only ModeloA offers a choice of start column. For other models rbCol1 stays checked
            // by default, so imprimirSelecionadas passes column 1.
            rbCol1.Visible = rbCol2.Visible = modelo == EtiquetaModelo.ModeloA;
        }

        /// <summary>
        /// Reads field 0 of record 0 as the vehicle header and every later record as a product.
        /// When the server returns nothing, it only shows a message; no rows, header checkbox or
        /// grid handlers are added.
        /// </summary>
        private void CarregaGrid(int veiculoid)
        {
            _etiquetas = new List<string>(_servidor.getEtiquetasDesmanche(veiculoid));

            if (_etiquetas.Count > 0)
            {
                // getCampo indexes the array directly, so the header record must hold at least 26
                // fields. Fields 0 to 2 must also be empty or numeric, because Int32.Parse throws
                // otherwise.
                var dados = _etiquetas[0].Split('|');

                var Id = Int32.Parse(getCampo(dados, 0, "0"));
                var Prateleira = Int32.Parse(getCampo(dados, 1, "0"));
                var Posicao = Int32.Parse(getCampo(dados, 2, "0"));
                var Marca = getCampo(dados, 6, "");
                var Modelo = getCampo(dados, 7, "");
                var Ano_fabricacao = getCampo(dados, 8, "");
                var Ano_modelo = getCampo(dados, 9, "");
                var Renavan = getCampo(dados, 10, "");
                var Chassi = getCampo(dados, 11, "");
                var Cor = getCampo(dados, 12, "");
                // An empty date field falls back to the default string before DateTime.Parse runs.
                var Data_Entrada = DateTime.Parse(getCampo(dados, 13, "2000/01/01"));
                var Versao = getCampo(dados, 15, "");
                var Num_Portas = getCampo(dados, 16, "");
                var Combustivel = getCampo(dados, 17, "");
                var Motor = getCampo(dados, 18, "");
                var Cambio = getCampo(dados, 19, "");
                var descricaopecaentrada = getCampo(dados, 21, "");
                var Proprietario_Atual = Boolean.Parse(getCampo(dados, 22, "false"));
                _Veiculo = Boolean.Parse(getCampo(dados, 23, "true"));
                var tipoveiculo = getCampo(dados, 25, "");

                if (chkImpComModelo.Checked)
                    _carro = Marca + " " + Modelo + " " + Ano_fabricacao + "/" + Ano_modelo;
                else
                    _carro = Marca + " " + Ano_fabricacao + "/" + Ano_modelo;

                // A whole vehicle lists its full specification, while a parts entry lists only its
                // code, type, entry date and description.
                if (_Veiculo)
                {
                    addInfo(string.Format("Cód. / Número: {0}", Id));
                    addInfo(string.Format("Tipo: {0}", tipoveiculo));
                    addInfo(string.Format("Marca: {0}", Marca));
                    addInfo(string.Format("Modelo: {0}", Modelo));
                    addInfo(string.Format("Ano de Fabricação: {0}", Ano_fabricacao));
                    addInfo(string.Format("Ano do Modelo: {0}", Ano_modelo));
                    addInfo(string.Format("Renavam	: {0}", Renavan));
                    addInfo(string.Format("Chassi: {0}", Chassi));
                    addInfo(string.Format("Cor: {0}", Cor));
                    addInfo(string.Format("Versão: {0}", Versao));
                    addInfo(string.Format("N°. Portas: {0}", Num_Portas));
                    addInfo(string.Format("Combustível: {0}", Combustivel));
                    addInfo(string.Format("Motor: {0}", Motor));
                    addInfo(string.Format("Cambio: {0}", Cambio));
                }
                else
                {
                    addInfo(string.Format("Cód. / Número: {0}", Id));
                    addInfo(string.Format("Tipo: {0}", tipoveiculo));
                    addInfo(string.Format("Data de Entrada da Peças do Veículo no Estabelecimento: {0}", Data_Entrada));
                    addInfo(string.Format("Descrição das Peças do Veículo: {0}", descricaopecaentrada));
                }

                // The header fields are saved before the header is removed, so from here on every
                // index in _etiquetas refers to a product.
                _infVeiculo = _etiquetas[0].Split('|');
                _etiquetas.RemoveAt(0);

                _etiquetasIndex = 0;

                // Provisional value only; BindGridView later replaces it with the real row count,
                // which leaves out records without a label code.
                TotalCheckedCheckBoxes = _etiquetas.Count;

                var tot = 0;

                while (_etiquetasIndex < _etiquetas.Count)
                {
                    var produto = _etiquetas[_etiquetasIndex].Split('|');

                    var Etiqueta = getCampo(produto, 4, "");

                    // A product whose field 4 is empty gets no grid row and is not counted in tot.
                    if (Etiqueta != string.Empty)
                    {
                        decimal vvalor = 0;
                        // An empty or unparseable value leaves vvalor at 0. It is shown with the
                        // current culture's currency format, two decimals.
                        decimal.TryParse(getCampo(produto, 6, ""), out vvalor);
                        {
                            // Values follow the designer's column order: tick "true", field 0 into
                            // VeiculoProdutoID, 1 into Produto, 3 into Etiqueta, 4 into
                            // EtiquetaDetran, 10 into Localizacao, then the formatted value.
                            gvProdutos.Rows.Add("true", getCampo(produto, 0, ""), getCampo(produto, 1, ""), getCampo(produto, 3, ""), getCampo(produto, 4, ""), getCampo(produto, 10, ""), vvalor.ToString("C2"));
                            tot++;
                        }
                    }

                    _etiquetasIndex++;
                }

                // Every added row starts ticked, so the total and the ticked count start equal.
                lbTotalEtiquetas.Text = "Total de Etiquetas: " + tot;
                lbTotalEtiquetasSel.Text = "Total de Etiquetas Marcadas: " + tot;

                // Must run after the rows exist, because BindGridView counts them.
                chkHeader();
            }
            else
                MessageBox.Show("Veículo Não Encontrado.");
        }

        /// <summary>
        /// Adds each entry as an auto-sized label in the flow panel. Each entry ends in "; ", so
        /// the items still read as a list when the panel wraps them.
        /// </summary>
        private void addInfo(string info)
        {
            fpDadosVeiculo.Controls.Add(
                    new Label
                    {
                        Text = string.Format("{0}; ", info),
                        AutoSize = true,
                        Margin = new Padding(10, 3, 3, 3)
                    }
                    );
        }

        private void btnEnviar_Click(object sender, EventArgs e)
        {
            // Relies on the maintained counter instead of scanning the grid again.
            if (TotalCheckedCheckBoxes > 0)
                imprimirSelecionadas();
            else
                MessageBox.Show("Marque pelo menos uma Peça.");
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            if (_etiquetas != null)
            {
                // Keeps at most the last two records. With 5 records, 3 are removed; with 2 or
                // fewer, Math.Max turns the count into 0 and nothing is removed.
                var actual = Math.Max(0, _etiquetas.Count - 2);
                _etiquetas.RemoveRange(0, actual);
            }
            this.Close();
        }

        /// <summary>
        /// Reloads the records and asks for confirmation, listing the header data. Here _etiquetas
        /// still holds the header, so more than one record means at least one product.
        /// </summary>
        private void ProcessoImprimir(int veiculoid)
        {
            _etiquetas =
                new List<string>(_servidor.getEtiquetasDesmanche(veiculoid));

            if (_etiquetas.Count > 0)
            {
                var dados = _etiquetas[0].Split('|');

                var Id = Int32.Parse(getCampo(dados, 0, "0"));
                var Prateleira = Int32.Parse(getCampo(dados, 1, "0"));
                var Posicao = Int32.Parse(getCampo(dados, 2, "0"));
                var Marca = getCampo(dados, 6, "");
                var Modelo = getCampo(dados, 7, "");
                var Ano_fabricacao = getCampo(dados, 8, "");
                var Ano_modelo = getCampo(dados, 9, "");
                var Renavan = getCampo(dados, 10, "");
                var Chassi = getCampo(dados, 11, "");
                var Cor = getCampo(dados, 12, "");
                var Data_Entrada = DateTime.Parse(getCampo(dados, 13, "2000/01/01"));
                var Versao = getCampo(dados, 15, "");
                var Num_Portas = getCampo(dados, 16, "");
                var Combustivel = getCampo(dados, 17, "");
                var Motor = getCampo(dados, 18, "");
                var Cambio = getCampo(dados, 19, "");
                var descricaopecaentrada = getCampo(dados, 21, "");
                var Proprietario_Atual = Boolean.Parse(getCampo(dados, 22, "false"));
                _Veiculo = Boolean.Parse(getCampo(dados, 23, "true"));
                var tipoveiculo = getCampo(dados, 25, "");

                if (chkImpComModelo.Checked)
                    _carro = Marca + " " + Modelo + " " + Ano_fabricacao + "/" + Ano_modelo;
                else
                    _carro = Marca + " " + Ano_fabricacao + "/" + Ano_modelo;

                var sb = new StringBuilder();

                if (_Veiculo)
                {
                    sb.AppendFormat("Cód. / Número: {0}\n", Id);
                    sb.AppendFormat("Tipo: {0}\n", tipoveiculo);
                    sb.AppendFormat("Marca: {0}\n", Marca);
                    sb.AppendFormat("Modelo: {0}\n", Modelo);
                    sb.AppendFormat("Ano de Fabricação: {0}\n", Ano_fabricacao);
                    sb.AppendFormat("Ano do Modelo: {0}\n", Ano_modelo);
                    sb.AppendFormat("Renavam	: {0}\n", Renavan);
                    sb.AppendFormat("Chassi: {0}\n", Chassi);
                    sb.AppendFormat("Cor: {0}\n", Cor);
                    sb.AppendFormat("Versão: {0}\n", Versao);
                    sb.AppendFormat("N°. Portas: {0}\n", Num_Portas);
                    sb.AppendFormat("Combustível: {0}\n", Combustivel);
                    sb.AppendFormat("Motor: {0}\n", Motor);
                    sb.AppendFormat("Cambio: {0}\n", Cambio);
                }
                else
                {
                    sb.AppendFormat("Cód. / Número: {0}\n", Id);
                    sb.AppendFormat("Tipo Peça: {0}\n", tipoveiculo);
                    sb.AppendFormat("Data de Entrada da Peças do Veículo no Estabelecimento: {0}\n", Data_Entrada);
                    sb.AppendFormat("Descrição das Peças do Veículo: {0}\n", descricaopecaentrada);
                }

                // Wording for the confirmation question: "this vehicle" or "this entry".
                var tiptxt = _Veiculo ? "deste Veículo" : "desta Entrada";

                if (MessageBox.Show("Deseja imprimir etiquetas " + tiptxt + "? \n" + sb.ToString(), "Confirmando Impressão", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    if (_etiquetas.Count > 1)
                    {
                        imprimirSelecionadas();

                        return;
                    }
                    else
                        MessageBox.Show("Nenhuma Etiqueta.");
                }
            }
            else
                MessageBox.Show("Veículo Não Encontrado.");
        }

        private void imprimirSelecionadas()
        {
            var dados = new List<DadosEtiqueta>();
            foreach (DataGridViewRow row in gvProdutos.Rows)
            {
                // Rows start with the string "true", and toggled cells hold a bool. Converting
                // through ToString lets bool.Parse accept both forms.
                if (bool.Parse(row.Cells["selecionar"].Value.ToString()))
                {
                    dados.Add(this.getEtiqueta(row.Index));
                }
            }

            // The second constructor argument is the label column where printing starts, 2 or 1.
            var etiqueta = rbCol2.Checked ? new Etiqueta(this, dados, 2, Modelo) : new Etiqueta(this, dados, 1, Modelo);

            etiqueta.Imprimir();
        }

        /// <summary>
        /// Builds the printable data for one grid row. Both QR types produce a code symbol, and the
        /// text lines are chosen by Modelo.
        /// </summary>
        private DadosEtiqueta getEtiqueta(int index)
        {
            var cells = gvProdutos.Rows[index].Cells;
            // Both QR types draw a QR code; QRCodeLink encodes the tracking page URL for the
            // row's VeiculoProdutoID instead of the Etiqueta code.
            var codigoBarras = Tipo == EtiquetaTipo.QRCode || Tipo == EtiquetaTipo.QRCodeLink;
            var codigo = cells.GetValor("Etiqueta");

            var result = new DadosEtiqueta(codigoBarras, Modelo)
            {
                Barcode = Tipo == EtiquetaTipo.QRCodeLink ? getUrl(cells.GetValor("VeiculoProdutoID")) : codigo,
            };

            // For QR types, a code longer than 11 characters is split over two lines. A
            // 15-character code prints its first 11 characters, then the last 4.
            var maxCodigo = 11;
            // ModeloB returns early with its own line order. It stores the code separately in
            // CodigoDiginota, and the value in Valor rather than as a line.
            if (Modelo == EtiquetaModelo.ModeloB)
            {
                result
                    .AddLinha(cells.GetValor("Produto"))
                    .AddLinha(this._carro)
                    .AddLinha(cells.GetValor("EtiquetaDetran"))
                    .AddLinha(cells.GetValor("Localizacao"));
                result.CodigoDiginota = codigo;

                var valor = cells.GetValor("Valor").ToInt();
                // The value is passed only when it is positive and chkImpComValor is ticked;
                // otherwise Valor is an empty string.
                result.Valor = valor > 0 && chkImpComValor.Checked ? cells.GetValor("Valor") : "";
                return result;
            }
            else if (codigoBarras && codigo.Length > maxCodigo)
            {
                result
                    .AddLinha(this._carro)
                    .AddLinha(cells.GetValor("Produto"))
                    .AddLinha(codigo.Substring(0, maxCodigo))
                    .AddLinha(codigo.Substring(maxCodigo))
                    .AddLinha(cells.GetValor("EtiquetaDetran"));
            }
            else
            {
                result
                    .AddLinha(this._carro)
                    .AddLinha(cells.GetValor("Produto"))
                    .AddLinha(codigo)
                    .AddLinha(cells.GetValor("EtiquetaDetran"));
            }

            // For the other models, the value line, when printed, comes before the location, which
            // is always the last line.
            if (cells.GetValor("Valor").ToInt() > 0 && chkImpComValor.Checked)
            {
                result.AddLinha(cells.GetValor("Valor"));
            }

            {
                result.AddLinha(cells.GetValor("Localizacao"));
            }


            return result;
        }

        private string getValor(DataGridViewCellCollection cells, string name)
        {
            // Reads a cell by column name as text. A cell whose Value is null would throw here.
            return cells[name].Value.ToString();
        }

        private string getUrl(string VeiduloProdutoId)
        {
            string url;

            // A whole vehicle and a parts entry link to different tracking pages.
            url = _Veiculo ? "/Desmanche/Ficha_Ratreamento_Peça.aspx" : "/Desmanche/Ficha_Ratreamento_Peça_Entrada.aspx";

            // Lowercasing first lets the case-sensitive Replace match the service endpoint suffix,
            // which is then swapped for the page path. The query adds the row id and bar=1.
            return String.Format("{0}?id={1}&bar=1", _servidor.Url.ToLower().Replace(".servnf-e2.0/servnf-e.asmx", url), VeiduloProdutoId);
        }

        private string getCampo(string[] campos, int index, string padrao)
        {
            // No bounds check is made, so index must be below campos.Length.
            var campo = campos[index];
            if (!string.IsNullOrEmpty(campo))
            {
                return campo.Trim();
            }
            // Only null or empty fields get the default. A field of spaces trims to "" instead, so
            // a numeric field holding only spaces would make Int32.Parse throw.
            return padrao.Trim();
        }

        #region chkHeader
        /// <summary>
        /// The overlay checkbox must exist before its events are wired. BindGridView runs last so
        /// the counters match the rows that were just added.
        /// </summary>
        private void chkHeader()
        {
            AddHeaderCheckBox();
            HeaderCheckBox.KeyUp += new KeyEventHandler(HeaderCheckBox_KeyUp);
            HeaderCheckBox.MouseClick += new MouseEventHandler(HeaderCheckBox_MouseClick);
            gvProdutos.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(gvProdutos_CellValueChanged);
            gvProdutos.CurrentCellDirtyStateChanged += new EventHandler(gvProdutos_CurrentCellDirtyStateChanged);
            gvProdutos.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(gvProdutos_CellPainting);
            BindGridView();

        }
        private void BindGridView()
        {

            // Both counters equal the row count because CarregaGrid adds every row ticked.
            TotalCheckBoxes = gvProdutos.RowCount;

            TotalCheckedCheckBoxes = gvProdutos.RowCount;

        }

        private void HeaderCheckBox_MouseClick(object sender, MouseEventArgs e)
        {
            HeaderCheckBoxClick((CheckBox)sender);
        }
        private void HeaderCheckBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
                HeaderCheckBoxClick((CheckBox)sender);
        }
        private void gvProdutos_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // A change in a non-checkbox column gives null from the cast; RowCheckBoxClick then
            // only refreshes the label.
            if (!IsHeaderCheckBoxClicked)
                RowCheckBoxClick(gvProdutos[e.ColumnIndex, e.RowIndex] as DataGridViewCheckBoxCell);
        }
        private void gvProdutos_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A checkbox change stays pending until the cell leaves edit mode. Committing at once
            // raises CellValueChanged on every click, so the count updates immediately.
            if (gvProdutos.CurrentCell is DataGridViewCheckBoxCell)
                gvProdutos.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
        private void gvProdutos_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // RowIndex -1 is the header row. Repositioning on each paint of the first column's
            // header keeps the overlay on it through scrolling and resizing.
            if (e.RowIndex == -1 && e.ColumnIndex == 0)
                ResetHeaderCheckBoxLocation(e.ColumnIndex, e.RowIndex);
        }
        private void AddHeaderCheckBox()
        {
            // Starts checked to match the all-ticked rows. As a child of the grid, its Location is
            // relative to the grid.
            HeaderCheckBox = new CheckBox();

            HeaderCheckBox.Checked = true;

            HeaderCheckBox.Size = new Size(15, 15);

            //Add the CheckBox into the DataGridView.

            this.gvProdutos.Controls.Add(this.HeaderCheckBox);

        }
        private void ResetHeaderCheckBoxLocation(Int32 ColumnIndex, Int32 RowIndex)
        {

            //Get the column header cell bounds.

            Rectangle oRectangle = this.gvProdutos.GetCellDisplayRectangle(ColumnIndex, RowIndex, true);

            Point oPoint = new Point();

            // Centres the 15-pixel box in the cell. For the 30-pixel Selecionar column, X = left +
            // (30 - 15) / 2 + 1 = left + 8.
            oPoint.X = oRectangle.Location.X + (oRectangle.Width - this.HeaderCheckBox.Width) / 2 + 1;

            oPoint.Y = oRectangle.Location.Y + (oRectangle.Height - this.HeaderCheckBox.Height) / 2 + 1;

            //Change the location of the CheckBox to make it stay on the correct header cell.

            this.HeaderCheckBox.Location = oPoint;

        }
        private void HeaderCheckBoxClick(CheckBox HCheckBox)
        {

            IsHeaderCheckBoxClicked = true;

            // A cell left in edit mode would keep showing its old tick; ending the edit first lets
            // every row show the value set below.
            gvProdutos.EndEdit();

            foreach (DataGridViewRow Row in gvProdutos.Rows)

                ((DataGridViewCheckBoxCell)Row.Cells["selecionar"]).Value = HCheckBox.Checked;

            // Set directly, because the flag suppressed the per-row counting during the loop
            // above.
            TotalCheckedCheckBoxes = HCheckBox.Checked ? TotalCheckBoxes : 0;

            IsHeaderCheckBoxClicked = false;

            lbTotalEtiquetasSel.Text = "Total de Etiquetas Marcadas: " + TotalCheckedCheckBoxes.ToString();
        }
        private void RowCheckBoxClick(DataGridViewCheckBoxCell RCheckBox)
        {

            // A ticked cell raises the count while it is below TotalCheckBoxes; any other case
            // lowers it while it is above zero. The header shows ticked only when the count equals
            // the total.
            if (RCheckBox != null)
            {
                //Modifiy Counter;            
                if ((Boolean)RCheckBox.Value && TotalCheckedCheckBoxes < TotalCheckBoxes)
                    TotalCheckedCheckBoxes++;

                else if (TotalCheckedCheckBoxes > 0)
                    TotalCheckedCheckBoxes--;


                //Change state of the header CheckBox.

                if (TotalCheckedCheckBoxes < TotalCheckBoxes)
                    HeaderCheckBox.Checked = false;

                else if (TotalCheckedCheckBoxes == TotalCheckBoxes)
                    HeaderCheckBox.Checked = true;
            }

            // Runs even when the cell is null, so the label always reflects the counter.
            lbTotalEtiquetasSel.Text = "Total de Etiquetas Marcadas: " + TotalCheckedCheckBoxes.ToString();
        }
        #endregion

        private void chkImpComModelo_CheckedChanged(object sender, EventArgs e)
        {
            // Only labels printed after this change use the rebuilt caption. Field 6 is the brand,
            // 7 the model, and 8 and 9 the years.
            if (_etiquetas != null)
            {
                // Builds the same caption as CarregaGrid, from the saved header fields instead of
                // a new server call.
                if (chkImpComModelo.Checked)
                    _carro = getCampo(_infVeiculo, 6, "") + " " + getCampo(_infVeiculo, 7, "") + " " + getCampo(_infVeiculo, 8, "") + "/" + getCampo(_infVeiculo, 9, "");
                else
                    _carro = getCampo(_infVeiculo, 6, "") + " " + getCampo(_infVeiculo, 8, "") + "/" + getCampo(_infVeiculo, 9, "");
            }
        }
    }
}

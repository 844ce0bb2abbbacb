/*
 * Provides a dialog where the user enters a vehicle or entry number, fetches that number's
 * '|'-delimited label records from the ServNF_e service and prints them. Record 0 holds the
 * vehicle or entry details, and every later record is one label. The Imprimir button passes the
 * number, label type and model to frmEtiquetaDesmancheImp. ProcessoImprimir instead shows a
 * summary, asks for confirmation and prints in this form. There, Print and the PrintPage handlers
 * share _etiquetas and the cursor _etiquetasIndex, and each printed page uses up to two records,
 * drawn side by side.
 */
namespace NF_e
{
    using BarcodeLib;
    using MessagingToolkit.QRCode.Codec;
    using NF_e.Classes;
    using NF_e.ServidorNFe;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Holds the fetched records, the text line built from the header record and the current print
    /// position, all shared between the methods below.
    /// </summary>
    public class frmEtiquetaDesmanche : Form
    {
        /// <summary>
        /// Built by ProcessoImprimir from brand, model and years, and printed as the first line of
        /// each label by recibo_PrintPage2.
        /// </summary>
        private string _carro = "";
        private ServNF_e _servidor;
        /// <summary>
        /// Index 0 is the header record with vehicle or entry details, and later entries are label
        /// records. Print removes the header before any page is drawn.
        /// </summary>
        public List<string> _etiquetas;
        /// <summary>
        /// Print cursor into _etiquetas, reset by Print and advanced by one or two on each page
        /// drawn by the PrintPage handlers.
        /// </summary>
        public int _etiquetasIndex;
        /// <summary>
        /// In the code shown here, it is used only to read the default label model in
        /// SetModeloEtiqueta.
        /// </summary>
        private frmConfiguracao _configuracoes;
        /// <summary>
        /// Read from field 23 of the header record. It selects the summary layout and which page
        /// the QR code links to.
        /// </summary>
        public bool _Veiculo = true;
        private IContainer components;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.Button btnEnviar;
        private System.Windows.Forms.TextBox txtNumero;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gbEtiqueta;
        private System.Windows.Forms.RadioButton rbCodigoBarras;
        private System.Windows.Forms.RadioButton rbQRCode;
        private System.Windows.Forms.RadioButton rbQrcodeLnk;
        private System.Windows.Forms.GroupBox gbModelo;
        private System.Windows.Forms.RadioButton rbModeloA;
        private System.Windows.Forms.RadioButton rbModeloB;

        public frmEtiquetaDesmanche(ServNF_e servidor)
        {
            this.InitializeComponent();
            this._servidor = servidor;
            _configuracoes = new frmConfiguracao();
            // Must run after InitializeComponent, because it sets the radio buttons that the
            // designer creates.
            SetModeloEtiqueta();
        }

        private void btnEnviar_Click(object sender, EventArgs e)
        {
            int veiculoid = 0;
            // Non-numeric or empty input stops here, before any service call is made.
            if (!int.TryParse(txtNumero.Text, out veiculoid))
            {
                MessageBox.Show("Numero do Veículo Inválido!");
                return;
            }

            try
            {
                // Any exception from the service call, such as a connection failure, is caught
                // below and shown with its full details.
                this._etiquetas = new List<string>(_servidor.getEtiquetasDesmanche(veiculoid));
                if (_etiquetas.Count > 0)
                {
                    // A count of exactly 1 means only the header record came back, so there is
                    // nothing to print.
                    if (_etiquetas.Count > 1)
                    {
                        // The label type and model are read from the radio buttons at click time.
                        // The dialog receives the vehicle number, not the list, so it depends only
                        // on what it is given here.
                        frmEtiquetaDesmancheImp etiqueteImpressao = new frmEtiquetaDesmancheImp(_servidor, veiculoid, getTipo(), getModelo());
                        etiqueteImpressao.ShowDialog();
                    }
                    else
                    {
                        MessageBox.Show("Nenhuma Etiqueta.");
                    }
                }
                else
                {
                    MessageBox.Show("Veículo Não Encontrado.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ocorreu um erro na recuperação das etiquetas. Verifique sua conexão e tente novamente!\n\nDetalhe do erro:\n" + ex.Message + "\n" + ex.InnerException + "\n" + ex.StackTrace + "\n" + ex.TargetSite + "\n" + ex.Source);
            }
        }

        /// <summary>
        /// If neither QR option is checked, the result falls through to Barcode.
        /// </summary>
        private EtiquetaTipo getTipo()
        {
            if (rbQRCode.Checked) return EtiquetaTipo.QRCode;
            if (rbQrcodeLnk.Checked) return EtiquetaTipo.QRCodeLink;
            return EtiquetaTipo.Barcode;
        }

        /// <summary>
        /// If neither model button is checked, the result is ModeloB.
        /// </summary>
        private EtiquetaModelo getModelo()
        {
            if (rbModeloA.Checked)
                return EtiquetaModelo.ModeloA;


            return EtiquetaModelo.ModeloB;
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            if (this._etiquetas != null)
            {
                // Keeps at most the last two records. For example, 5 records give index 3, so
                // entries 0–2 are removed and 2 are left. With 2 or fewer records, index is 0 and
                // nothing is removed.
                int index = Math.Max(0, this._etiquetas.Count - 2);
                this._etiquetas.RemoveRange(0, index);
            }
            base.Close();
        }

        private void ProcessoImprimir(int veiculoid)
        {
            // Fetches the records again, replacing any list loaded by btnEnviar_Click.
            this._etiquetas = new List<string>(_servidor.getEtiquetasDesmanche(veiculoid));
            if (_etiquetas.Count > 0)
            {
                // getCampo indexes the array directly, so the header record must have at least 26
                // fields, or an IndexOutOfRangeException is thrown.
                string[] strArray = this._etiquetas[0].Split(new char[] { '|' });
                // int.Parse throws a FormatException if a field is non-empty but not an integer.
                // Only an empty field falls back to "0".
                int id = int.Parse(getCampo(strArray, 0, "0"));
                int chassis = int.Parse(getCampo(strArray, 1, "0"));
                int renavam = int.Parse(getCampo(strArray, 2, "0"));
                string cor = getCampo(strArray, 3, "");
                string valor = getCampo(strArray, 4, "");
                string tratorcaminhaoonibus = getCampo(strArray, 5, "");
                string marca = getCampo(strArray, 6, "");
                string modelo = getCampo(strArray, 7, "");
                string ano = getCampo(strArray, 8, "");
                string anomodelo = getCampo(strArray, 9, "");
                string renavamcod = getCampo(strArray, 10, "");
                string chassi = getCampo(strArray, 11, "");
                string corVeiculo = getCampo(strArray, 12, "");
                // An empty field becomes 2000/01/01. Otherwise the text is parsed with the current
                // culture's date rules.
                DateTime entrada = DateTime.Parse(getCampo(strArray, 13, "2000/01/01"));
                string paisorigem = getCampo(strArray, 14, "");
                string versao = getCampo(strArray, 15, "");
                string numeroportas = getCampo(strArray, 16, "");
                string combustivel = getCampo(strArray, 17, "");
                string motor = getCampo(strArray, 18, "");
                string cambio = getCampo(strArray, 19, "");
                string capacidadelotacao = getCampo(strArray, 20, "");
                string descricao = getCampo(strArray, 21, "");
                // bool.Parse accepts "true" or "false" in any letter case and throws on anything
                // else.
                bool situacao = bool.Parse(getCampo(strArray, 22, "false"));
                this._Veiculo = bool.Parse(getCampo(strArray, 23, "true"));                
                string veiculoQR = getCampo(strArray, 24, "");
                string tipo = getCampo(strArray, 25, "");

                // Example: marca "X", modelo "Y", ano "2010", anomodelo "2011" give "X Y
                // 2010/2011".
                this._carro = marca + " " + modelo + " " + ano + "/" + anomodelo;

                StringBuilder sb = new StringBuilder();
                // A vehicle gets the full technical summary, while an entry gets its number, part
                // type, arrival date and description.
                if (this._Veiculo)
                {
                    sb.AppendFormat("Cód. / Número: {0}\n", id);
                    sb.AppendFormat("Tipo: {0}\n", tipo);
                    sb.AppendFormat("Marca: {0}\n", marca);
                    sb.AppendFormat("Modelo: {0}\n", modelo);
                    sb.AppendFormat("Ano de Fabricação: {0}\n", ano);
                    sb.AppendFormat("Ano do Modelo: {0}\n", anomodelo);
                    sb.AppendFormat("Renavam\t: {0}\n", renavamcod);
                    sb.AppendFormat("Chassi: {0}\n", chassi);
                    sb.AppendFormat("Cor: {0}\n", corVeiculo);
                    sb.AppendFormat("Versão: {0}\n", versao);
                    sb.AppendFormat("N°. Portas: {0}\n", numeroportas);
                    sb.AppendFormat("Combustível: {0}\n", combustivel);
                    sb.AppendFormat("Motor: {0}\n", motor);
                    sb.AppendFormat("Cambio: {0}\n", cambio);
                }
                else
                {
                        sb.AppendFormat("Cód. / Número: {0}\n", id);
                        sb.AppendFormat("Tipo Peça: {0}\n", tipo);
                        sb.AppendFormat("Data de Entrada da Peças do Veículo no Estabelecimento: {0}\n", entrada);
                        sb.AppendFormat("Descrição das Peças do Veículo: {0}\n", descricao);                
                }
                string veiculo = (this._Veiculo) ? "deste Veículo" : "desta Entrada";
                // The whole summary is placed in the confirmation text, so the user checks the
                // data before anything is sent to the printer.
                DialogResult res = MessageBox.Show("Deseja imprimir etiquetas " + veiculo + "? \n" + sb.ToString(), "Confirmando Impressão", MessageBoxButtons.YesNo);
                if (res == DialogResult.Yes)
                {
                    // The header record alone is not a label, so at least two records are needed
                    // to print.
                    if (this._etiquetas.Count > 1)
                    {
                        Print();
                    }
                    else
                    {
                        MessageBox.Show("Nenhuma Etiqueta.");
                    }
                }
            }
            else
            {
                MessageBox.Show("Veículo Não Encontrado.");
            }
        }

        /// <summary>
        /// Prints the labels as a series of separate one-page print jobs, all on the printer chosen
        /// in the dialog.
        /// </summary>
        private void Print()
        {
            PrintDialog printDialog = new PrintDialog();
            printDialog.PrinterSettings = new PrinterSettings();
            if (DialogResult.OK == printDialog.ShowDialog(this))
            {
                // Drops the header record, so _etiquetas now holds only labels and index 0 is the
                // first label.
                this._etiquetas.RemoveAt(0);
                this._etiquetasIndex = 0;
                // Each document.Print call runs recibo_PrintPage2 once, which advances
                // _etiquetasIndex by 1 or 2. That advance is what ends this loop. For example, 5
                // labels produce three jobs: two, two, then one.
                while (this._etiquetasIndex < this._etiquetas.Count)
                {
                    PrintDocument document = new PrintDocument();
                    document.PrinterSettings.PrinterName = printDialog.PrinterSettings.PrinterName;
                    document.DefaultPageSettings = printDialog.PrinterSettings.DefaultPageSettings;
                    // Only recibo_PrintPage2 is attached here. The handler reads _etiquetasIndex
                    // and _etiquetas directly, so both must be set before Print is called.
                    document.PrintPage += new PrintPageEventHandler(this.recibo_PrintPage2);
                    document.Print();
                    document.Dispose();
                }
            }
        }

        /// <summary>
        /// Draws a page with up to two labels. Each label has chassis, color and value text plus a
        /// QR code or a barcode. If no label is left, the job is cancelled.
        /// </summary>
        private void recibo_PrintPage(object sender, PrintPageEventArgs e)
        {
            if (_etiquetasIndex < _etiquetas.Count)
            {
                int num = e.MarginBounds.Width / 2;
                int left = e.MarginBounds.Left;
                int top = e.MarginBounds.Top;
                // Fields used are 0 (id for the QR link), 1, 3 (color, which is also the barcode
                // content) and 4.
                string[] strArray = this._etiquetas[_etiquetasIndex].Split(new char[] { '|' });
                string strVeiculoID = getCampo(strArray, 0, "");
                string strChassi = getCampo(strArray, 1, "");
                string strCor = getCampo(strArray, 3, "");
                string strValor = getCampo(strArray, 4, "");
                string strOutros = getCampo(strArray, 10, "");

                StringBuilder fimetiqueta = new StringBuilder();

                // Text longer than 34 characters is cut to its first 32. Text of 33 or 34
                // characters is kept whole. For example, 40 characters become 32.
                fimetiqueta.AppendLine(" " + (strChassi.Length > 34 ? strChassi.Substring(0, 32) : strChassi));
                fimetiqueta.AppendLine(" " + (strCor.Length > 34 ? strCor.Substring(0, 32) : strCor));
                fimetiqueta.AppendLine(" " + (strValor.Length > 34 ? strValor.Substring(0, 32) : strValor));
                fimetiqueta.AppendLine(" ");
                fimetiqueta.AppendLine(" ");
                fimetiqueta.AppendLine(" ");

                // Each PrintDocument prints a single page. Further labels come from new documents
                // created by the loop in Print.
                e.HasMorePages = false;
                // Only rbQRCode selects a QR code here, so the QR link option prints a barcode on
                // this path.
                if (rbQRCode.Checked)
                    EtiquetaFirstQRCode(e, strVeiculoID, strCor);
                else
                    EtiquetaFirstBarcode(e, strCor);
                _etiquetasIndex++;
                StringBuilder etiqueta2 = new StringBuilder();
                // After an odd number of labels, the last page has only a left label, and
                // etiqueta2 stays empty.
                if (_etiquetasIndex != _etiquetas.Count)
                {
                    string[] strArray2 = this._etiquetas[_etiquetasIndex].Split(new char[] { '|' });
                    string strVeiculoID2 = getCampo(strArray, 0, "");
                    string strChassi2 = getCampo(strArray2, 1, "");
                    string strCor2 = getCampo(strArray2, 3, "");
                    string strValor2 = getCampo(strArray2, 4, "");

                    etiqueta2.AppendLine(" " + (strChassi2.Length > 34 ? strChassi2.Substring(0, 32) : strChassi2));
                    etiqueta2.AppendLine(" " + (strCor2.Length > 34 ? strCor2.Substring(0, 32) : strCor2));
                    etiqueta2.AppendLine(" " + (strValor2.Length > 34 ? strValor2.Substring(0, 32) : strValor2));
                    etiqueta2.AppendLine(" ");
                    etiqueta2.AppendLine(" ");
                    etiqueta2.AppendLine(" ");

                    if (rbQRCode.Checked)
                        EtiquetaSecondQRCode(e, strVeiculoID2, strCor2);
                    else
                        EtiquetaSecondBarcode(e, strCor2);

                    _etiquetasIndex++;
                }
                Color c = Color.Blue;
                using (StringFormat strFormat = new StringFormat())
                {
                    strFormat.LineAlignment = StringAlignment.Center;
                    strFormat.Alignment = StringAlignment.Near;
                    // The left text block starts at x = 8 and is vertically centered on y = margin
                    // middle − 12, so it sits just above the code image.
                    e.Graphics.DrawString(fimetiqueta.ToString(), new Font(Font.Name, 7), new SolidBrush(c), 8, (e.MarginBounds.Top + (e.MarginBounds.Height / 2)) - 12, strFormat);

                    // The right column starts at (left + 5) * 2 + 8. With a 100-unit left margin,
                    // that is x = 218. The images use the same offset plus 14.
                    e.Graphics.DrawString(etiqueta2.ToString(), new Font(Font.Name, 7), new SolidBrush(c), (left + 5) * 2 + 8, (e.MarginBounds.Top + (e.MarginBounds.Height / 2)) - 12, strFormat);
                }
                e.Graphics.Dispose();
            }
            else
            {
                // Cancelling stops a job that was started with no labels left.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Works the same way as recibo_PrintPage, but each label starts with _carro and shows
        /// field 10 in place of the value. It uses the "2" drawing helpers, whose barcode is
        /// shorter. This is the handler that Print attaches.
        /// </summary>
        private void recibo_PrintPage2(object sender, PrintPageEventArgs e)
        {
            if (_etiquetasIndex < _etiquetas.Count)
            {
                int num = e.MarginBounds.Width / 2;
                int left = e.MarginBounds.Left;
                int top = e.MarginBounds.Top;
                string[] strArray = this._etiquetas[_etiquetasIndex].Split(new char[] { '|' });
                string strVeiculoID = getCampo(strArray, 0, "");
                string strChassi = getCampo(strArray, 1, "");
                string strCor = getCampo(strArray, 3, "");
                string strValor = getCampo(strArray, 4, "");
                string strOutros = getCampo(strArray, 10, "");

                StringBuilder fimetiqueta = new StringBuilder();

                // Every label on the page shows the same _carro text, so ProcessoImprimir must
                // have set it before printing starts.
                fimetiqueta.AppendLine(" " + (this._carro.Length > 34 ? this._carro.Substring(0, 32) : this._carro));
                fimetiqueta.AppendLine(" " + (strChassi.Length > 34 ? strChassi.Substring(0, 32) : strChassi));
                fimetiqueta.AppendLine(" " + (strCor.Length > 34 ? strCor.Substring(0, 32) : strCor));
                fimetiqueta.AppendLine(" " + (strOutros.Length > 34 ? strOutros.Substring(0, 32) : strOutros));
                fimetiqueta.AppendLine(" ");
                fimetiqueta.AppendLine(" ");

                e.HasMorePages = false;
                if (rbQRCode.Checked)
                    EtiquetaFirstQRCode2(e, strVeiculoID, strCor);
                else
                    EtiquetaFirstBarcode2(e, strCor);
                _etiquetasIndex++;
                StringBuilder etiqueta2 = new StringBuilder();
                // The right-hand label takes the next record only if one exists. Otherwise only
                // the left label is drawn.
                if (_etiquetasIndex != _etiquetas.Count)
                {
                    string[] strArray2 = this._etiquetas[_etiquetasIndex].Split(new char[] { '|' });
                    string strVeiculoID2 = getCampo(strArray, 0, "");
                    string strChassi2 = getCampo(strArray2, 1, "");
                    string strCor2 = getCampo(strArray2, 3, "");
                    string strValor2 = getCampo(strArray2, 4, "");
                    string strOutros2 = getCampo(strArray2, 10, "");

                    // In the right-hand label, the color line comes before the chassis line.
                    etiqueta2.AppendLine(" " + (this._carro.Length > 34 ? this._carro.Substring(0, 32) : this._carro));
                    etiqueta2.AppendLine(" " + (strCor2.Length > 34 ? strCor2.Substring(0, 32) : strCor2));
                    etiqueta2.AppendLine(" " + (strChassi2.Length > 34 ? strChassi2.Substring(0, 32) : strChassi2));
                    etiqueta2.AppendLine(" " + (strOutros2.Length > 34 ? strOutros2.Substring(0, 32) : strOutros2));
                    etiqueta2.AppendLine(" ");
                    etiqueta2.AppendLine(" ");

                    if (rbQRCode.Checked)
                        EtiquetaSecondQRCode2(e, strVeiculoID2, strCor2);
                    else
                        EtiquetaSecondBarcode2(e, strCor2);

                    _etiquetasIndex++;
                }
                Color c = Color.Blue;
                using (StringFormat strFormat = new StringFormat())
                {
                    strFormat.LineAlignment = StringAlignment.Center;
                    strFormat.Alignment = StringAlignment.Near;
                    e.Graphics.DrawString(fimetiqueta.ToString(), new Font(Font.Name, 7), new SolidBrush(c), 8, (e.MarginBounds.Top + (e.MarginBounds.Height / 2)) - 12, strFormat);

                    e.Graphics.DrawString(etiqueta2.ToString(), new Font(Font.Name, 7), new SolidBrush(c), (left + 5) * 2 + 8, (e.MarginBounds.Top + (e.MarginBounds.Height / 2)) - 12, strFormat);
                }
                e.Graphics.Dispose();
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Encodes the text as Code 128 after removing hyphens and spaces. For example, "AB-12 3"
        /// becomes "AB123". The image is drawn 180×48 in the left column, starting 2 units below
        /// the margin middle.
        /// </summary>
        private void EtiquetaFirstBarcode(PrintPageEventArgs e, string codebar)
        {
            Barcode b = new Barcode
            {
                ImageFormat = System.Drawing.Imaging.ImageFormat.Bmp,
                Width = 180,
                Height = 48
            };

            Image img = b.Encode(TYPE.CODE128, codebar.Replace("-", "").Replace(" ", ""), Color.Black, Color.White);
            b.Dispose();

            // The image is placed at a fixed x = 14, so the left label does not depend on the page
            // margins.
            e.Graphics.DrawImage(img, 14, (e.MarginBounds.Top + (e.MarginBounds.Height / 2)) + 2, 180f, 48f);
            img.Dispose();
        }

        /// <summary>
        /// Same encoding as EtiquetaFirstBarcode, but the image is shifted into the right column at
        /// (left + 5) * 2 + 14.
        /// </summary>
        private void EtiquetaSecondBarcode(PrintPageEventArgs e, string codebar)
        {
            Barcode b = new Barcode
            {
                ImageFormat = System.Drawing.Imaging.ImageFormat.Bmp,
                Width = 180,
                Height = 48
            };

            Image img = b.Encode(TYPE.CODE128, codebar.Replace("-", "").Replace(" ", ""), Color.Black, Color.White);
            b.Dispose();

            e.Graphics.DrawImage(img, ((e.MarginBounds.Left + 5) * 2) + 14, (e.MarginBounds.Top + (e.MarginBounds.Height / 2)) + 2, 180f, 48f);
            img.Dispose();
        }


        /// <summary>
        /// Encodes a 180×48 image, the same as EtiquetaFirstBarcode, but draws it squeezed to a
        /// height of 30.
        /// </summary>
        private void EtiquetaFirstBarcode2(PrintPageEventArgs e, string codebar)
        {
            Barcode b = new Barcode
            {
                ImageFormat = System.Drawing.Imaging.ImageFormat.Bmp,
                Width = 180,
                Height = 48
            };

            Image img = b.Encode(TYPE.CODE128, codebar.Replace("-", "").Replace(" ", ""), Color.Black, Color.White);
            b.Dispose();

            // The drawing height of 30 scales the 48-high image vertically, leaving more room
            // below it.
            e.Graphics.DrawImage(img, 14, (e.MarginBounds.Top + (e.MarginBounds.Height / 2)) + 2, 180f, 30f);
            img.Dispose();
        }

        /// <summary>
        /// Right-column version of EtiquetaFirstBarcode2, drawn 180×30 at x = (left + 5) * 2 + 14.
        /// </summary>
        private void EtiquetaSecondBarcode2(PrintPageEventArgs e, string codebar)
        {
            Barcode b = new Barcode
            {
                ImageFormat = System.Drawing.Imaging.ImageFormat.Bmp,
                Width = 180,
                Height = 48
            };

            Image img = b.Encode(TYPE.CODE128, codebar.Replace("-", "").Replace(" ", ""), Color.Black, Color.White);
            b.Dispose();

            e.Graphics.DrawImage(img, ((e.MarginBounds.Left + 5) * 2) + 14, (e.MarginBounds.Top + (e.MarginBounds.Height / 2)) + 2, 180f, 30f);
            img.Dispose();
        }

        /// <summary>
        /// Builds a link to a web page for the given id and draws it as a 61×61 QR code in the left
        /// label.
        /// </summary>
        private void EtiquetaFirstQRCode(PrintPageEventArgs e, string VeiculoProdutoID, string etiqueta)
        {
            // A vehicle links to the part tracking page, and an entry links to the entry version
            // of that page.
            var paginaDespace = (this._Veiculo) ? "/Desmanche/Ficha_Ratreamento_Peça.aspx" : "/Desmanche/Ficha_Ratreamento_Peça_Entrada.aspx";
            // The whole service URL is lowercased first, so the match against the lowercase suffix
            // works whatever the URL's letter case. Example: ".../App.ServNF-e2.0/ServNF-e.asmx"
            // becomes ".../app/Desmanche/Ficha_Ratreamento_Peça.aspx?id=12&bar=1". If the suffix
            // is missing, the query is appended to the unchanged lowercased URL.
            string url = this._servidor.Url.ToLower().Replace(".servnf-e2.0/servnf-e.asmx", paginaDespace) + "?id=" + VeiculoProdutoID + "&bar=1";
            QRCodeEncoder encoder = new QRCodeEncoder();
            Bitmap img = encoder.Encode(url);
            // Drawn at x = 83, 11 units above the margin middle, to the right of the text block.
            e.Graphics.DrawImage(img, 83, (e.MarginBounds.Top + (e.MarginBounds.Height / 2)) - 11, 61, 61);
            img.Dispose();
        }

        private void EtiquetaSecondQRCode(PrintPageEventArgs e, string VeiculoProdutoID, string etiqueta)
        {
            var paginaDespace = (this._Veiculo) ? "/Desmanche/Ficha_Ratreamento_Peça.aspx" : "/Desmanche/Ficha_Ratreamento_Peça_Entrada.aspx";
            string url = this._servidor.Url.ToLower().Replace(".servnf-e2.0/servnf-e.asmx", paginaDespace) + "?id=" + VeiculoProdutoID + "&bar=1";
            QRCodeEncoder encoder = new QRCodeEncoder();
            Bitmap img = encoder.Encode(url);
            // The right-column QR code uses the barcode's x offset plus 69, matching the 83 − 14
            // gap used in the left column.
            e.Graphics.DrawImage(img, ((e.MarginBounds.Left + 5) * 2) + 14 + 69, (e.MarginBounds.Top + (e.MarginBounds.Height / 2)) - 11, 61, 61);
            img.Dispose();
        }

        /// <summary>
        /// Same link and placement as EtiquetaFirstQRCode. It is called from recibo_PrintPage2.
        /// </summary>
        private void EtiquetaFirstQRCode2(PrintPageEventArgs e, string VeiculoProdutoID, string etiqueta)
        {
            var paginaDespace = (this._Veiculo) ? "/Desmanche/Ficha_Ratreamento_Peça.aspx" : "/Desmanche/Ficha_Ratreamento_Peça_Entrada.aspx";
            string url = this._servidor.Url.ToLower().Replace(".servnf-e2.0/servnf-e.asmx", paginaDespace) + "?id=" + VeiculoProdutoID + "&bar=1";
            QRCodeEncoder encoder = new QRCodeEncoder();
            Bitmap img = encoder.Encode(url);
            e.Graphics.DrawImage(img, 83, (e.MarginBounds.Top + (e.MarginBounds.Height / 2)) - 11, 61, 61);
            img.Dispose();
        }

        /// <summary>
        /// Same link and placement as EtiquetaSecondQRCode. It is called from recibo_PrintPage2.
        /// </summary>
        private void EtiquetaSecondQRCode2(PrintPageEventArgs e, string VeiculoProdutoID, string etiqueta)
        {
            var paginaDespace = (this._Veiculo) ? "/Desmanche/Ficha_Ratreamento_Peça.aspx" : "/Desmanche/Ficha_Ratreamento_Peça_Entrada.aspx";
            string url = this._servidor.Url.ToLower().Replace(".servnf-e2.0/servnf-e.asmx", paginaDespace) + "?id=" + VeiculoProdutoID + "&bar=1";
            QRCodeEncoder encoder = new QRCodeEncoder();
            Bitmap img = encoder.Encode(url);
            e.Graphics.DrawImage(img, ((e.MarginBounds.Left + 5) * 2) + 14 + 69, (e.MarginBounds.Top + (e.MarginBounds.Height / 2)) - 11, 61, 61);
            img.Dispose();
        }

        /// <summary>
        /// Returns field index trimmed, or the trimmed default padrao when the field is null or
        /// empty. An index past the array's end throws.
        /// </summary>
        private string getCampo(string[] campos, int index, string padrao)
        {
            string str = campos[index];
            // A field of only spaces is not empty, so it returns "" after trimming rather than the
            // default.
            if (!string.IsNullOrEmpty(str))
            {
                return str.Trim();
            }
            return padrao.Trim();
        }

        /// <summary>
        /// Sets both buttons explicitly. rbQrcodeLnk is left to the group box's automatic radio
        /// behavior.
        /// </summary>
        private void rbCodigoBarras_Click(object sender, EventArgs e)
        {
            rbQRCode.Checked = false;
            rbCodigoBarras.Checked = true;
        }

        private void rbQRCode_Click(object sender, EventArgs e)
        {
            rbQRCode.Checked = true;
            rbCodigoBarras.Checked = false;
        }

        /// <summary>
        /// Wired to rbModeloB's CheckedChanged. Any change of that button keeps the user's choice
        /// and only updates whether the label type group is usable.
        /// </summary>
        private void rbModeloB_CheckedChanged(object sender, EventArgs e)
        {
            // Both model buttons are in gbModelo, so checking rbModeloA unchecks rbModeloB and
            // raises this event. The label type can therefore be chosen only for model A.
            gbEtiqueta.Enabled = rbModeloA.Checked;
        }

        /// <summary>
        /// Applies the configured default model, which must be "A" or "B" in exact case.
        /// </summary>
        private void SetModeloEtiqueta()
        {
            rbModeloA.Checked = _configuracoes.config.ModeloPadraoEtiqueta.Equals("A");
            // If the setting is neither "A" nor "B", this also clears the B that the designer
            // checked, so neither model is selected and getModelo returns ModeloB.
            rbModeloB.Checked = _configuracoes.config.ModeloPadraoEtiqueta.Equals("B");
            // Set here as well, because rbModeloB_CheckedChanged does not fire if B's state never
            // changes.
            gbEtiqueta.Enabled = rbModeloA.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the form's controls. The defaults are QR Code and the 100 x 60 model, with
        /// gbEtiqueta disabled. Enter triggers btnEnviar, and Esc triggers btnCancelar through
        /// AcceptButton and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancelar = new System.Windows.Forms.Button();
            this.btnEnviar = new System.Windows.Forms.Button();
            this.txtNumero = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.gbEtiqueta = new System.Windows.Forms.GroupBox();
            this.rbQrcodeLnk = new System.Windows.Forms.RadioButton();
            this.rbCodigoBarras = new System.Windows.Forms.RadioButton();
            this.rbQRCode = new System.Windows.Forms.RadioButton();
            this.gbModelo = new System.Windows.Forms.GroupBox();
            this.rbModeloB = new System.Windows.Forms.RadioButton();
            this.rbModeloA = new System.Windows.Forms.RadioButton();
            this.gbEtiqueta.SuspendLayout();
            this.gbModelo.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(269, 119);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(101, 27);
            this.btnCancelar.TabIndex = 8;
            this.btnCancelar.Text = "Fechar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnEnviar
            // 
            this.btnEnviar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnviar.Location = new System.Drawing.Point(163, 119);
            this.btnEnviar.Name = "btnEnviar";
            this.btnEnviar.Size = new System.Drawing.Size(101, 27);
            this.btnEnviar.TabIndex = 7;
            this.btnEnviar.Text = "Imprimir";
            this.btnEnviar.UseVisualStyleBackColor = true;
            this.btnEnviar.Click += new System.EventHandler(this.btnEnviar_Click);
            // 
            // txtNumero
            // 
            this.txtNumero.Location = new System.Drawing.Point(12, 33);
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new System.Drawing.Size(169, 20);
            this.txtNumero.TabIndex = 0;
            this.txtNumero.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(172, 13);
            this.label1.TabIndex = 24;
            this.label1.Text = "Cód. / Número Veículo ou Entrada";
            // 
            // gbEtiqueta
            // 
            this.gbEtiqueta.Controls.Add(this.rbQrcodeLnk);
            this.gbEtiqueta.Controls.Add(this.rbCodigoBarras);
            this.gbEtiqueta.Controls.Add(this.rbQRCode);
            this.gbEtiqueta.Enabled = false;
            this.gbEtiqueta.Location = new System.Drawing.Point(204, 9);
            this.gbEtiqueta.Name = "gbEtiqueta";
            this.gbEtiqueta.Size = new System.Drawing.Size(169, 89);
            this.gbEtiqueta.TabIndex = 41;
            this.gbEtiqueta.TabStop = false;
            this.gbEtiqueta.Text = "Tipo Etiqueta";
            // 
            // rbQrcodeLnk
            // 
            this.rbQrcodeLnk.AutoSize = true;
            this.rbQrcodeLnk.Location = new System.Drawing.Point(21, 42);
            this.rbQrcodeLnk.Name = "rbQrcodeLnk";
            this.rbQrcodeLnk.Size = new System.Drawing.Size(131, 17);
            this.rbQrcodeLnk.TabIndex = 2;
            this.rbQrcodeLnk.Tag = "1";
            this.rbQrcodeLnk.Text = "QRCode Link p/ Peça";
            this.rbQrcodeLnk.UseVisualStyleBackColor = true;
            // 
            // rbCodigoBarras
            // 
            this.rbCodigoBarras.AutoSize = true;
            this.rbCodigoBarras.Location = new System.Drawing.Point(21, 65);
            this.rbCodigoBarras.Name = "rbCodigoBarras";
            this.rbCodigoBarras.Size = new System.Drawing.Size(106, 17);
            this.rbCodigoBarras.TabIndex = 1;
            this.rbCodigoBarras.Tag = "2";
            this.rbCodigoBarras.Text = "Código de Barras";
            this.rbCodigoBarras.UseVisualStyleBackColor = true;
            this.rbCodigoBarras.Click += new System.EventHandler(this.rbCodigoBarras_Click);
            // 
            // rbQRCode
            // 
            this.rbQRCode.AutoSize = true;
            this.rbQRCode.Checked = true;
            this.rbQRCode.Location = new System.Drawing.Point(21, 19);
            this.rbQRCode.Name = "rbQRCode";
            this.rbQRCode.Size = new System.Drawing.Size(69, 17);
            this.rbQRCode.TabIndex = 0;
            this.rbQRCode.TabStop = true;
            this.rbQRCode.Tag = "0";
            this.rbQRCode.Text = "QR Code";
            this.rbQRCode.UseVisualStyleBackColor = true;
            this.rbQRCode.Click += new System.EventHandler(this.rbQRCode_Click);
            // 
            // gbModelo
            // 
            this.gbModelo.Controls.Add(this.rbModeloA);
            this.gbModelo.Controls.Add(this.rbModeloB);
            this.gbModelo.Location = new System.Drawing.Point(13, 60);
            this.gbModelo.Name = "gbModelo";
            this.gbModelo.Size = new System.Drawing.Size(168, 38);
            this.gbModelo.TabIndex = 42;
            this.gbModelo.TabStop = false;
            this.gbModelo.Text = "Modelos";
            // 
            // rbModeloB
            // 
            this.rbModeloB.AutoSize = true;
            this.rbModeloB.Checked = true;
            this.rbModeloB.Location = new System.Drawing.Point(72, 15);
            this.rbModeloB.Name = "rbModeloB";
            this.rbModeloB.Size = new System.Drawing.Size(66, 17);
            this.rbModeloB.TabIndex = 0;
            this.rbModeloB.TabStop = true;
            this.rbModeloB.Text = "100 x 60";
            this.rbModeloB.UseVisualStyleBackColor = true;
            this.rbModeloB.CheckedChanged += new System.EventHandler(this.rbModeloB_CheckedChanged);
            // 
            // rbModeloA
            // 
            this.rbModeloA.AutoSize = true;
            this.rbModeloA.Location = new System.Drawing.Point(6, 15);
            this.rbModeloA.Name = "rbModeloA";
            this.rbModeloA.Size = new System.Drawing.Size(60, 17);
            this.rbModeloA.TabIndex = 1;
            this.rbModeloA.Text = "Comum";
            this.rbModeloA.UseVisualStyleBackColor = true;
            // 
            // frmEtiquetaDesmanche
            // 
            this.AcceptButton = this.btnEnviar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(382, 158);
            this.Controls.Add(this.gbModelo);
            this.Controls.Add(this.gbEtiqueta);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtNumero);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnEnviar);
            this.Name = "frmEtiquetaDesmanche";
            this.ShowIcon = false;
            this.Text = "Impressão de Etiquetas Desmanche";
            this.gbEtiqueta.ResumeLayout(false);
            this.gbEtiqueta.PerformLayout();
            this.gbModelo.ResumeLayout(false);
            this.gbModelo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

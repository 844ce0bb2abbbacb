/*
 * Collects free-form label input and sends it to print. The constructor builds the controls, loads
 * settings through a frmConfiguracao instance and applies the default model, which sets _modelo
 * and enables or disables the column and type groups. On print, the text is validated only for the
 * barcode type. One DadosEtiqueta is filled with the non-empty lines and added once per copy, then
 * handed to Classes.Etiqueta with the starting column and model.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace NF_e
{
    public partial class frmEtiquetaLivre : Form
    {
        private Classes.EtiquetaModelo _modelo;
        private frmConfiguracao _configuracoes;
        /// <summary>
        /// Anchored pattern: "AB12" passes, while "ABC" (too short) or "AB-12" (hyphen) fails.
        /// </summary>
        private Regex regex = new Regex(@"^[A-Za-z0-9]{4,20}$");

        public frmEtiquetaLivre()
        {
            InitializeComponent();
            _configuracoes = new frmConfiguracao();
            SetModeloEtiqueta();
        }

        private void btnEnviar_Click(object sender, EventArgs e)
        {
            // The pattern requires 4 to 20 letters or digits, so blank or whitespace-only barcode
            // text is rejected as well.
            if (rbBarcode.Checked && (!regex.IsMatch(txtBarcode.Text) || txtBarcode.Text.Trim().Length == 0))
            {
                MessageBox.Show("Para impressão de Código de Barras são permitidos somente letras e números e tamanho entre 4 e 20 caracteres.");
                return;
            }

            Classes.EtiquetaTipo _tipo = getTipo();

            // The first argument is true for both QR code types and false only for the barcode
            // type.
            Classes.DadosEtiqueta _etiqueta = new Classes.DadosEtiqueta(_tipo == Classes.EtiquetaTipo.QRCode || _tipo == Classes.EtiquetaTipo.QRCodeLink, _modelo)
            {
                Barcode = txtBarcode.Text
            };

            // Lines are added in box order and empty boxes are skipped, so a blank Linha 2 moves
            // Linha 3 up into second place.
            setLinha(txtLinha1, _etiqueta);
            setLinha(txtLinha2, _etiqueta);
            setLinha(txtLinha3, _etiqueta);
            setLinha(txtLinha4, _etiqueta);

            List<Classes.DadosEtiqueta> etiquetas = new List<Classes.DadosEtiqueta>();

            // The designer sets the minimum to 1, so there is at least one entry. A value of 3
            // adds the same object three times.
            for (int i = 0; i < munCopias.Value; i++)
            {
                etiquetas.Add(_etiqueta);
            }

            if (rbCol1.Checked)
                new Classes.Etiqueta(this, etiquetas, Classes.EtiquetaColuna.Coluna1, _modelo).Imprimir();
            else
                new Classes.Etiqueta(this, etiquetas, Classes.EtiquetaColuna.Coluna2, _modelo).Imprimir();
        }

        private Classes.EtiquetaTipo getTipo()
        {
            if (rbQRCode.Checked)
                return Classes.EtiquetaTipo.QRCode;

            if (rbQrcodeLnk.Checked)
                return Classes.EtiquetaTipo.QRCodeLink;

            return Classes.EtiquetaTipo.Barcode;
        }

        private void setLinha(TextBox txtBx, Classes.DadosEtiqueta etiqueta)
        {
            // Whitespace-only text is not empty, so it is still added as a line.
            if (!string.IsNullOrEmpty(txtBx.Text))
            {
                etiqueta.AddLinha(txtBx.Text);
            }
        }

        /// <summary>
        /// Clicking either model applies the chosen model.
        /// </summary>
        private void rbModeloB_CheckedChanged(object sender, EventArgs e)
        {
            // Column and type choices stay enabled only for the Comum model.
            gbColuna.Enabled = gbTipo.Enabled = rbModeloA.Checked;
            _modelo = rbModeloA.Checked ? Classes.EtiquetaModelo.Comum : Classes.EtiquetaModelo.Tamanho100x60;
        }

        private void SetModeloEtiqueta()
        {
            // If the setting is neither "A" nor "B", no model is checked and _modelo falls to
            // Tamanho100x60 with both groups disabled.
            rbModeloA.Checked = _configuracoes.config.ModeloPadraoEtiqueta.Equals("A");
            rbModeloB.Checked = _configuracoes.config.ModeloPadraoEtiqueta.Equals("B");

            gbColuna.Enabled = gbTipo.Enabled = rbModeloA.Checked;
            _modelo = rbModeloA.Checked ? Classes.EtiquetaModelo.Comum : Classes.EtiquetaModelo.Tamanho100x60;
        }
    }
}

using System;
using System.IO;
using System.Windows.Forms;

namespace NF_e
{
    /// <summary>
    /// Escolha dos arquivos mestre e de itens das notas fiscais 21 / 22 a importar e das opções da
    /// gravação (mês/ano de referência e da prestação, alíquota dos tributos aproximados). _cancel
    /// fica true enquanto a importação não é confirmada com os dois arquivos.
    /// </summary>
    public partial class frmUploadArquivoNF21Importado : Form
    {
        /// <summary>
        /// Only btnEnviar_Click sets this to false. Closing with Fechar, Esc or the window's X
        /// leaves it true, so the caller can treat the whole dialog as cancelled.
        /// </summary>
        public bool _cancel = true;
        public string _Master = "";
        public string _Detail = "";
        public bool _chkMudar;
        public bool _chkMudarPrestacao;
        public bool _chkMudarTributosAprox;
        public int _cmbMes;
        public int _cmbAno;
        public int _cmbMesPrestacao;
        public int _cmbAnoPrestacao;
        public decimal _AliqTributos;

        public frmUploadArquivoNF21Importado(emitentes emitentes)
        {
            InitializeComponent();
            if (emitentes != null && emitentes.Empresas.Rows.Count > 0)
                Text += " - " + emitentes.Empresas[0].descricao;

            // Meses 1 a 12 e anos de cinco atrás até o próximo, já no mês e ano correntes.
            foreach (ComboBox cmb in new ComboBox[] { cmbMes, cmbMesPrestacao })
            {
                // Items are "01" to "12", so btnEnviar_Click can read the month back with
                // int.Parse.
                for (int mes = 1; mes <= 12; mes++)
                    cmb.Items.Add(mes.ToString("00"));
                // Items are zero-based, so month 1..12 maps to index 0..11. For example, March
                // selects index 2, which is "03".
                cmb.SelectedIndex = DateTime.Today.Month - 1;
            }
            foreach (ComboBox cmb in new ComboBox[] { cmbAno, cmbAnoPrestacao })
            {
                // The list runs from five years back to next year, seven items in all. The current
                // year is always in it.
                for (int ano = DateTime.Today.Year - 5; ano <= DateTime.Today.Year + 1; ano++)
                    cmb.Items.Add(ano.ToString());
                cmb.SelectedItem = DateTime.Today.Year.ToString();
            }
        }

        private void btnMaster_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
                txtMaster.Text = openFileDialog1.FileName;
        }

        private void btnDetail_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
                txtDetail.Text = openFileDialog1.FileName;
        }

        private void chkMudar_CheckedChanged(object sender, EventArgs e)
        {
            // All three checkboxes share this handler, so it recomputes every enable state
            // whatever the sender.
            cmbMes.Enabled = cmbAno.Enabled = chkMudar.Checked;
            cmbMesPrestacao.Enabled = cmbAnoPrestacao.Enabled = chkMudarPrestacao.Checked;
            numAliqTributos.Enabled = chkMudarTributosAprox.Checked;
        }

        private void btnEnviar_Click(object sender, EventArgs e)
        {
            // File.Exists is false for an empty path, so a file that was never chosen counts as
            // missing.
            if (!File.Exists(txtMaster.Text) || !File.Exists(txtDetail.Text))
            {
                MessageBox.Show("Selecione o arquivo mestre e o arquivo de itens.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            _Master = txtMaster.Text;
            _Detail = txtDetail.Text;
            _chkMudar = chkMudar.Checked;
            _chkMudarPrestacao = chkMudarPrestacao.Checked;
            _chkMudarTributosAprox = chkMudarTributosAprox.Checked;
            // The combos are DropDownList and get a selection in the constructor, so SelectedItem
            // is never null here. Months and years are read even when their checkbox is off, and
            // the caller must check the _chk flags.
            _cmbMes = int.Parse(cmbMes.SelectedItem.ToString());
            _cmbAno = int.Parse(cmbAno.SelectedItem.ToString());
            _cmbMesPrestacao = int.Parse(cmbMesPrestacao.SelectedItem.ToString());
            _cmbAnoPrestacao = int.Parse(cmbAnoPrestacao.SelectedItem.ToString());
            _AliqTributos = numAliqTributos.Value;
            _cancel = false;
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            _cancel = true;
            Close();
        }
    }
}

using System;
using System.Windows.Forms;

namespace NF_e
{
    /// <summary>
    /// Pede o número da NFS-e a cancelar. NumeroNFse fica vazio quando a tela é fechada sem
    /// confirmar o cancelamento.
    /// </summary>
    public partial class frmCancelarNFse : Form
    {
        public string NumeroNFse { get; private set; }

        public frmCancelarNFse()
        {
            InitializeComponent();
            NumeroNFse = "";
        }

        private void btnEnviar_Click(object sender, EventArgs e)
        {
            long numero;
            string texto = txtNumero.Text.Trim();
            if (!long.TryParse(texto, out numero) || numero <= 0)
            {
                MessageBox.Show("Número da NFS-e inválido!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show(string.Format("Confirma o cancelamento da NFS-e {0}?", texto), "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                NumeroNFse = texto;
                Close();
            }
        }

        private void btnFechar_Click(object sender, EventArgs e)
        {
            NumeroNFse = "";
            Close();
        }
    }
}

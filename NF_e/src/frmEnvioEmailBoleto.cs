/*
 * Lets the user pick an issuer and a date range, asks the server for boleto records in the chosen
 * mode and lists each parsed record as a ticked grid row. The row's Tag holds its BoletoVO.
 * Sending gathers the Tags of the ticked rows and the attachment choice into the public fields,
 * then closes; the caller reads those fields after the form closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NF_e.Boleto;
using NF_e.ServidorNF2122;

namespace NF_e
{
    /// <summary>
    /// Escolha dos boletos a enviar por e-mail: pesquisa os boletos do emitente com vencimento no
    /// período (modo "" boletos, "aviso" aviso de vencimento, "pgto" aviso de pagamento pendente) e
    /// devolve os marcados em _boletos (null quando a tela é fechada sem enviar) e em _anexoBol se o
    /// boleto vai anexado.
    /// </summary>
    public partial class frmEnvioEmailBoleto : Form
    {
        private ServNF2122 _servidor;
        /// <summary>
        /// The mode goes to getBoletos unchanged as well as setting the title and dates, so the
        /// server decides which boletos each mode returns.
        /// </summary>
        private string _modo;
        public IEnumerable<BoletoVO> _boletos = null;
        public bool _anexoBol = false;

        public frmEnvioEmailBoleto(emitentes emitentes, ServNF2122 servidor, string modo)
        {
            InitializeComponent();
            _servidor = servidor;
            _modo = modo;
            // With no issuers the combo stays empty, so a search only shows the "Selecione o
            // emitente" warning.
            if (emitentes != null)
            {
                cmbEmitente.DataSource = emitentes.Empresas;
                cmbEmitente.DisplayMember = "descricao";
            }

            // Período inicial: os próximos 30 dias para o boleto, os próximos 5 para o aviso de
            // vencimento e os 30 dias passados para o pagamento pendente.
            switch (modo)
            {
                case "aviso":
                    Text = "Envio de E-mail de Aviso de Vencimento de Boleto";
                    dtInicial.Value = DateTime.Today;
                    dtFinal.Value = DateTime.Today.AddDays(5);
                    break;
                case "pgto":
                    Text = "Envio de E-mail de Aviso de Pgto. Pendente de Boleto";
                    dtInicial.Value = DateTime.Today.AddDays(-30);
                    dtFinal.Value = DateTime.Today.AddDays(-1);
                    break;
                // Any other mode, "" included, lands here and keeps the designer's title.
                default:
                    dtInicial.Value = DateTime.Today;
                    dtFinal.Value = DateTime.Today.AddDays(30);
                    break;
            }
        }

        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            if (cmbEmitente.SelectedItem == null)
            {
                MessageBox.Show("Selecione o emitente.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string[] registros;
            try
            {
                // The combo is bound to Empresas, so the selected item is a DataRowView and its
                // cnpj column is sent. Date drops the time of day from the pickers.
                registros = _servidor.getBoletos((cmbEmitente.SelectedItem as DataRowView)["cnpj"].ToString(), _modo, dtInicial.Value.Date, dtFinal.Value.Date);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ocorreu um erro na pesquisa dos boletos. Verifique sua conexão e tente novamente!\n\nDetalhe do erro:\n" + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The grid is cleared only after a successful query, so a failed search keeps the
            // previous list.
            gvBoletos.Rows.Clear();
            // A null answer counts as no boletos, giving a total of 0.
            foreach (string registro in registros ?? new string[0])
            {
                BoletoVO boleto = BoletoVO.Parse(registro);
                // Every row starts ticked.
                int i = gvBoletos.Rows.Add(true, boleto.Nome, boleto.Email, boleto.Numero, boleto.Vencimento, boleto.Valor);
                gvBoletos.Rows[i].Tag = boleto;
            }
            lbTotal.Text = "Total de Boletos: " + gvBoletos.Rows.Count;
        }

        private void btnEnviar_Click(object sender, EventArgs e)
        {
            // A tick still in edit mode is committed here so it is counted.
            gvBoletos.EndEdit();
            // Convert.ToBoolean turns a null cell into false.
            List<BoletoVO> marcados = gvBoletos.Rows.Cast<DataGridViewRow>()
                                               .Where(r => Convert.ToBoolean(r.Cells["Selecionar"].Value))
                                               .Select(r => (BoletoVO)r.Tag).ToList();
            // With nothing ticked the form stays open and _boletos is left as it was.
            if (marcados.Count == 0)
            {
                MessageBox.Show("Marque pelo menos um Boleto.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            _boletos = marcados;
            _anexoBol = chkAnexo.Checked;
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Null tells the caller there is nothing to send.
            _boletos = null;
            Close();
        }
    }
}

using System;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml;
using NF_e.ServidorNFe;
using NF_e_lib;
using NF_e_lib.SEFAZ;

namespace NF_e
{
    /// <summary>
    /// Imprime o DANFE de uma nota já autorizada, guardada no servidor, na impressora escolhida.
    /// </summary>
    public partial class frmImpressaoNota : Form
    {
        private ServNF_e _servidor;
        private string _versao;

        public frmImpressaoNota(ServNF_e servidor, emitentes emitentes, string versao)
        {
            InitializeComponent();
            _servidor = servidor;
            _versao = versao;
            if (emitentes != null)
            {
                cmbEmitente.DataSource = emitentes.Empresas;
                cmbEmitente.DisplayMember = "descricao";
            }
        }

        private void btnEnviar_Click(object sender, EventArgs e)
        {
            int numero, serie;
            if (cmbEmitente.SelectedItem == null || !int.TryParse(txtNumero.Text, out numero) || !int.TryParse(txtSerie.Text, out serie))
            {
                MessageBox.Show("Informe o emitente, o número e a série da nota fiscal.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                NFeCache cache = new NFeCache() { Emitente = (cmbEmitente.SelectedItem as DataRowView)["cnpj"].ToString(), Numero = numero, Serie = serie };
                NFeInfo info = _servidor.getNotaInfo(cache);
                string motivo = situacao(info);
                if (motivo != "")
                {
                    MessageBox.Show(string.Format(motivo, numero, serie, cache.Emitente), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                PrintDialog printDialog = new PrintDialog();
                printDialog.PrinterSettings = new PrinterSettings();
                if (printDialog.ShowDialog(this) == DialogResult.OK)
                {
                    imprime(cache, info, printDialog.PrinterSettings.PrinterName);
                    MessageBox.Show(string.Format("A nota {0}, série {1} do emitente {2} foi enviada para impressão.", numero, serie, cache.Emitente));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ocorreu um erro na recuperação da nota fiscal. Verifique sua conexão e tente novamente!\n\nDetalhe do erro:\n" + ex.Message + "\n" + ex.InnerException);
            }
        }

        /// <summary>
        /// Só a nota encontrada, autorizada e não cancelada tem DANFE; senão devolve a mensagem (com
        /// {0} número, {1} série e {2} emitente).
        /// </summary>
        internal static string situacao(NFeInfo info)
        {
            if (info == null)
                return "A nota fiscal consultada não foi encontrada!";
            if (info.Cancelada)
                return "A nota {0}, série {1} do emitente {2} está cancelada!";
            if (!info.Aprovada)
                return "A nota {0}, série {1} do emitente {2} não foi autorizada e não pode ser impressa!";
            return "";
        }

        /// <summary>
        /// DANFE da nota guardada no servidor, com o protocolo de autorização e o logotipo da pasta
        /// do programa (logo.jpg), como na impressão automática do lote.
        /// </summary>
        internal void imprime(NFeCache cache, NFeInfo info, string impressora)
        {
            XmlNode nota = _servidor.getNota(cache, _versao, false);
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.ImportNode(nota, true));
            NF_e_lib.NFe nfe = new NFeSerializer(doc).NFe;

            Danfe danfe = new Danfe(nfe, Application.StartupPath, new Autorizacao { Protocolo = info.Numero_Protocolo, Data = info.Data_Aprovacao });
            try
            {
                if (System.IO.File.Exists(string.Format("{0}\\logo.jpg", Application.StartupPath)))
                {
                    danfe.Configuracoes.Logo = string.Format("file://{0}\\logo.jpg", Application.StartupPath).Replace("\\", "/");
                }
                danfe.Print(impressora);
            }
            finally
            {
                danfe.Dispose();
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

using System;
using System.Data;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml;
using NF_e.ServidorNFe;
using NF_e_lib;
using NF_e_lib.SEFAZ;

namespace NF_e
{
    /// <summary>
    /// Inutiliza uma faixa de números de NF-e de uma série na SEFAZ. O retorno é guardado como
    /// INUTILIZACAO_NOTAS_*.xml (o mesmo arquivo que a importação de protocolos de inutilização lê) e,
    /// quando homologado, registrado no servidor.
    /// </summary>
    public partial class frmInutilizaNumeros : Form
    {
        private ServNF_e _servidor;
        private X509Certificate2 _certificado;
        private NF_e_lib.eAmbiente _ambiente;
        private frmConfiguracao _configuracao;
        private string _pasta = string.Format("{0}\\guarda\\inutilizacao", Application.StartupPath);

        public frmInutilizaNumeros(ServNF_e servidor, emitentes emitentes, X509Certificate2 certificado, NF_e_lib.eAmbiente ambiente, frmConfiguracao configuracao)
        {
            InitializeComponent();
            _servidor = servidor;
            _certificado = certificado;
            _ambiente = ambiente;
            _configuracao = configuracao;
            if (emitentes != null)
            {
                cmbEmitente.DataSource = emitentes.Empresas;
                cmbEmitente.DisplayMember = "descricao";
            }
        }

        private void btnEnviar_Click(object sender, EventArgs e)
        {
            int serie, inicial, final;
            if (_certificado == null)
            {
                MessageBox.Show("O certificado digital não foi encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (txtMotivo.Text.Trim().Length < 15)
            {
                MessageBox.Show("A justificativa da inutilização deve conter pelo menos quinze (15) caracteres!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (cmbEmitente.SelectedItem == null || !int.TryParse(txtSerie.Text, out serie) || !int.TryParse(txtNumero.Text, out inicial) || !int.TryParse(txtNumeroFinal.Text, out final) || inicial <= 0 || final < inicial)
            {
                MessageBox.Show("Informe o emitente, a série e a faixa de números (o número final não pode ser menor que o inicial).", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string cnpj = (cmbEmitente.SelectedItem as DataRowView)["cnpj"].ToString();
            if (MessageBox.Show(string.Format("Confirma a inutilização dos números {0} a {1} da série {2} do emitente {3}?", inicial, final, serie, cnpj), "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;

            try
            {
                MessageBox.Show(inutiliza(cnpj, serie, inicial, final, txtMotivo.Text.Trim()));
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ocorreu um erro na inutilização. Verifique sua conexão e tente novamente!\n\nDetalhe do erro:\n" + ex.Message + "\n" + ex.InnerException);
            }
        }

        /// <summary>
        /// Envia o pedido assinado, guarda o retorno e, com o status 102, registra a faixa no servidor.
        /// Devolve a mensagem para o usuário.
        /// </summary>
        internal string inutiliza(string cnpj, int serie, int inicial, int final, string motivo)
        {
            if (!System.IO.Directory.Exists(_pasta))
                System.IO.Directory.CreateDirectory(_pasta);

            Lote lote = new Lote() { Versao = _configuracao.config.Versao, Certificate = _certificado };
            string retorno = lote.InutilizaNumeroNF(_ambiente, _configuracao.config.UFPrestador, cnpj, serie, inicial, final, motivo, _pasta);

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(retorno);
            Utils.SaveXmlDocument(doc, string.Format("{0}\\INUTILIZACAO_NOTAS_{1}a{2}_serie{3}.xml", _pasta, inicial, final, serie));

            Inutilizacao inutilizacao = new Inutilizacao(retorno);
            if (!inutilizacao.Sucesso)
                return string.Format("A inutilização não foi homologada!\r\nMotivo: {0} - {1}", inutilizacao.Status, inutilizacao.Motivo);

            _servidor.setInutilizacao(inutilizacao.CNPJ, inutilizacao.Numero_Inicial, inutilizacao.Numero_Final, inutilizacao.Serie, inutilizacao.Data, retorno);
            return string.Format("Números {0} a {1} da série {2} inutilizados com sucesso!\r\nProtocolo: {3}", inutilizacao.Numero_Inicial, inutilizacao.Numero_Final, inutilizacao.Serie, inutilizacao.Numero_Protocolo);
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NF_e.Classes;
using NF_e.ServidorNFe;

namespace NF_e
{
    /// <summary>
    /// Impressão de etiquetas de peças avulsas: cada peça é buscada no servidor pelo código e entra
    /// na lista; as marcadas são impressas no modelo de etiqueta da configuração.
    /// </summary>
    public partial class frmEtiquetaPeca : Form
    {
        private ServNF_e _servidor;
        private frmConfiguracao _configuracoes;
        private EtiquetaModelo _modelo;

        public frmEtiquetaPeca(ServNF_e servidor)
        {
            InitializeComponent();
            _servidor = servidor;
            _configuracoes = new frmConfiguracao();
            // Tipo de código e coluna inicial só valem para o modelo A, como nas outras etiquetas.
            _modelo = _configuracoes.config.ModeloPadraoEtiqueta.Equals("A") ? EtiquetaModelo.ModeloA : EtiquetaModelo.ModeloB;
            gbEtiqueta.Enabled = gbColuna.Enabled = _modelo == EtiquetaModelo.ModeloA;
        }

        private void btnAdicionar_Click(object sender, EventArgs e)
        {
            int id;
            if (!int.TryParse(txtCodigo.Text, out id))
            {
                MessageBox.Show("Código da Peça Inválido!");
                return;
            }
            try
            {
                Peca peca = _servidor.getPeca(id);
                if (peca == null)
                    MessageBox.Show("Peça Não Encontrada.");
                else if (string.IsNullOrEmpty(peca.EtiquetaDetran))
                    MessageBox.Show("A peça não tem etiqueta.");
                else
                {
                    int i = gvPecas.Rows.Add(true, peca.VeiculoProdutoID, peca.Nome, peca.EtiquetaDiginota, peca.EtiquetaDetran, peca.Localizacao, peca.Valor.ToString("C2"));
                    gvPecas.Rows[i].Tag = peca;
                    txtCodigo.Text = "";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ocorreu um erro na recuperação da peça. Verifique sua conexão e tente novamente!\n\nDetalhe do erro:\n" + ex.Message);
            }
            txtCodigo.Focus();
        }

        private void btnEnviar_Click(object sender, EventArgs e)
        {
            gvPecas.EndEdit();
            EtiquetaTipo tipo = rbQRCode.Checked ? EtiquetaTipo.QRCode : rbQrcodeLnk.Checked ? EtiquetaTipo.QRCodeLink : EtiquetaTipo.Barcode;
            List<DadosEtiqueta> dados = new List<DadosEtiqueta>();
            foreach (DataGridViewRow row in gvPecas.Rows)
            {
                if (Convert.ToBoolean(row.Cells["Selecionar"].Value))
                    dados.Add(getEtiqueta((Peca)row.Tag, tipo, _modelo, chkImpComModelo.Checked, chkImpComValor.Checked, _servidor.Url));
            }
            if (dados.Count == 0)
            {
                MessageBox.Show("Marque pelo menos uma Peça.");
                return;
            }
            new Etiqueta(this, dados, rbCol2.Checked ? EtiquetaColuna.Coluna2 : EtiquetaColuna.Coluna1, _modelo).Imprimir();
        }

        /// <summary>
        /// Etiqueta da peça, com as mesmas linhas das etiquetas por veículo: no modelo B produto,
        /// veículo, etiqueta Detran e localização, com o código Diginota e o valor à parte; no modelo
        /// A veículo, produto, código (em duas linhas quando longo ao lado do QR Code), etiqueta Detran,
        /// valor e localização. O link do QR Code aponta para a ficha de rastreamento da peça.
        /// </summary>
        internal static DadosEtiqueta getEtiqueta(Peca peca, EtiquetaTipo tipo, EtiquetaModelo modelo, bool comModelo, bool comValor, string urlServidor)
        {
            string carro = comModelo ? peca.Marca + " " + peca.Modelo + " " + peca.Ano + "/" + peca.AnoModel : peca.Marca + " " + peca.Ano + "/" + peca.AnoModel;
            string codigo = peca.EtiquetaDiginota ?? "";
            string valor = comValor && peca.Valor > 0 ? peca.Valor.ToString("C2") : "";
            bool qrCode = tipo == EtiquetaTipo.QRCode || tipo == EtiquetaTipo.QRCodeLink;

            DadosEtiqueta result = new DadosEtiqueta(qrCode, modelo)
            {
                Barcode = tipo == EtiquetaTipo.QRCodeLink
                        ? string.Format("{0}?id={1}&bar=1", urlServidor.ToLower().Replace(".servnf-e2.0/servnf-e.asmx", "/Desmanche/Ficha_Ratreamento_Peça.aspx"), peca.VeiculoProdutoID)
                        : codigo
            };

            if (modelo == EtiquetaModelo.ModeloB)
            {
                result.AddLinha(peca.Nome).AddLinha(carro).AddLinha(peca.EtiquetaDetran).AddLinha(peca.Localizacao);
                result.CodigoDiginota = codigo;
                result.Valor = valor;
                return result;
            }

            const int maxCodigo = 11;
            result.AddLinha(carro).AddLinha(peca.Nome);
            if (qrCode && codigo.Length > maxCodigo)
                result.AddLinha(codigo.Substring(0, maxCodigo)).AddLinha(codigo.Substring(maxCodigo));
            else
                result.AddLinha(codigo);
            result.AddLinha(peca.EtiquetaDetran);
            if (valor != "")
                result.AddLinha(valor);
            return result.AddLinha(peca.Localizacao);
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

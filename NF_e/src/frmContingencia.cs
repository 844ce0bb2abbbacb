using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using NF_e_lib;
using NF_e_lib.SEFAZ;

namespace NF_e
{
    /// <summary>
    /// Impressão do DANFE em contingência (formulário de segurança, FS-DA): a nota do emitente da
    /// configuração é montada com os produtos informados em frmContingenciaProduto, recebe a chave
    /// de acesso com a forma de emissão em contingência e é impressa na impressora escolhida.
    /// </summary>
    public partial class frmContingencia : Form
    {
        private frmConfiguracao _configuracao;
        private List<ItemNFe> _itens = new List<ItemNFe>();

        public frmContingencia()
        {
            InitializeComponent();
            _configuracao = new frmConfiguracao();
        }

        private void btnAdicionar_Click(object sender, EventArgs e)
        {
            frmContingenciaProduto produto = new frmContingenciaProduto();
            if (produto.ShowDialog(this) == DialogResult.OK)
            {
                _itens.Add(produto.ItemNfe);
                atualizaLista();
            }
        }

        private void btnRemover_Click(object sender, EventArgs e)
        {
            if (lvProdutos.SelectedIndices.Count > 0)
            {
                _itens.RemoveAt(lvProdutos.SelectedIndices[0]);
                atualizaLista();
            }
        }

        private void atualizaLista()
        {
            lvProdutos.Items.Clear();
            foreach (ItemNFe item in _itens)
            {
                ListViewItem linha = new ListViewItem(item.Produto.Codigo);
                linha.SubItems.Add(item.Produto.Descricao);
                linha.SubItems.Add(item.Produto.Quantidade.ToString("#,##0.####"));
                linha.SubItems.Add(item.Produto.Valor_unitario.ToString("#,##0.00##"));
                linha.SubItems.Add(valorProduto(item).ToString("#,##0.00"));
                lvProdutos.Items.Add(linha);
            }
            lbTotal.Text = "Total da Nota: " + totais(_itens).Total_NF.ToString("#,##0.00");
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            int numero, serie;
            if (!int.TryParse(txtNumero.Text, out numero) || !int.TryParse(txtSerie.Text, out serie) || txtDestNome.Text.Trim() == "" || _itens.Count == 0)
            {
                MessageBox.Show("Informe o número, a série, o destinatário e pelo menos um produto.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            PrintDialog printDialog = new PrintDialog();
            printDialog.PrinterSettings = new PrinterSettings();
            if (printDialog.ShowDialog(this) != DialogResult.OK)
                return;
            try
            {
                NF_e_lib.NFe nfe = montaNota(_configuracao.emitent, _configuracao.config, numero, serie, txtNatOp.Text.Trim(), txtDestNome.Text.Trim(), txtDestDoc.Text, _itens);
                Danfe danfe = new Danfe(nfe, Application.StartupPath, new Autorizacao { Protocolo = "", Data = nfe.InfoNfe.Identificacao.Emissao });
                try
                {
                    danfe.Print(printDialog.PrinterSettings.PrinterName);
                }
                finally
                {
                    danfe.Dispose();
                }
                MessageBox.Show(string.Format("DANFE em contingência enviado para impressão.\r\nChave de acesso: {0}", nfe.InfoNfe.Identificacao.Chave));
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ocorreu um erro na impressão em contingência!\n\nDetalhe do erro:\n" + ex.Message);
            }
        }

        /// <summary>
        /// Nota de saída do emitente, emitida agora em contingência FS-DA, com os produtos e os totais
        /// e a chave de acesso já calculada.
        /// </summary>
        internal static NF_e_lib.NFe montaNota(emitentes.EmpresasRow emitente, configuracao.GeralRow config, int numero, int serie, string natOp, string destNome, string destDoc, List<ItemNFe> itens)
        {
            string documento = destDoc.limpaNaoNumerico();
            InfoNFe info = new InfoNFe
            {
                Identificacao = new Identificacao(config.Versao)
                {
                    Uf = config.UFPrestador,
                    Codigo = new Random().Next(1, 99999999),
                    NatOp = natOp,
                    Modelo = 55,
                    Serie = serie,
                    Numero = numero,
                    Emissao = DateTime.Now,
                    Saida_entrada = DateTime.Now,
                    Tipo = eTipoDocumento.Saida,
                    Formato_impressao = eFormatoImpressao.Retrato,
                    Forma_emissao = eFormaEmissao.ContingenciaFSDA,
                    Ambiente = config.IsAmbienteNull() ? eAmbiente.Homologacao : (eAmbiente)config.Ambiente,
                    Finalidade = eFinalidade.Normal
                },
                Emitente = new Emitente { Cnpj = emitente.cnpj.limpaNaoNumerico(), Nome = emitente.RazaoCertif, IM = emitente.im, Endereco = new Endereco { Uf = config.UFPrestador } },
                Destinatario = new Destinatario { Nome = destNome, Cnpj = documento.Length > 11 ? documento : null, Cpf = documento.Length == 11 ? documento : null, Endereco = new Endereco() },
                Totais = new Total { ICMS = totais(itens) },
                Transporte = new Transporte { Modalidade = eModalidadeFrete.SemFrete },
                Cobranca = new Cobranca()
            };
            for (int i = 0; i < itens.Count; i++)
            {
                itens[i].N_Item = i + 1;
                info.Produtos.Add(itens[i]);
            }
            NFeSerializer.calcChaveNfe(info, config.Versao);
            return new NF_e_lib.NFe { InfoNfe = info };
        }

        /// <summary>Total dos produtos, frete, seguro e desconto, e o total da nota.</summary>
        private static ICMSTotal totais(List<ItemNFe> itens)
        {
            ICMSTotal total = new ICMSTotal();
            foreach (ItemNFe item in itens)
            {
                total.Total_Produtos_Servicos += valorProduto(item);
                total.Frete += item.Produto.Frete;
                total.Seguro += item.Produto.Seguro;
                total.Desconto += item.Produto.Desconto;
            }
            total.Total_NF = total.Total_Produtos_Servicos + total.Frete + total.Seguro - total.Desconto;
            return total;
        }

        private static decimal valorProduto(ItemNFe item)
        {
            return Math.Round(item.Produto.Quantidade * item.Produto.Valor_unitario, 2);
        }

        private void btnFechar_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

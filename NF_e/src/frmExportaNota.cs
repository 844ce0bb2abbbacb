using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using NF_e_lib;

namespace NF_e
{
    /// <summary>
    /// Copia para uma pasta os XML das NF-e de um emitente emitidas num período de meses, tirados da
    /// pasta de guarda de NF-e (arquivos NFe_[chave].xml).
    /// </summary>
    public partial class frmExportaNota : Form
    {
        private string _xmlPath;

        public frmExportaNota(emitentes emitentes, string xmlPath)
        {
            InitializeComponent();
            _xmlPath = xmlPath;
            if (emitentes != null)
            {
                cmbEmitente.DataSource = emitentes.Empresas;
                cmbEmitente.DisplayMember = "descricao";
            }
        }

        private void btnDestino_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                txtDestino.Text = folderBrowserDialog1.SelectedPath;
        }

        private void btnEnviar_Click(object sender, EventArgs e)
        {
            if (cmbEmitente.SelectedItem == null || txtDestino.Text == "" || !Directory.Exists(_xmlPath ?? ""))
            {
                MessageBox.Show("Selecione o emitente e a pasta de destino.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                List<string> notas = notasDoPeriodo(_xmlPath, (cmbEmitente.SelectedItem as DataRowView)["cnpj"].ToString(), dtInicial.Value, dtFinal.Value);
                foreach (string nota in notas)
                    File.Copy(nota, Path.Combine(txtDestino.Text, Path.GetFileName(nota)), true);
                MessageBox.Show(string.Format("{0} NF-e exportada(s) para {1}.", notas.Count, txtDestino.Text));
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ocorreu um erro na exportação das NF-e!\n\nDetalhe do erro:\n" + ex.Message);
            }
        }

        /// <summary>
        /// Arquivos NFe_[chave].xml da pasta cuja chave de acesso traz o CNPJ do emitente (posições
        /// 7 a 20) e o ano e mês de emissão (AAMM, posições 3 a 6) entre os meses de início e fim.
        /// </summary>
        internal static List<string> notasDoPeriodo(string pasta, string cnpj, DateTime inicio, DateTime fim)
        {
            List<string> notas = new List<string>();
            string cnpjEmitente = cnpj.limpaNaoNumerico();
            int de = inicio.Year * 100 + inicio.Month;
            int ate = fim.Year * 100 + fim.Month;
            foreach (string arquivo in Directory.GetFiles(pasta, "NFe_*.xml"))
            {
                string chave = Path.GetFileNameWithoutExtension(arquivo).Substring(4);
                int aamm;
                if (chave.Length != 44 || chave.Substring(6, 14) != cnpjEmitente || !int.TryParse(chave.Substring(2, 4), out aamm))
                    continue;
                int mes = 200000 + aamm;
                if (mes >= de && mes <= ate)
                    notas.Add(arquivo);
            }
            return notas;
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

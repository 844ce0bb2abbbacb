using System;
using System.Windows.Forms;
using NF_e.ServidorNFe;

namespace NF_e
{
    /// <summary>
    /// Login do usuário no servidor para as funções de legado. _pessoaid é o usuário aceito pelo
    /// servidor (0 quando o usuário e a senha não valem ou não têm permissão); _cancelar fica true
    /// quando a tela é fechada sem tentar o login.
    /// </summary>
    public partial class frmLogin : Form
    {
        private ServNF_e _servidor;
        public int _pessoaid = 0;
        public bool _cancelar = true;

        public frmLogin(ServNF_e servidor)
        {
            InitializeComponent();
            _servidor = servidor;
        }

        private void btnEntrar_Click(object sender, EventArgs e)
        {
            if (txtUsuario.Text.Trim() == "" || txtSenha.Text == "")
            {
                MessageBox.Show("Informe o usuário e a senha.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                _pessoaid = _servidor.getLogin(txtUsuario.Text.Trim(), txtSenha.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ocorreu um erro no login. Verifique sua conexão e tente novamente!\n\nDetalhe do erro:\n" + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            _cancelar = false;
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            _pessoaid = 0;
            _cancelar = true;
            Close();
        }
    }
}

/*
 * Lets the user edit two settings stores, the general configuration dataset and the emitter
 * dataset, and saves each as XML in the program folder. The constructor builds the controls and
 * then reads each file, if present, into its dataset and copies the first row onto the controls.
 * On Ok, validaConfig runs first. Only if it passes does salvaConfiguracao rewrite the
 * configuration file from the controls, after which btnOk_Click rewrites the emitter file. Reading
 * FileName or FileNameEmit moves any older copy out of the common application-data folder first,
 * so every read and write targets the program-folder path. The test-email button also goes through
 * salvaConfiguracao, so it saves the configuration without validating it.
 */
using System;
using System.Windows.Forms;
using NF_e_lib;
using System.Net.Mail;

namespace NF_e
{
    public partial class frmConfiguracao : Form
    {
        /// <summary>
        /// Typed dataset holding the Geral table; filled from FileName in the constructor and
        /// replaced row-wise by salvaConfiguracao.
        /// </summary>
        private configuracao _cfg;

        /// <summary>
        /// Typed dataset holding the Empresas table; filled from FileNameEmit in the constructor
        /// and rebuilt in btnOk_Click.
        /// </summary>
        private emitentes _emt;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// First Geral row as loaded or last saved. When the table is empty it returns a new row
        /// that is never added to the table, so callers see column defaults and nothing is stored.
        /// </summary>
        public configuracao.GeralRow config
        {
            get
            {
                configuracao.GeralDataTable dt = this._cfg.Geral;

                if (dt.Rows.Count > 0)
                {
                    return dt.Rows[0] as configuracao.GeralRow;
                }
                else
                {
                    return dt.NewGeralRow();
                }
            }
        }

        /// <summary>Nome do arquivo de configuração.</summary>
        private string fileName = string.Format("{0}\\configuracao.xml", Application.CommonAppDataPath);

        /// <summary>
        /// Target of the move done by FileName; this is the path actually read and written.
        /// </summary>
        private string newFName = string.Format("{0}\\configuracao.xml", Application.StartupPath);

        /// <summary>Nome do arquivo de configuração com o CNPJ e os dados do emitente.</summary>
        private string fileNameEmit = string.Format("{0}\\emt.xml", Application.CommonAppDataPath);

        private string newFNameEmit = string.Format("{0}\\emt.xml", Application.StartupPath);

        /// <summary>
        /// Each read moves configuracao.xml from the common app-data folder to the program folder.
        /// File.Copy is called with overwrite, so if the file exists in both places the copy in the
        /// program folder is replaced.
        /// </summary>
        public string FileName
        {
            get
            {
                if (System.IO.File.Exists(fileName))
                {
                    System.IO.File.Copy(fileName, newFName, true);

                    System.IO.File.Delete(fileName);
                }

                return newFName;
            }
        }

        /// <summary>
        /// Same pattern as config for the Empresas table: first row, or a detached new row when
        /// empty.
        /// </summary>
        public emitentes.EmpresasRow emitent
        {
            get
            {
                emitentes.EmpresasDataTable dt = this._emt.Empresas;

                if (dt.Rows.Count > 0)
                {
                    return dt.Rows[0] as emitentes.EmpresasRow;
                }
                else
                {
                    return dt.NewEmpresasRow();
                }
            }
        }

        /// <summary>
        /// Same one-time move as FileName, for emt.xml, with the same overwrite when both copies
        /// exist.
        /// </summary>
        public string FileNameEmit
        {
            get
            {
                if (System.IO.File.Exists(fileNameEmit))
                {
                    System.IO.File.Copy(fileNameEmit, newFNameEmit, true);

                    System.IO.File.Delete(fileNameEmit);
                }

                return newFNameEmit;
            }
        }

        /// <summary>
        /// Values are given explicitly, so DSF is 1 and ABRASF is 2 rather than starting at 0.
        /// </summary>
        public enum eTipoNFSe
        {
            DSF = 1,
            ABRASF = 2
        }

        public frmConfiguracao()
        {
            // Must run first: every control assigned below is created here.
            InitializeComponent();

            #region Configuração

            _cfg = new configuracao();

            // Each FileName read may move the old file; by ReadXml the old path is gone, so both
            // calls return the same program-folder path.
            if (System.IO.File.Exists(FileName))
            {
                _cfg.ReadXml(FileName);

                //Configurações Gerais 
                configuracao.GeralDataTable dt = this._cfg.Geral;
                if (dt.Rows.Count > 0)
                {
                    configuracao.GeralRow row = dt.Rows[0] as configuracao.GeralRow;

                    this.txtCertificado.Text = row.Certificado;
                    this.txtPasta.Text = row.PastaXml;
                    this.chkGeracaoLote.Checked = row.GeracaoLoteAutomatica;
                    this.txtIntervalo.Text = row.IntervaloGeracaoLote.ToString();

                    // Nullable columns are checked before reading, because reading a null
                    // value-type column of a typed row throws; a null leaves the designer default
                    // in the control.
                    if (!row.IsImpressoraPadraoNull())
                    {
                        this.txtImpressora.Text = row.ImpressoraPadrao;
                    }
                    if (!row.IsImpressaoAutomaticaNull())
                    {
                        this.chkGeracaoLote.Checked = row.GeracaoLoteAutomatica;
                    }
                    if (!row.IsQuantidadeMinimaLoteNull())
                    {
                        this.txtQuantidadeMinimaLote.Text = row.QuantidadeMinimaLote.ToString();
                    }
                    // Fills a null SSL in the in-memory row so that reading row.SSL further down
                    // does not hit a null.
                    if (row.IsSSLNull())
                    {
                        row.SSL = false;
                    }

                    this.txtNome.Text = row.NomeEmail;
                    this.txtEmail.Text = row.Email;
                    this.txtEmailCopia.Text = row.EmailCopia;
                    this.txtTextoEmail.Text = row.TextoEmail;
                    this.txtTextoEmailFone.Text = row.TextoEmailFone;
                    this.txtSMTP.Text = row.SMTP;
                    this.txtUsuario.Text = row.Usuario;
                    this.txtSenha.Text = row.Senha;

                    this.txtWebservice.Text = row.Webservice;
                    this.txtWebserviceNFSe.Text = row.WebserviceNFSe;
                    this.txtWebserviceNF2122.Text = row.WebserviceNF2122;
                    this.txtWebserviceCTe.Text = row.WebserviceCTe;
                    this.txtPortal.Text = row.PortalGuarda;
                    this.chkSSL.Checked = row.SSL;

                    this.txtEmailRPS.Text = row.TextoEmailRPS;
                    this.txtEmailNF21.Text = row.TextoEmailNF21;
                    this.txtEmailBoleto.Text = row.TextoEmailBoleto;
                    this.txtEmailBoletoAviso.Text = row.TextoEmailBoletoAviso;
                    this.txtEmailBoletoAvisoPgto.Text = row.TextoEmailBoletoAvisoPgto;
                    this.txtUF.Text = row.UFPrestador;
                    this.txtEndereco.Text = row.EnderecoPrestador;
                    this.txtDescricaoAtividade.Text = row.DescricaoAtividade;

                    this.txtPorta.Text = row.EmailPorta.ToString();
                    this.txtCidadeNFSe.Text = row.CidadeNFSe;
                    // An empty stored version is shown, and kept in the row, as "1.10", the first
                    // entry of cmbVersao.
                    if(row.Versao == "")
                    {
                        row.Versao = "1.10";
                    }
                    cmbVersao.Text = row.Versao;

                    // 1 selects Produção and 2 Homologação; any other stored value unchecks both,
                    // including the designer default Homologação.
                    btnProducao.Checked = row.Ambiente == 1;
                    btnHomologa.Checked = row.Ambiente == 2;

                    // "A" maps to Comum and "B" to 100 x 60; salvaConfiguracao writes the same
                    // letters back.
                    rbModeloA.Checked   = row.ModeloPadraoEtiqueta == "A";
                    rbModeloB.Checked   = row.ModeloPadraoEtiqueta == "B";

                    txtLogoEtiqueta.Text = row.LogoEmpresa;
                }
            }

            #endregion

            #region Emitente

            // Created even when no file exists, so btnOk_Click always has a table to fill.
            this._emt = new emitentes();

            if (System.IO.File.Exists(FileNameEmit))
            {
                _emt.ReadXml(FileNameEmit);

                //Emitente 
                emitentes.EmpresasDataTable dt = this._emt.Empresas;
                if (dt.Rows.Count > 0)
                {
                    emitentes.EmpresasRow row = dt.Rows[0] as emitentes.EmpresasRow;

                    this.txtCNPJ.Text = row.cnpj;

                    this.txtIM.Text = row.im;

                    this.txtRazao.Text = row.descricao;

                    this.txtRazaoCertf.Text = row.RazaoCertif;

                    this.txtCPFCNPJcertif.Text = row.CnpjCpfCertif;

                    // A null flag is shown as unchecked.
                    this.chkEnviaTab.Checked = !row.IsEnvioTabNull() && row.EnvioTab;

                    this.chkEstacionamento.Checked = !row.IsEstacionamentoNull() && row.Estacionamento;

                    // A null value shows "4", matching the designer default; btnOk_Click stores 10
                    // if this text later fails to parse.
                    this.txtMinutosResposta.Text = row.IsMinutosRespostaNull() ? "4" : row.MinutosResposta.ToString();

                    // A CPF read into the CNPJ mask of the designer comes back as 16 characters. The
                    // CPF mask that the radio button's handler then sets drops the text, so it is
                    // written again.
                    if (this.txtCPFCNPJcertif.Text.Length == 16)
                    {
                        this.rbCPF.Checked = true;
                        this.txtCPFCNPJcertif.Text = row.CnpjCpfCertif;
                    }
                    else
                    {
                        this.rbCNPJ.Checked = true;
                    }

                    // Same length check and re-write as above, for the emitter's own document
                    // field and its CPF/CNPJ radio pair.
                    if(this.txtCNPJ.Text.Length == 16)
                    {
                        this.rbEmpCPF.Checked = true;
                        this.txtCNPJ.Text = row.cnpj;
                    }
                    else
                    {
                        this.rbEmpCNPJ.Checked = true;
                    }

                    // Any other TipoNF21 value leaves the designer default, Tormenix, checked.
                    switch(row.TipoNF21)
                    {
                        case "Tormenix":
                            rbNF21Tormenix.Checked = true;
                            break;
                        case "Importada":
                            rbNF21Importada.Checked = true;
                            break;
                    }
                }
            }

            #endregion
        }

        /// <summary>
        /// Writes the dataset as it currently is, without copying anything from the controls.
        /// </summary>
        public void Salvar()
        {
            this._cfg.WriteXml(FileName);
        }

        /// <summary>
        /// Replaces the whole Geral table with one row built from the controls and writes it to
        /// disk. The file is deleted only after the row is built, so an exception in the int.Parse
        /// calls below leaves the old config file in place.
        /// </summary>
        private configuracao.GeralRow salvaConfiguracao()
        {
            configuracao.GeralDataTable dt = this._cfg.Geral;
            configuracao.GeralRow row = dt.NewGeralRow();

            // Inverse of the constructor mapping: Produção gives 1, anything else 2.
            row.Ambiente = btnProducao.Checked ? 1 : 2;
            row.OrientacaoImpressao = 1;
            row.Certificado = txtCertificado.Text;
            row.PastaXml = txtPasta.Text;
            row.Versao = cmbVersao.SelectedText;
            // int.Parse throws on empty or non-numeric text; validaConfig range-checks this field
            // only when a webservice URL is filled in.
            row.IntervaloGeracaoLote = int.Parse(this.txtIntervalo.Text);
            row.GeracaoLoteAutomatica = this.chkGeracaoLote.Checked;
            row.QuantidadeMinimaLote = int.Parse(this.txtQuantidadeMinimaLote.Text);
            row.ImpressoraPadrao = txtImpressora.Text;

            row.NomeEmail = txtNome.Text;
            row.Email = txtEmail.Text;
            row.EmailCopia = txtEmailCopia.Text;
            row.TextoEmail = txtTextoEmail.Text;
            row.TextoEmailFone = txtTextoEmailFone.Text;
            row.SMTP = txtSMTP.Text;
            row.Usuario = txtUsuario.Text;
            row.Senha = txtSenha.Text;

            row.Webservice = txtWebservice.Text;
            row.WebserviceNFSe = txtWebserviceNFSe.Text;
            row.WebserviceNF2122 = txtWebserviceNF2122.Text;
            row.WebserviceCTe = txtWebserviceCTe.Text;
            row.PortalGuarda = txtPortal.Text;

            row.TextoEmailRPS = txtEmailRPS.Text;
            row.TextoEmailNF21 = txtEmailNF21.Text;
            row.TextoEmailBoleto = txtEmailBoleto.Text;
            row.TextoEmailBoletoAviso = txtEmailBoletoAviso.Text;
            row.TextoEmailBoletoAvisoPgto = txtEmailBoletoAvisoPgto.Text;

            row.EnderecoPrestador = this.txtEndereco.Text;
            row.UFPrestador = this.txtUF.Text;
            row.DescricaoAtividade = this.txtDescricaoAtividade.Text;

            // This later assignment is the value saved, so the version is the combo's text whether
            // it was typed or picked from the list.
            row.Versao = cmbVersao.Text;

            // Empty port text becomes 25; "587" becomes 587; other non-numeric text throws from
            // int.Parse.
            row.EmailPorta = (string.IsNullOrEmpty(txtPorta.Text) ? 25 : int.Parse(txtPorta.Text));

            row.SSL = chkSSL.Checked;

            row.CidadeNFSe = txtCidadeNFSe.Text;

            row.ModeloPadraoEtiqueta = rbModeloA.Checked ? "A" : "B";

            row.LogoEmpresa = txtLogoEtiqueta.Text;
            // These two have no control on the form and are copied from the current row. This must
            // happen before the Rows.Clear below, or config would return a fresh detached row with
            // defaults.
            row.TempoEmail = config.TempoEmail;
            row.AbrasfUrl = config.AbrasfUrl;

            // Clearing before adding keeps the table, and so the file, at exactly one Geral row.
            dt.Rows.Clear();

            dt.AddGeralRow(row);

            if (System.IO.File.Exists(FileName))
            {
                System.IO.File.Delete(FileName);
            }

            this._cfg.WriteXml(FileName);

            return row;
        }

        /// <summary>
        /// Checks run in order, and the first failure shows its message and returns false, so only
        /// one error is reported per click. Returns true only when every check passes.
        /// </summary>
        private bool validaConfig()
        {
            int value;

            // Spaces are stripped, so a URL of only blanks counts as empty and skips the interval
            // check. Example: "3" or "abc" fails, "5" through "600" pass.
            if (txtWebservice.Text.Replace(" ", "") != "" || txtWebserviceNFSe.Text.Replace(" ", "") != "")
            {
                if (!int.TryParse(this.txtIntervalo.Text, out value) || value < 5 || value > 600)
                {
                    MessageBox.Show("Intervalo de tempo inválido!\n\nO intervalo de tempo deve ser um valor inteiro entre 5 e 600.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.txtIntervalo.Focus();
                    this.txtIntervalo.SelectAll();
                    return false;
                }
            }

            // With punctuation and spaces stripped, an untouched mask is empty. A full CNPJ mask
            // is 18 characters and a full CPF mask 14, so a shorter Text means digits are missing;
            // the CPF case also shows the CNPJ message.
            if (this.txtCNPJ.Text.Replace(".", "").Replace("/", "").Replace("-", "").Replace(" ", "") == "" ||
                (rbEmpCNPJ.Checked && this.txtCNPJ.Text.Length < 18) ||
                (rbEmpCPF.Checked && this.txtCNPJ.Text.Length < 14))
            {
                MessageBox.Show("O CNPJ é Obrigatório!", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (txtRazao.Text.Replace(" ", "") == "")
            {
                MessageBox.Show("A Razão Social é obrigatória!", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Same stripping as the CNPJ check, so an IM made only of dots, slashes, dashes or
            // spaces is rejected.
            if (txtIM.Text.Replace(".", "").Replace("/", "").Replace("-", "").Replace(" ", "") == "")
            {
                MessageBox.Show("A Inscrição Municipal é obrigatória!", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Uses the same 14- and 18-character full-mask lengths as the emitter check, chosen by
            // the certificate's own radio pair.
            if (rbCPF.Checked && txtCPFCNPJcertif.Text.Length < 14)
            {
                MessageBox.Show("Digite o CPF do certificado Completo!", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (rbCNPJ.Checked && txtCPFCNPJcertif.Text.Length < 18)
            {
                MessageBox.Show("Digite o CNPJ do certificado Completo!", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        private void btnCertificado_Click(object sender, EventArgs e)
        {
            NFeLib nf = new NFeLib();

            // A null return leaves the previous certificate text untouched; otherwise the
            // certificate's Subject is stored as the identifier.
            System.Security.Cryptography.X509Certificates.X509Certificate2 certificado = nf.DisplayCertCollection(this);

            if (certificado != null)
            {
                this.txtCertificado.Text = certificado.Subject;
            }
        }

        private void btnPasta_Click(object sender, EventArgs e)
        {
            if (this.folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.txtPasta.Text = this.folderBrowserDialog1.SelectedPath;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // On failure the method does nothing further, so DialogResult stays unset and the form
            // stays open.
            if (validaConfig())
            {
                // Runs before the emitter file is touched; if it throws, the emitter file is not
                // deleted or rewritten.
                salvaConfiguracao();

                if (System.IO.File.Exists(FileNameEmit))
                {
                    System.IO.File.Delete(FileNameEmit);
                }

                emitentes.EmpresasDataTable dt = this._emt.Empresas;
                emitentes.EmpresasRow row = dt.NewEmpresasRow();

                // Any comma in the masked text is stored as a period; the same replacement is
                // applied to the certificate document.
                row.cnpj = this.txtCNPJ.Text.Replace(",", ".");

                row.im = txtIM.Text;

                row.descricao = this.txtRazao.Text;

                row.CnpjCpfCertif = this.txtCPFCNPJcertif.Text.Replace(",", ".");

                row.RazaoCertif = this.txtRazaoCertf.Text;

                int minutos = 0;
                if (int.TryParse(this.txtMinutosResposta.Text, out minutos))
                {
                    row.MinutosResposta = minutos;
                }
                else
                {
                    // Unparsable text, such as empty, is stored as 10 minutes, unlike the "4"
                    // shown on load for a null value.
                    row.MinutosResposta = 10;
                }

                row.EnvioTab = chkEnviaTab.Checked ? true : false;

                row.Estacionamento = chkEstacionamento.Checked ? true : false;

                // If neither radio is checked, TipoNF21 is left unset in the new row.
                if(rbNF21Tormenix.Checked)
                {
                    row.TipoNF21 = "Tormenix";
                }
                else if (rbNF21Importada.Checked)
                {
                    row.TipoNF21 = "Importada";
                }

                // As with the Geral table, the emitter table is cleared so the file holds exactly
                // one row.
                dt.Rows.Clear();

                dt.AddEmpresasRow(row);

                this._emt.WriteXml(FileNameEmit);

                // Setting DialogResult on a form shown modally closes it and returns OK to the
                // caller.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        /// <summary>
        /// openFileDialog1 is shared by every file-picker button here, so each opening starts from
        /// the previously chosen file name.
        /// </summary>
        private void btnTexto_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.txtTextoEmail.Text = openFileDialog1.FileName;
            }
        }

        private void btnEmailNf21_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.txtEmailNF21.Text = openFileDialog1.FileName;
            }
        }

        private void btnImpressora_Click(object sender, EventArgs e)
        {
            if (printDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.txtImpressora.Text = printDialog1.PrinterSettings.PrinterName;
            }
        }

        /// <summary>
        /// The interval and minimum lot size are editable only while automatic lot generation is
        /// checked. This also runs when the constructor sets Checked to a new value.
        /// </summary>
        private void chkGeracaoLote_CheckedChanged(object sender, EventArgs e)
        {
            this.txtIntervalo.ReadOnly = !this.chkGeracaoLote.Checked;
            this.txtQuantidadeMinimaLote.ReadOnly = !this.chkGeracaoLote.Checked;
        }

        /// <summary>
        /// Wired only to rbCNPJ. CheckedChanged fires on both check and uncheck, so switching to
        /// rbCPF also lands here and sets the CPF mask.
        /// </summary>
        private void rbCNPJ_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbCNPJ.Checked)
            {
                this.txtCPFCNPJcertif.Mask = "99.999.999/9999-99";
            }

            if (this.rbCPF.Checked)
            {
                this.txtCPFCNPJcertif.Mask = "999.999.999-99";
            }
        }

        /// <summary>
        /// Wired only to rbEmpCNPJ; as above, unchecking it when rbEmpCPF is chosen runs this too
        /// and applies the CPF mask.
        /// </summary>
        private void rbEmpCNPJ_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbEmpCNPJ.Checked)
            {
                this.txtCNPJ.Mask = "99.999.999/9999-99";
            }

            if (this.rbEmpCPF.Checked)
            {
                this.txtCNPJ.Mask = "999.999.999-99";
            }
        }

        private void btnEmailRPS_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.txtEmailRPS.Text = openFileDialog1.FileName;
            }
        }

        private void btnEnvioTeste_Click(object sender, EventArgs e)
        {
            // Persists the current control values, unvalidated, and uses the returned row as the
            // mail settings. Any exception from the int.Parse calls in salvaConfiguracao is not
            // caught here.
            configuracao.GeralRow row = salvaConfiguracao();

            string[] emails = row.EmailCopia.Replace(",", ";").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

            MailMessage mensagem = new MailMessage();

            mensagem.From = new MailAddress(row.Email, row.NomeEmail);

            mensagem.Subject = "Envio automático de e-mail de teste";

            mensagem.IsBodyHtml = false;

            mensagem.Body = "Este e-mail tem como finalidade testar as configurações de envio do seu emissor de NF-e.\n\nAtt,\nEquipe do Tormenix.";

            foreach (string email in emails)
            {
                try
                {
                    // The first address that MailAddress rejects aborts the whole test with a
                    // message, and nothing is sent.
                    mensagem.To.Add(new MailAddress(email));
                }
                catch
                {
                    MessageBox.Show("Endereço de email inválido: " + email);
                    return;
                }
            }

            try
            {
                // EmailClient is built from the saved row, so server, port, SSL and credentials
                // all come from what was just written.
                EmailClient mail = new EmailClient(row);
                mail.Send(mensagem);
                MessageBox.Show("E-mail de e-mail de teste realizado com sucesso.");
            }
            catch (Exception ex)
            {
                // Both the exception message and its inner exception are shown, since send
                // failures often carry the detail in the inner one.
                string erro = string.Format("\n\nErro:\n{0}\n\n{1}", ex.Message, ex.InnerException);
                MessageBox.Show("Falha no envio de e-mail! Por favor confira as configurações de envio ou a sua conexão de rede." + erro);
            }
        }

        /// <summary>
        /// Each of these handlers delegates to rbTipo21Check.
        /// </summary>
        private void rbNF21Tormenix_CheckedChanged(object sender, EventArgs e)
        {
            rbTipo21Check();
        }

        private void rbNF21Mikrotik_CheckedChanged(object sender, EventArgs e)
        {
            rbTipo21Check();
        }

        private void rbNF21MKAUTH_CheckedChanged(object sender, EventArgs e)
        {
            rbTipo21Check();
        }

        /// <summary>
        /// Sets the two NF 21/22 radios to opposite states, following whichever is checked; if
        /// neither is checked, nothing changes.
        /// </summary>
        private void rbTipo21Check()
        {
            if (rbNF21Tormenix.Checked)
            {
                rbNF21Tormenix.Checked = true;
                rbNF21Importada.Checked = false;
            }
            else if(rbNF21Importada.Checked)
            {
                rbNF21Tormenix.Checked = false;
                rbNF21Importada.Checked = true;
            }
        }

        private void btnEmailBoleto_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.txtEmailBoleto.Text = openFileDialog1.FileName;
            }
        }

        private void btnEmailBoletoAviso_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.txtEmailBoletoAviso.Text = openFileDialog1.FileName;
            }
        }

        private void btnEmailBoletoAvisoPgto_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.txtEmailBoletoAvisoPgto.Text = openFileDialog1.FileName;
            }
        }

        /// <summary>
        /// The chosen file path is stored as text and saved as LogoEmpresa; the file itself is not
        /// opened here.
        /// </summary>
        private void btnLogoEtiqueta_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.txtLogoEtiqueta.Text = openFileDialog1.FileName;
            }
        }
    }
}

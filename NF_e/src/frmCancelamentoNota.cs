/*
 * A Windows Forms dialog that cancels an electronic invoice already known to the server cache. The
 * user picks an issuer, types number, series and a reason, and the form looks the invoice up, asks
 * for confirmation, builds a cancellation event through a Lote and sends it. It then parses the
 * returned XML. On success it writes a distribution XML into the guarda folder, e-mails it, and
 * records the cancellation on the server and on the portal; if the portal call throws, it saves
 * the protocol in the temporary folder instead. The server, portal, configuration, issuer list and
 * certificate come from the constructor and are shared by every step.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Net.Mail;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using NF_e.ServidorNFe;
using NF_e.PortalNFe;
using System.Xml;
using System.Security.Cryptography.X509Certificates;
using NF_e_lib;
using NF_e_lib.SEFAZ;

namespace NF_e
{
    public class frmCancelamentoNota : Form
    {
        /// <summary>
        /// Acesso aos métodos do servidor
        /// </summary>
        private ServNF_e _servidor;

        /// <summary>
        /// Acesso aos métodos do portal
        /// </summary>
        private NF_e.PortalNFe.NF_e _portal;

        /// <summary>
        /// Configurações da tela de configuração
        /// </summary>
        private configuracao.GeralRow _config;

        /// <summary>
        /// Informações dos CNPJs importados do arquivo de emitentes
        /// </summary>
        private emitentes _emitentes;

        /// <summary>
        /// Informações do certificado selecionado na tela principal
        /// </summary>
        private X509Certificate2 _certificado;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox cmbEmitente;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.Button btnEnviar;
        private System.Windows.Forms.TextBox txtSerie;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtNumero;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtMotivo;

        /// <summary>
        /// Endereço da pasta temporária de trabalho
        /// </summary>
        private string _temp = String.Format("{0}\\guarda\\protocolo_cancelamento", System.Windows.Forms.Application.StartupPath);

        /// <summary>
        /// Endereço da pasta de guarda dos arquivos com problemas
        /// </summary>
        private string _guarda = String.Format("{0}\\guarda", System.Windows.Forms.Application.StartupPath);


        #region Construtores
        /// <param name="servidor">Acesso aos métodos do servidor</param>
        /// <param name="portal">Acesso aos métodos do portal</param>
        /// <param name="emitentes">Informações dos CNPJs importados do arquivo de emitentes</param>
        public frmCancelamentoNota(configuracao.GeralRow config, ServNF_e servidor, NF_e.PortalNFe.NF_e portal, emitentes emitentes, X509Certificate2 cert)
        {
            // Must run before the combo is bound below, because cmbEmitente is created inside
            // InitializeComponent.
            InitializeComponent();
            // The temporary folder is where setProtocoloEvento saves the protocol when the portal
            // call fails; it is checked again there before use.
            if (!System.IO.Directory.Exists(_temp))
            {
                System.IO.Directory.CreateDirectory(_temp);
            }
            // Only the issuer list is checked for null here; the other references are used as
            // given by the event handlers.
            _servidor = servidor;
            _portal = portal;
            _emitentes = emitentes;
            _certificado = cert;
            _config = config;
            //
            // Carregando a combo de emitentes
            //
            if (_emitentes != null)
            {
                // processoCancelamento and cancelaNFe read the "cnpj" column of the selected
                // DataRowView, so the bound rows must carry that column. With a null issuer list
                // the combo stays empty, SelectedItem is null, and the lookup throws a
                // NullReferenceException that btnEnviar_Click's catch displays.
                cmbEmitente.DataSource = _emitentes.Empresas;
                cmbEmitente.DisplayMember = "descricao";
            }

        }
        #endregion

        #region Eventos
        /// <summary>
        /// Evento do botão enviar
        /// </summary>
        private void btnEnviar_Click(object sender, EventArgs e)
        {
            /// Validações
            if (txtMotivo.Text.Length < 15)
            {
                // Length counts every character, spaces included; a 14-character reason such as
                // "Erro de digita" is rejected and nothing is sent.
                MessageBox.Show("O motivo de cancelamento deve conter pelo menos quinze (15) caracteres!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            int numero = 0;
            int serie = 0;
            // Both fields must parse as integers; if either fails, the click ends silently with no
            // message and no server call.
            if (int.TryParse(txtNumero.Text, out numero) && int.TryParse(txtSerie.Text, out serie))
            {
                // Any exception from the lookup, the send or the XML parsing further down ends up
                // in this catch, which shows the message, inner exception, stack trace, target
                // site and source.
                try
                {
                    ///consulta a nota para ver se está cancelado ou não
                    processoCancelamento(numero, serie);
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show("Ocorreu um erro na recuperação da nota fiscal. Verifique sua conexão e tente novamente!\n\nDetalhe do erro:\n" + ex.Message + "\n" + ex.InnerException + "\n" + ex.StackTrace + "\n" + ex.TargetSite + "\n" + ex.Source);
                }
            }

        }

        /// <summary>
        /// Evento do botão sair
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // The button is also the form's CancelButton, so pressing Esc runs this handler too.
            this.Close();
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Retorna a nota fiscal do cache do sistema e verifica se ela está cancelada.
        /// Caso não esteja, faz o processo de cancelamento da nota fiscal.
        /// </summary>
        private void processoCancelamento(int numero, int serie)
        {
            // The cache is queried by the CNPJ of the selected issuer plus number and series; a
            // null result means the invoice was not found.
            NFeInfo nfe = _servidor.getNotaInfo(new NFeCache() { Emitente = (cmbEmitente.SelectedItem as DataRowView)["cnpj"].ToString(), Numero = numero, Serie = serie });
            string opcao = "";
            if (nfe != null)
            {
                opcao = String.Format("A nota {0}, série {1} do emitente {2} foi encontrada, confirma o cancelamento?", numero, serie, (cmbEmitente.SelectedItem as DataRowView)["cnpj"].ToString());
                // An invoice already marked as cancelled is only reported; no request is built for
                // it.
                if (!nfe.Cancelada)
                {
                    // Button2 is the default, so pressing Enter on this dialog answers No and does
                    // not cancel.
                    if (MessageBox.Show(opcao, "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        cancelaNFe(numero, serie, nfe);
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(String.Format("A nota {0}, série {1} do emitente {2} já está cancelada!", numero, serie, (cmbEmitente.SelectedItem as DataRowView)["cnpj"].ToString()));
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("A nota fiscal consultada não foi encontrada!");
            }
        }

        /// <summary>
        /// Envia o pedido de cancelamento de NF-e para o SEFAZ
        /// </summary>
        private void cancelaNFe(int numero, int serie, NFeInfo nfe)
        {
            NFeSerializer nf = getNota(nfe);
            if (nf != null)
            {
                // The lot holds only this one invoice and signs with the certificate chosen on the
                // main screen.
                Lote lote = new Lote()
                {
                    Versao = nfe.Versao,
                    Certificate = _certificado,
                    Notas_Fiscais = { nf.NFe }
                };

                // The server's environment enum is mapped to the library's: Homologacao stays
                // Homologacao and any other value becomes Producao. The state comes from
                // configuration, while key and authorization protocol come from the cached
                // invoice.
                XmlDocument pedido = lote.GetPedidoCancelamentoEvento((nfe.Ambiente == NF_e.ServidorNFe.eAmbiente.Homologacao ? NF_e_lib.eAmbiente.Homologacao : NF_e_lib.eAmbiente.Producao),
                                                                                _config.UFPrestador,
                                                                                nfe.CNPJ_Emitente,
                                                                                nfe.Serie,
                                                                                nfe.Numero,
                                                                                txtMotivo.Text,
                                                                                nfe.Chave,
                                                                                nfe.Numero_Protocolo);

                // The same environment mapping is repeated, so the request goes to the environment
                // it was built for.
                string retorno = lote.EnviarPedidoCancelamento(pedido, (nfe.Ambiente == NF_e.ServidorNFe.eAmbiente.Homologacao ? NF_e_lib.eAmbiente.Homologacao : NF_e_lib.eAmbiente.Producao));
                // setProtocoloEvento returns true only when the returned status is 135.
                if (setProtocoloEvento(retorno, pedido, nf))
                {
                    System.Windows.Forms.MessageBox.Show(String.Format("A nota {0}, série {1} do emitente {2} foi cancelada com sucesso!", numero, serie, (cmbEmitente.SelectedItem as DataRowView)["cnpj"].ToString()));
                }
                else
                {
                    // Ler XML de retorno para tentar identificar o motivo
                    XmlDocument retxml = new XmlDocument();
                    retxml.LoadXml(retorno);
                    // Reads the same position that setProtocoloEvento uses for the first part of
                    // its reason text, and shows only that node's text to the user.
                    string msg = retxml.ChildNodes[0].ChildNodes[6].ChildNodes[0].ChildNodes[4].InnerText;
                    System.Windows.Forms.MessageBox.Show(String.Format("Falha ao cancelar a nota {0}, série {1} do emitente {2}!\r\n Motivo: {3}", numero, serie, (cmbEmitente.SelectedItem as DataRowView)["cnpj"].ToString(), msg));
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(String.Format("Falha ao cancelar a nota {0}, série {1} do emitente {2}!", numero, serie, (cmbEmitente.SelectedItem as DataRowView)["cnpj"].ToString()));
            }
        }

        /// <summary>
        /// Processa o retorno do evento de cancelamento e indica se o cancelamento foi homologado
        /// </summary>
        private bool setProtocoloEvento(string retorno, XmlDocument pedido, NFeSerializer nfe)
        {
            bool envioOk = false;
            // Checked again in case the folder was removed after the constructor created it.
            if (!System.IO.Directory.Exists(_temp))
            {
                System.IO.Directory.CreateDirectory(_temp);
            }

            XmlDocument xProt = new XmlDocument();
            xProt.LoadXml(retorno);

            // The status is taken by position, not by tag name; int.Parse throws on non-numeric
            // text, and the exception reaches the catch in btnEnviar_Click.
            int cStat = int.Parse(xProt.ChildNodes[0].ChildNodes[6].ChildNodes[0].ChildNodes[3].InnerText);
            // The stored reason joins the texts at child positions 4 and 7 with " - ".
            string xMotivo = xProt.ChildNodes[0].ChildNodes[6].ChildNodes[0].ChildNodes[4].InnerText + " - " + xProt.ChildNodes[0].ChildNodes[6].ChildNodes[0].ChildNodes[7].InnerText; ;
            string xEmail = "";

            try
            {
                // XmlNodeList returns null for an index past its end, so a shorter reply throws
                // here and the empty catch leaves xEmail as "", which makes enviaEmail add no
                // extra recipients.
                xEmail = xProt.ChildNodes[0].ChildNodes[6].ChildNodes[0].ChildNodes[10].InnerText;
            }
            catch
            {
            }
            // Only status 135 takes the success branch; every other value is recorded as a
            // failure.
            if (cStat == 135)
            {
                // Despite its name, this variable holds the text of the first chNFe element. It is
                // the key passed to the server and the portal and used in the fallback file name.
                string encData_hora = xProt.GetElementsByTagName("chNFe")[0].InnerText;
                // DateTime.Parse uses the current culture and throws if the dhRegEvento text
                // cannot be read.
                DateTime data_hora = DateTime.Parse(xProt.GetElementsByTagName("dhRegEvento")[0].InnerText);
                string protocolo = xProt.GetElementsByTagName("nProt")[0].InnerText;
                // Distribution and e-mail run before the server record, so an exception thrown by
                // them propagates before setCancelamento is called.
                enviaNFeDistribuicaoEvento(nfe, pedido.DocumentElement, xProt.DocumentElement, xEmail);
                // The success flag and the raw reply text are stored together with status, reason,
                // protocol and registration time.
                _servidor.setCancelamento(encData_hora, cStat, xMotivo, protocolo, data_hora, true, retorno);
                try
                {
                    _portal.SetCancelamento(encData_hora, data_hora, xProt.DocumentElement);
                }
                catch
                {
                    // A portal failure does not undo success; the protocol is kept as
                    // CANCELAMENTO_<key>.xml in the temporary folder and envioOk is still set.
                    Utils.SaveXmlDocument(xProt, String.Format("{0}\\CANCELAMENTO_{1}.xml", _temp, encData_hora));
                }
                envioOk = true;
            }
            else
            {
                // Failures are recorded under the key from the serialized invoice, with an empty
                // protocol, the local current time and the flag false.
                _servidor.setCancelamento(nfe.NFe.InfoNfe.Identificacao.Chave, cStat, xMotivo, "", DateTime.Now, false, retorno);
            }
            return envioOk;
        }

        /// <summary>
        /// Processa o retorno do pedido de cancelamento e indica se o cancelamento foi homologado
        /// </summary>
        private bool setProtocolo(string retorno, XmlDocument pedido, NFeSerializer nfe)
        {
            bool envioOk = false;
            if (!System.IO.Directory.Exists(_temp))
            {
                System.IO.Directory.CreateDirectory(_temp);
            }

            XmlDocument xProt = new XmlDocument();
            xProt.LoadXml(retorno);
            // Unlike setProtocoloEvento, status and reason are read from the first cStat and
            // xMotivo elements by tag name.
            int cStat = int.Parse(xProt.GetElementsByTagName("cStat")[0].InnerText);
            string xMotivo = xProt.GetElementsByTagName("xMotivo")[0].InnerText;
            // This path treats status 101 as success and reads the time from dhRecbto instead of
            // dhRegEvento.
            if (cStat == 101)
            {
                string encData_hora = xProt.GetElementsByTagName("chNFe")[0].InnerText;
                DateTime data_hora = DateTime.Parse(xProt.GetElementsByTagName("dhRecbto")[0].InnerText);
                string protocolo = xProt.GetElementsByTagName("nProt")[0].InnerText;
                // Uses the distribution builder that also receives the original invoice document.
                enviaNFeDistribuicao(nfe, pedido.DocumentElement, xProt.DocumentElement);
                _servidor.setCancelamento(encData_hora, cStat, xMotivo, protocolo, data_hora, true, retorno);
                try
                {
                    _portal.SetCancelamento(encData_hora, data_hora, xProt.DocumentElement);
                }
                catch
                {
                    Utils.SaveXmlDocument(xProt, String.Format("{0}\\CANCELAMENTO_{1}.xml", _temp, encData_hora));
                }
                envioOk = true;
            }
            else
            {
                _servidor.setCancelamento(nfe.NFe.InfoNfe.Identificacao.Chave, cStat, xMotivo, "", DateTime.Now, false, retorno);
            }
            return envioOk;
        }

        /// <summary>
        /// Envia o cancelamento para o cliente faz o processo de Distribuição
        /// </summary>
        private void enviaNFeDistribuicao(NFeSerializer nfe, XmlElement pedido, XmlElement protocolo)
        {
            // Builds the distribution XML from the stored invoice document, the request element
            // and the protocol element.
            XmlDocument doc = NFeSerializer.GetNFeDistribuicaoCancel(nfe.Document, pedido, protocolo);

            // Both distribution paths write to NFE_<key>_CANCEL.xml in the guarda folder, so a
            // second cancellation of the same key overwrites the file. The file is saved before
            // enviaEmail because it is attached by path.
            string arquivo = String.Format("{0}\\NFE_{1}_CANCEL.xml", _guarda, nfe.NFe.InfoNfe.Identificacao.Chave);
            Utils.SaveXmlDocument(doc, arquivo);
            // An empty extra destination means only the invoice's recipient addresses and the
            // configured copies are used.
            enviaEmail(nfe.NFe, arquivo, "");
        }

        /// <summary>
        /// Envia o cancelamento para o cliente faz o processo de Distribuição
        /// </summary>
        private void enviaNFeDistribuicaoEvento(NFeSerializer nfe, XmlElement pedido, XmlElement protocolo, string emailDest)
        {
            // The event variant builds the distribution from request and protocol only, without
            // the invoice document.
            XmlDocument doc = NFeSerializer.GetNFeDistribuicaoCancelEvento(pedido, protocolo);

            string arquivo = String.Format("{0}\\NFE_{1}_CANCEL.xml", _guarda, nfe.NFe.InfoNfe.Identificacao.Chave);
            Utils.SaveXmlDocument(doc, arquivo);
            enviaEmail(nfe.NFe, arquivo, emailDest);
        }

        /// <summary>
        /// Retorna a nota fiscal caso o mesmo tenha sido consultado anteriormente.
        /// </summary>
        private NFeSerializer getNota(NFeInfo nfe)
        {
            // The cached invoice is fetched again by issuer, number and series, with its version
            // and the flag true.
            XmlNode nota = _servidor.getNota(new NFeCache() { Emitente = nfe.CNPJ_Emitente, Numero = nfe.Numero, Serie = nfe.Serie }, nfe.Versao, true);
            XmlDocument doc = new XmlDocument();
            // The node belongs to another document, so it must be imported before appending;
            // appending it directly would throw an ArgumentException.
            doc.AppendChild(doc.ImportNode(nota, true));
            return new NFeSerializer(doc);
        }

        /// <summary>
        /// Envia email para pessoa apta a receber nota fiscal
        /// </summary>
        /// <param name="nf">Nota Fiscal</param>
        private void enviaEmail(NF_e_lib.NFe nf, string fileName, string emailDest)
        {
            // Without a configured sender address no e-mail is sent, and only the warning at the
            // end is shown; the caller still goes on to record the cancellation.
            if (!_config.IsEmailNull() && _config.Email != "")
            {
                EmailClient mail = new EmailClient(_config);
                string[] destino = nf.InfoNfe.Destinatario.Email.Replace(",", ";").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                // Copy addresses are split the same way but are added to To, not to CC.
                string[] copia = _config.EmailCopia.Replace(",", ";").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                string text = "";
                // TextoEmail is read as the path of a template file; if it is empty or the file is
                // missing, the body stays empty.
                if (!string.IsNullOrEmpty(_config.TextoEmail) && System.IO.File.Exists(_config.TextoEmail))
                {
                    StreamReader sr = new StreamReader(_config.TextoEmail);
                    text = sr.ReadToEnd();
                }

                MailMessage email = new MailMessage();
                email.From = new MailAddress(_config.Email, _config.NomeEmail);
                email.Subject = "Envio automático do XML de cancelamento de Nota Fiscal Eletrônica";
                email.Attachments.Add(new Attachment(fileName));
                email.IsBodyHtml = true;
                // Placeholders in the template are replaced with recipient name, number, series,
                // key and sender name; [FONEREMETENTE] is always replaced with an empty string.
                email.Body = text.Replace("[DESTINATARIO]", ((Pessoa)nf.InfoNfe.Destinatario).Nome).Replace("[NUMERO]", nf.InfoNfe.Identificacao.Numero.ToString()).Replace("[SERIE]", nf.InfoNfe.Identificacao.Serie.ToString()).Replace("[CHAVE]", nf.InfoNfe.Identificacao.Chave).Replace("[REMETENTE]", _config.NomeEmail).Replace("[FONEREMETENTE]", "");

                // The address from the protocol reply may also be separated by "/". The try wraps
                // the whole loop, so the first address MailAddress rejects stops the rest of this
                // list from being added.
                if (emailDest != "")
                {
                    try
                    {
                        foreach (string e in emailDest.Replace(",", ";").Replace("/", ";").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                            email.To.Add(new MailAddress(e));
                    }
                    catch { }
                }

                foreach (string dest in destino)
                {
                    try
                    {
                        // Addresses that MailAddress rejects are skipped, as in the batch e-mail.
                        email.To.Add(new MailAddress(dest));
                    }
                    catch
                    {
                    }
                }
                // These additions are not wrapped in a try, so an exception from MailAddress here
                // leaves enviaEmail and goes to its caller.
                if (copia.Length > 0)
                {
                    foreach (string dest in copia)
                    {
                        email.To.Add(new MailAddress(dest));
                    }
                }
                try
                {
                    // A send failure only shows a message. The cancellation is recorded after it.
                    mail.Send(email);
                }
                catch
                {
                    MessageBox.Show("Falha no envio de e-mail! Por favor confira a sua conexão de rede.");
                }

            }
            else
            {
                MessageBox.Show("A conta para envio de e-mail não foi configurada! Por favor entre em contato com o nosso suporte técnico.");
            }
        }
        #endregion

        #region Designer
        /// <summary>
        /// Releases designer components when disposing and then lets the base form dispose the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Tab order is number, series, reason, then Enviar, which is also the AcceptButton, so
        /// Enter submits. The series box accepts at most 3 characters and the reason at most 255.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmbEmitente = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.btnEnviar = new System.Windows.Forms.Button();
            this.txtSerie = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtNumero = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtMotivo = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            //
            // cmbEmitente
            //
            this.cmbEmitente.FormattingEnabled = true;
            this.cmbEmitente.Location = new System.Drawing.Point(29, 27);
            this.cmbEmitente.Name = "cmbEmitente";
            this.cmbEmitente.Size = new System.Drawing.Size(228, 21);
            this.cmbEmitente.TabIndex = 16;
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(27, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(93, 13);
            this.label3.TabIndex = 15;
            this.label3.Text = "CNPJ do Emitente";
            //
            // btnCancelar
            //
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(233, 200);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(101, 27);
            this.btnCancelar.TabIndex = 14;
            this.btnCancelar.Text = "Fechar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            //
            // btnEnviar
            //
            this.btnEnviar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnviar.Location = new System.Drawing.Point(127, 200);
            this.btnEnviar.Name = "btnEnviar";
            this.btnEnviar.Size = new System.Drawing.Size(101, 27);
            this.btnEnviar.TabIndex = 3;
            this.btnEnviar.Text = "Enviar";
            this.btnEnviar.UseVisualStyleBackColor = true;
            this.btnEnviar.Click += new System.EventHandler(this.btnEnviar_Click);
            //
            // txtSerie
            //
            this.txtSerie.Location = new System.Drawing.Point(393, 27);
            this.txtSerie.MaxLength = 3;
            this.txtSerie.Name = "txtSerie";
            this.txtSerie.Size = new System.Drawing.Size(39, 20);
            this.txtSerie.TabIndex = 1;
            this.txtSerie.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(390, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Série";
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(272, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "Número";
            //
            // txtNumero
            //
            this.txtNumero.Location = new System.Drawing.Point(275, 27);
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new System.Drawing.Size(100, 20);
            this.txtNumero.TabIndex = 0;
            this.txtNumero.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(27, 66);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(125, 13);
            this.label4.TabIndex = 17;
            this.label4.Text = "Motivo do Cancelamento";
            //
            // txtMotivo
            //
            this.txtMotivo.Location = new System.Drawing.Point(29, 82);
            this.txtMotivo.MaxLength = 255;
            this.txtMotivo.Multiline = true;
            this.txtMotivo.Name = "txtMotivo";
            this.txtMotivo.Size = new System.Drawing.Size(402, 112);
            this.txtMotivo.TabIndex = 2;
            //
            // frmCancelamentoNota
            //
            this.AcceptButton = this.btnEnviar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(460, 239);
            this.Controls.Add(this.txtMotivo);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmbEmitente);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnEnviar);
            this.Controls.Add(this.txtSerie);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtNumero);
            this.Name = "frmCancelamentoNota";
            this.ShowIcon = false;
            this.Text = "Cancelamento de Nota Fiscal";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}

/*
 * Runs the form's NF-e batch cycle. Notes fetched from the NF-e server are validated, signed and
 * packed into a batch in a temp folder, then sent, and the authority's replies are followed until
 * protocols come back. The send and reply handlers move the batch folder into _guarda and save the
 * receipt and protocol XML there. They report each note's outcome to the server through _wsNfe;
 * for authorised notes they save the distribution XML, print a DANFE and e-mail it. Saved batch
 * folders can be imported again, rebuilding results from the stored receipt and protocol or by
 * querying each note by access key. Progress and errors are logged to lvEventos, errors in red.
 */
namespace NF_e
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net.Mail;
    using System.Windows.Forms;
    using System.Xml;
    using System.Linq;
    using NF_e_lib;
    using NF_e_lib.SEFAZ;
    using global::NF_e;
    using NFeCache = global::NF_e.ServidorNFe.NFeCache;

    public partial class frmPrincipal : Form
    {
        /// <summary>
        /// Handles each reply to a batch query and picks the next step from the batch status. A
        /// received batch, or one still processing, is queried again a minute later; a processed
        /// batch ends the cycle; any other status only stores the reply. The waits use
        /// Thread.Sleep, so the calling thread is blocked for the whole minute.
        /// </summary>
        private void lote_MsgRetorno(object sender, NF_e_lib.NFeEventArgs e)
        {
            NF_e_lib.SEFAZ.Lote lote = (NF_e_lib.SEFAZ.Lote) sender;
            switch (lote.StatusLote)
            {
                case eStatusLote.LoteRecebido:
                    // Pauses 60000 ms (one minute) before the next query of the batch result.
                    System.Threading.Thread.Sleep(60000);
                    lote.ConsultarLote(this._ambiente, lote.UF);
                    break;

                case eStatusLote.EmProcessamento:
                    // A batch still processing more than 15 minutes after its last send is sent
                    // again. For example, last sent at 10:00 and checked at 10:16 gives 16 > 15,
                    // so it is resent; checked at 10:14 it is only queried.
                    if ((DateTime.Now - lote.Data_Ultimo_Envio).TotalMinutes > 15.0)
                    {
                        lote.Enviar(this._ambiente, lote.UF);
                    }
                    System.Threading.Thread.Sleep(60000);
                    lote.ConsultarLote(this._ambiente, lote.UF);
                    break;

                case eStatusLote.Processado:
                {
                    this.addLogEventos("LOTE PROCESSADO:" + lote.Id, DateTime.Now, "");
                    // The protocol reply is stored as _guarda\<Id>\Protocolo_<Id>.xml, inside the
                    // batch folder that lote_MsgEnvio moved there.
                    Utils.SaveXmlDocument(e.Document, string.Format("{0}\\{1}\\Protocolo_{1}.xml", this._guarda, lote.Id.ToString()));
                    // One e-mail client built from the configuration is shared by every note
                    // mailed from this batch.
                    EmailClient client = new EmailClient(this._configuracao.config);

                        // This first pass reports each note's result to the NF-e server before
                        // anything is printed or mailed. Notes are identified by formatted CNPJ,
                        // number and series.
                        foreach (NFe nfe in lote.Notas_Fiscais)
                        {
                        NFeCache nota = new NFeCache
                        {
                            Emitente = this.formataCNPJ(nfe.InfoNfe.Emitente.Cnpj),
                            Numero = nfe.InfoNfe.Identificacao.Numero,
                            Serie = nfe.InfoNfe.Identificacao.Serie
                        };
                        if (nfe.InfoNfe.Protocolo.Autorizada)
                            {
                                // Print format is mapped between the library's and the server's
                                // enums: Paisagem stays Paisagem and any other value becomes
                                // Retrato. The emission form is sent as its integer value.
                                this._wsNfe.setProtocoloEnvio(nota, lote.Id, nfe.InfoNfe.Protocolo.Numero_Protocolo, nfe.InfoNfe.Protocolo.Status_Protocolo, nfe.InfoNfe.Protocolo.Motivo_Protocolo, nfe.InfoNfe.Protocolo.Data_Autorizada, lote.Data_Recibo, (nfe.InfoNfe.Identificacao.Formato_impressao == eFormatoImpressao.Paisagem) ? ServidorNFe.eFormatoImpressao.Paisagem : ServidorNFe.eFormatoImpressao.Retrato, (int) nfe.InfoNfe.Identificacao.Forma_emissao, nfe.InfoNfe.Protocolo.Autorizada, nfe.InfoNfe.Protocolo.InfProt.InnerXml, lote.Versao);
                            }
                            else
                            {
                                // For a refused note, the message sent with setDesmarcaEnvio is
                                // the protocol status followed by " - " and the reason.
                                string message = $"{nfe.InfoNfe.Protocolo.Status_Protocolo} - {nfe.InfoNfe.Protocolo.Motivo_Protocolo}";
                                this._wsNfe.setDesmarcaEnvio(nota, message);
                                // When the refusal text carries this database message, an extra
                                // error entry asks the user to check the certificate and send
                                // again.
                                if (message.Contains("O valor da coluna 'aprovada' na tabela 'tab_nota_fiscal_nfe' é DBNull.")) {
                                    addLogErros("ERRO NA GERAÇÃO DE NF's", DateTime.Now, "Verifique o certificado e tente enviar novamente");
                                }
                            }           
                        }
                        // This second pass handles files and delivery. Authorised notes are saved,
                        // printed and mailed; refused ones are only logged.
                        foreach (NFe nfe2 in lote.Notas_Fiscais)
                        {
                            if (nfe2.InfoNfe.Protocolo.Autorizada)
                            {
                                // The distribution XML, which joins note and protocol, is looked
                                // up by access key.
                                XmlDocument doc = (XmlDocument)lote.NfeDistribuicao[nfe2.InfoNfe.Identificacao.Chave];
                                // The copy in _xmlPath must exist before enviaEmail runs, because
                                // the e-mail attaches _xmlPath\NFe_<key>.xml. The second copy goes
                                // into the batch folder under _guarda.
                                Utils.SaveXmlDocument(doc, string.Format("{0}\\NFe_{1}.xml", this._xmlPath, nfe2.InfoNfe.Identificacao.Chave));
                                Utils.SaveXmlDocument(doc, string.Format("{0}\\NFe_{1}.xml", this._guarda, nfe2.InfoNfe.Identificacao.Chave));
                                // The DANFE is built from the note together with its protocol
                                // number and authorisation date.
                                Danfe danfe = new Danfe(nfe2, Application.StartupPath, new Autorizacao { Protocolo = nfe2.InfoNfe.Protocolo.Numero_Protocolo, Data = nfe2.InfoNfe.Protocolo.Data_Autorizada });
                                if (System.IO.File.Exists(string.Format("{0}\\logo.jpg", Application.StartupPath)))
                                {
                                    danfe.Configuracoes.Logo = string.Format("file://{0}\\logo.jpg", Application.StartupPath).Replace("\\", "/");
                                }
                                // Printing happens only when a default printer name is configured;
                                // an empty name skips it.
                                if (this._configuracao.config.ImpressoraPadrao != "")
                                {
                                    danfe.Print(this._configuracao.config.ImpressoraPadrao);
                                    this.addLogEventos("IMPRESSAO DA NOTA: N" + nfe2.InfoNfe.Identificacao.Numero.ToString() + " S" + nfe2.InfoNfe.Identificacao.Serie.ToString(), DateTime.Now, string.Concat(new object[] { "A seguinte nota foi enviada para impressão: número ", nfe2.InfoNfe.Identificacao.Numero, ", série ", nfe2.InfoNfe.Identificacao.Serie, ", emitente ", nfe2.InfoNfe.Emitente.Nome }));
                                }
                                if (nfe2.InfoNfe.Protocolo.Ambiente == eAmbiente.Homologacao)
                                {
                                    // In the homologation environment the recipient address is
                                    // overwritten with a fixed address, so test notes go there
                                    // instead of to the note's own recipient.
                                    nfe2.InfoNfe.Destinatario.Email = "nfe@empresa-exemplo.example";
                                }
                                if (!string.IsNullOrEmpty(nfe2.InfoNfe.Destinatario.Email) && (client != null))
                                {
                                    // The PDF report taken from the DANFE is attached along with
                                    // the XML. The DANFE is disposed only after this step.
                                    this.enviaEmail(nfe2, client, danfe.GetPdfReport());
                                    this.addLogEventos("NOTA ENVIADA POR E-MAIL", DateTime.Now, "A nota fiscal N" + nfe2.InfoNfe.Identificacao.Numero.ToString() + " S" + nfe2.InfoNfe.Identificacao.Serie.ToString() + " foi enviada para o e-mail " + nfe2.InfoNfe.Destinatario.Email + "!");
                                }
                                danfe.Dispose();
                            }
                            else
                            {
                                this.addLogEventos("NOTA FISCAL RECUSADA: [N" + nfe2.InfoNfe.Identificacao.Numero.ToString() + " S" + nfe2.InfoNfe.Identificacao.Serie.ToString() + "]", DateTime.Now, string.Concat(new object[] { "A nota fiscal número ", nfe2.InfoNfe.Identificacao.Numero, ", série", nfe2.InfoNfe.Identificacao.Serie, ", foi recusada! Motivo: ", nfe2.InfoNfe.Protocolo.Motivo_Protocolo }));
                            }
                        }
                        // The automatic batch generation timer is switched on or off per
                        // configuration; a null setting leaves the timer as it is.
                        if (!this._configuracao.config.IsGeracaoLoteAutomaticaNull())
                        {
                            this.tmGeraLote.Enabled = this._configuracao.config.GeracaoLoteAutomatica;
                        }
                        lote = null;
                        break;
                    }
            default:
                // Any other status only stores the reply under the protocol file name and issues
                // no further query.
                Utils.SaveXmlDocument(e.Document, string.Format("{0}\\{1}\\Protocolo_{1}.xml", this._guarda, lote.Id.ToString()));
                    break;
            }
        }
        /// <summary>
        /// Handler for the reply to sending a batch. The temp folder must be moved to _guarda
        /// before the receipt is saved into it. A batch sent again after 15 minutes in processing
        /// finds its folder there already.
        /// </summary>
        private void lote_MsgEnvio(object sender, NFeEventArgs e)
        {
            NF_e_lib.SEFAZ.Lote lote = (NF_e_lib.SEFAZ.Lote) sender;
            // The batch folder is _guarda\<Id>, where Id is the 15-digit timestamp set in
            // PreparaEnvio.
            string pastaLote = string.Format("{0}\\{1}", this._guarda, lote.Id.ToString());
            if (!Directory.Exists(pastaLote))
            {
                Directory.Move(string.Format("{0}\\{1}", this._temp, lote.Id.ToString()), pastaLote);
            }
            Utils.SaveXmlDocument(e.Document, string.Format("{0}\\{1}\\Recibo_{1}.xml", this._guarda, lote.Id.ToString()));
            // Only an accepted batch has a receipt number and is followed up. Other statuses stop
            // once the reply is saved.
            if (lote.StatusLote == eStatusLote.LoteRecebido)
            {
                this.addLogEventos("LOTE ENVIADO C/ SUCESSO:" + lote.Id, DateTime.Now, "O envio do lote gerou o número de recibo " + lote.Numero_Recibo);
                // Waits 30 seconds before the first result query; later queries from
                // lote_MsgRetorno wait one minute.
                System.Threading.Thread.Sleep(30000);
                lote.ConsultarLote(this._ambiente, lote.UF);
            }
        }

        /// <summary>
        /// Builds a batch from the given notes. Each note is stamped with the certificate and the
        /// current environment, then serialized and validated, and only notes that pass are added.
        /// Working files go into _temp\&lt;Id&gt;, which lote_MsgEnvio later moves to _guarda. The
        /// batch is returned even when no note passed, in which case Notas_Fiscais is empty.
        /// </summary>
        private NF_e_lib.SEFAZ.Lote PreparaEnvio(System.Security.Cryptography.X509Certificates.X509Certificate2 cert, List<NFe> nfes)
        {
            this.addLogEventos("Montando Lote", DateTime.Now, "Adicionando notas no Lote...");
            // emailDoc collects recipient addresses per access key and is saved as
            // Emails_<Id>.xml.
            XmlDocument emailDoc = new XmlDocument();
            XmlElement mailsElem = emailDoc.CreateElement("emails");
            string notas = "";
            string notasErro = "";            
            int numNotas = 0;
            NF_e_lib.SEFAZ.Lote lote = new NF_e_lib.SEFAZ.Lote
            {
                Versao = this._configuracao.config.Versao,
                Certificate = cert,
                Id = DateTime.Now.ToString("yyMMddHHmmssfff")
            };
            // The UF code from configuration is used when the batch XML is built after the loop.
            string ufCod = this._configuracao.config.UFPrestador;
            
            emailDoc.AppendChild(mailsElem);
            if (!Directory.Exists(string.Format("{0}\\{1}", this._temp, lote.Id.ToString())))
            {
                Directory.CreateDirectory(string.Format("{0}\\{1}", this._temp, lote.Id.ToString()));
            }
            foreach (NFe nfe in nfes)
            {
                this.addLogEventos("Montando XML", DateTime.Now, string.Format("Montando XML da nota {0}.", nfe.InfoNfe.Identificacao.Numero));
                nfe.Certificate = cert;
                // The environment is overwritten with the form's _ambiente before serialization,
                // so the XML carries that value.
                nfe.InfoNfe.Identificacao.Ambiente = this._ambiente;
                NFeSerializer serializer = new NFeSerializer(nfe, cert, false, false, this._configuracao.config.Versao);
                this.addLogEventos("XML", DateTime.Now, serializer._msg);
                // An empty string from Validate means the XML passed; any other text is the
                // validation error.
                string erroValidacao = serializer.Validate();
                if (erroValidacao.Equals(""))
                {
                    lote.Notas_Fiscais.Add(nfe);
                    this.addLogEventos("Validação do XML", DateTime.Now, "Nota Validada e adicionado no Lote.");
                    // Only notes with a recipient address get an email element with a chave
                    // attribute and a mail child.
                    if (!string.IsNullOrEmpty(nfe.InfoNfe.Destinatario.Email))
                    {
                        XmlElement mailSerializer = emailDoc.CreateElement("email");
                        mailsElem.AppendChild(mailSerializer);
                        mailSerializer.SetAttribute("chave", nfe.InfoNfe.Identificacao.Chave);
                        Utils.insertXmlElement(emailDoc, mailSerializer, "mail", nfe.InfoNfe.Destinatario.Email);
                    }
                    notas += string.Format("[ N{0} S{1} ]", nfe.InfoNfe.Identificacao.Numero, nfe.InfoNfe.Identificacao.Serie);
                    // Valid note XML is saved as _temp\<Id>\NFe_<key>.xml.
                    Utils.SaveXmlDocument(serializer.Document, string.Format("{0}\\{1}\\NFe_{2}.xml", this._temp, lote.Id.ToString(), nfe.InfoNfe.Identificacao.Chave));
                    this.addLogEventos("XML", DateTime.Now, "Nota salva em: " + string.Format("{0}\\{1}\\NFe_{2}.xml", this._temp, lote.Id.ToString(), nfe.InfoNfe.Identificacao.Chave));
                    numNotas++;
                }
                else
                {
                    this.addLogErros("Validação do XML", DateTime.Now, "Nota não validada e removida do Lote");
                    this.addLogErros("Erro da Validação", DateTime.Now, erroValidacao);
                    // The debug file path is set here because it is handed to the Validate
                    // overload below and then read back to send to the server.
                    string xmlDebugFile = $"{this._temp}\\{lote.Id}\\DEBUG_{nfe.InfoNfe.Identificacao.Chave}.txt";
                    notasErro += string.Format("[ N{0} S{1} ]", nfe.InfoNfe.Identificacao.Numero, nfe.InfoNfe.Identificacao.Serie);
                    // Fallback name parts are used when the batch Id or the note's access key is
                    // missing.
                    Utils.SaveXmlDocument(serializer.Document, string.Format("{0}\\{1}\\NFe_ERRO_{2}.xml", this._temp, ((lote != null) && (lote.Id != null)) ? lote.Id.ToString() : "LSI", ((nfe != null) && (nfe.InfoNfe != null) && (nfe.InfoNfe.Identificacao != null)) ? nfe.InfoNfe.Identificacao.Chave : "NSI" + DateTime.Now.Millisecond.ToString()));
                    // This call must come before the StreamReader below, which reads the debug
                    // file at the path passed here.
                    serializer.Validate(serializer.Document, xmlDebugFile);
                    this.addLogEventos("XML de Erro", DateTime.Now, "Nota com erro salva em: " + string.Format("{0}\\{1}\\NFe_ERRO_{2}.xml", this._temp, lote.Id.ToString(), nfe.InfoNfe.Identificacao.Chave));
                    NFeCache nota = new NFeCache
                    {
                        Emitente = this.formataCNPJ(nfe.InfoNfe.Emitente.Cnpj),
                        Numero = nfe.InfoNfe.Identificacao.Numero,
                        Serie = nfe.InfoNfe.Identificacao.Serie
                    };
                    StreamReader file = new StreamReader(xmlDebugFile);
                    this.addLogEventos("Arquivo de Erro", DateTime.Now, "Arquivo com detalhes do erro salvo em : " + xmlDebugFile);
                    // The whole debug text is sent with setDesmarcaEnvio as the reason the note
                    // was left out.
                    this._wsNfe.setDesmarcaEnvio(nota, file.ReadToEnd());
                    file.Dispose();
                }
            }
            // The e-mail list and the batch XML are saved after the loop, so they cover only the
            // notes that passed validation.
            Utils.SaveXmlDocument(emailDoc, string.Format("{0}\\{1}\\Emails_{1}.xml", this._temp, lote.Id.ToString()));
            Utils.SaveXmlDocument(lote.getXmlDoc(ufCod), string.Format("{0}\\{1}\\{1}.xml", this._temp, lote.Id.ToString()));
            this.addLogEventos("XML do Lote", DateTime.Now, "XML do Lote salvo em: " + string.Format("{0}\\{1}\\{1}.xml", this._temp, lote.Id.ToString()));
            // Summaries are logged only for non-empty lists. notas and notasErro hold entries like
            // "[ N12 S1 ]" for number 12, series 1.
            if (notas != "")
            {
                this.addLogEventos("CRIADO LOTE:" + lote.Id, DateTime.Now, "O lote criado contém as notas: " + notas);
            }
            if (notasErro != "")
            {
                this.addLogErros("ERRO NA GERAÇÃO DE NF's DO LOTE:" + lote.Id, DateTime.Now, "As notas a seguir foram geradas com erro e retiradas do lote de envio: " + notasErro);
            }
            return lote;
        }

        /// <summary>
        /// Reports a batch's final state to the NF-e server. A processed batch marks all its notes
        /// in one setMarcaEnvio call. Any other status unmarks each note with the batch's
        /// Motivo_Erro and logs them all in one error entry.
        /// </summary>
        private void marcaEnviadas(NF_e_lib.SEFAZ.Lote lote)
        {
            if (lote.StatusLote == eStatusLote.Processado)
            {
                List<NFeCache> lstNotas = new List<NFeCache>();

                    foreach (NFe nfe in lote.Notas_Fiscais)
                    {
                    NFeCache nota = new NFeCache
                    {
                        Emitente = this.formataCNPJ(nfe.InfoNfe.Emitente.Cnpj),
                        Numero = nfe.InfoNfe.Identificacao.Numero,
                        Serie = nfe.InfoNfe.Identificacao.Serie
                    };
                    lstNotas.Add(nota);
                    }
                this._wsNfe.setMarcaEnvio(lstNotas.ToArray());
            }
            else
            {
                string notasErro = "";
                    foreach (NFe nfe in lote.Notas_Fiscais)
                    {
                        NFeCache nota = new NFeCache
                        {
                            Emitente = this.formataCNPJ(nfe.InfoNfe.Emitente.Cnpj),
                            Numero = nfe.InfoNfe.Identificacao.Numero,
                            Serie = nfe.InfoNfe.Identificacao.Serie
                        };
                    notasErro += string.Format("[ N{0} S{1} Motivo:{2}]", nfe.InfoNfe.Identificacao.Numero, nfe.InfoNfe.Identificacao.Serie, lote.Motivo_Erro);
                        // A SOAP failure for one note shows a message box, and the loop goes on
                        // with the next note.
                        try
                        {
                            this._wsNfe.setDesmarcaEnvio(nota, lote.Motivo_Erro);
                        }
                        catch (System.Web.Services.Protocols.SoapException)
                        {
                            MessageBox.Show(string.Format("Não foi possível notificar o servidor do erro na emissão da nota {0} série {1}. Verifique sua conexão de rede e tente novamente ou entre em contato com o suporte.", nfe.InfoNfe.Identificacao.Numero, nfe.InfoNfe.Identificacao.Serie), "Erro ao conectar o servidor de NF-e", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                this.addLogErros("ERRO NO ENVIO DE NF's DO LOTE:" + lote.Id, DateTime.Now, "As notas a seguir não foram enviadas: " + notasErro);
            }
        }

        /// <summary>
        /// Mails a note's XML, plus the PDF when a path is given, provided a sender address is
        /// configured. Otherwise a message box reports the missing account.
        /// </summary>
        private void enviaEmail(NFe nf, EmailClient client, string pdfFile)
        {
            if (!this._configuracao.config.IsEmailNull() && (this._configuracao.config.Email != ""))
            {
                // Recipients may be separated by commas or semicolons, and empty entries are
                // dropped. For example, "a,b;;c" gives a, b and c.
                string[] destinatarios = nf.InfoNfe.Destinatario.Email.Replace(",", ";").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                string[] destinatariosCopia = this._configuracao.config.EmailCopia.Replace(",", ";").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                string texto = "";
                // The body template is read from the configured file path; without that file the
                // body stays empty.
                if (!string.IsNullOrEmpty(this._configuracao.config.TextoEmail) && System.IO.File.Exists(this._configuracao.config.TextoEmail))
                {
                    texto = new StreamReader(this._configuracao.config.TextoEmail).ReadToEnd();
                }
                // Default phone placeholder. It is replaced by TextoEmailFone from the first Geral
                // row of the configuration file at FileName when that file and row exist.
                string fone = "(xx) xxxx-xxxx";
                configuracao configuracao = new configuracao();
                if (System.IO.File.Exists(this.FileName))
                {
                    configuracao.ReadXml(this.FileName);
                    configuracao.GeralDataTable table = configuracao.Geral;
                    if (table.Rows.Count > 0)
                    {
                        configuracao.GeralRow row = table.Rows[0] as configuracao.GeralRow;
                        fone = row.TextoEmailFone;
                        int num = row.EmailPorta;
                    }
                }
                MailMessage msg = new MailMessage
                {
                    From = new MailAddress(this._configuracao.config.Email, this._configuracao.config.NomeEmail),
                    Subject = "Envio automático de Nota Fiscal Eletrônica"
                };
                // The XML attachment is taken from _xmlPath, so the note must be saved there
                // before this method is called.
                msg.Attachments.Add(new System.Net.Mail.Attachment(string.Format("{0}\\NFe_{1}.xml", this._xmlPath, nf.InfoNfe.Identificacao.Chave)));
                if (!string.IsNullOrEmpty(pdfFile))
                {
                    msg.Attachments.Add(new System.Net.Mail.Attachment(pdfFile));
                }
                msg.IsBodyHtml = true;
                // The body is sent as HTML, with the template's bracketed tokens replaced by note
                // and sender data.
                msg.Body = texto.Replace("[DESTINATARIO]", nf.InfoNfe.Destinatario.Nome).Replace("[NUMERO]", nf.InfoNfe.Identificacao.Numero.ToString()).Replace("[SERIE]", nf.InfoNfe.Identificacao.Serie.ToString()).Replace("[CHAVE]", nf.InfoNfe.Identificacao.Chave).Replace("[REMETENTE]", this._configuracao.config.NomeEmail).Replace("[FONEREMETENTE]", fone);
                foreach (string destinatario in destinatarios)
                {
                    // An address that MailAddress rejects is skipped silently, so one bad entry
                    // does not stop the rest.
                    try
                    {
                        msg.To.Add(new MailAddress(destinatario));
                    }
                    catch
                    {
                    }
                }
                if (destinatariosCopia.Length > 0)
                {
                    foreach (string destinatarioCopia in destinatariosCopia)
                    {
                        try
                        {
                            // Copy addresses are added to the To list alongside the note's
                            // recipients.
                            msg.To.Add(new MailAddress(destinatarioCopia));
                        }
                        catch
                        {
                        }
                    }
                }
                try
                {
                    // Any send failure is shown in a network message box and is not rethrown.
                    client.Send(msg);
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

        /// <summary>
        /// Fetches notes for the given cache entries from the NF-e server and turns each XML node
        /// into an NFe. The exception is a node named emails, which supplies recipient addresses.
        /// On any exception a message box shows the detail and an empty list is returned.
        /// </summary>
        private List<NFe> getNFes(NFeCache[] cache)
        {
            try
            {
                List<NFe> list = new List<NFe>();
                XmlNode node = null;
                // The configured environment is one-based and is shifted for the server enum:
                // config value 1 becomes enum value 0, and 2 becomes 1.
                XmlNode[] nodeArray = this._wsNfe.getNotas(cache, (global::NF_e.ServidorNFe.eAmbiente) (this._configuracao.config.Ambiente - 1), this._configuracao.config.Versao);
                for (int i = 0; i < nodeArray.Length; i++)
                {
                    XmlNode node2 = nodeArray[i];
                    // The emails node is set aside and applied after all notes are parsed. If
                    // several appear, only the last one is used.
                    if (node2.Name != "emails")
                    {
                        XmlDocument doc = new XmlDocument();
                        // Each node is imported into its own document so NFeSerializer parses it
                        // as a standalone note.
                        doc.AppendChild(doc.ImportNode(node2, true));
                        NFeSerializer item = new NFeSerializer(doc);
                        // Duplicates are skipped, as judged by NFe equality.
                        if (!list.Contains(item.NFe))
                        {
                            list.Add(item.NFe);
                        }
                        continue;
                    }
                    node = node2;
                }
                if (node != null)
                {
                    // Each child carries numero and serie attributes and a mail element. The
                    // address goes to every note whose number and series both match as text; for
                    // example, numero "12" and serie "1" match note 12, series 1.
                    foreach (XmlElement element in node.ChildNodes)
                    {
                        string attribute = element.GetAttribute("numero");
                        string str2 = element.GetAttribute("serie");
                        string elementText = Utils.getElementText(element, null, "./mail");
                        foreach (NFe nfe in list)
                        {
                            int num = nfe.InfoNfe.Identificacao.Numero;
                            if (num.ToString() == attribute)
                            {
                                num = nfe.InfoNfe.Identificacao.Serie;
                                if (num.ToString() == str2)
                                {
                                    nfe.InfoNfe.Destinatario.Email = elementText;
                                }
                            }
                        }
                    }
                }
                return list;
            }
            catch (Exception exception)
            {
                MessageBox.Show("Ocorreu um erro na geração de notas. Verifique sua conexão e tente novamente!\n\nDetalhe do erro:\n" + exception.Message);
            }
            return new List<NFe>();
        }

        /// <summary>
        /// Adds a row to lvEventos with the identification, the time as dd/MM/yyyy HH:mm:ss, and
        /// the message.
        /// </summary>
        public void addLogEventos(string identificacao, DateTime data, string mensagem)
        {
            ListViewItem item = new ListViewItem(identificacao);
            item.SubItems.Add(data.ToString("dd/MM/yyyy HH:mm:ss"));
            item.SubItems.Add(mensagem);
            this.lvEventos.Items.Add(item);
        }

        /// <summary>
        /// Uses the same row layout as addLogEventos, coloured red so errors stand out in the
        /// shared list.
        /// </summary>
        public void addLogErros(string identificacao, DateTime data, string mensagem)
        {
            ListViewItem item = new ListViewItem(identificacao);
            item.SubItems.Add(data.ToString("dd/MM/yyyy HH:mm:ss"));
            item.SubItems.Add(mensagem);
            item.ForeColor = System.Drawing.Color.Red;
            this.lvEventos.Items.Add(item);
        }

        /// <summary>
        /// Shows the raw XML of a status reply in the information label.
        /// </summary>
        private void teste_MsgStatus(object sender, NFeEventArgs e)
        {
            this.lblInformacoes.Text = e.Document.InnerXml;
        }

        private void showConfig()
        {
            this.lblInformacoes.Text = string.Format("URL do Webservice: {0}\r\nAmbiente Utilizado: {1}\r\nPasta para Guarde de NF-e: {2}\r\nPortal de Guarda de NF-e: {3}\r\nVersion Emissor NF-e: {4}\r\nVersion Webservice: {5}\r\nVersion ERP - TormeNix: {6}", new object[] { this._wsNfe.Url, this._ambiente, this._xmlPath, this._configuracao.config.PortalGuarda, this._versaoEmissor, this._versaoWebService, this._versaoERP });
        }

        /// <summary>
        /// Formats a 14-digit CNPJ as 99.999.999/9999-99; for example, 12345678000195 gives
        /// 12.345.678/0001-95. Any other length returns an empty string, and a null argument
        /// throws.
        /// </summary>
        private string formataCNPJ(string p)
        {
            if (p.Length == 14)
            {
                return $"{p.Substring(0, 2)}.{p.Substring(2, 3)}.{p.Substring(5, 3)}/{p.Substring(8, 4)}-{p.Substring(12)}";
            }
            return "";
        }

        /// <summary>
        /// Imports a saved batch folder. The batch is rebuilt from the first XML file with exactly
        /// one idLote element, its results are recovered, and the folder's files are copied to
        /// _guarda\&lt;Id&gt;. Returns false when no such file is found, the batch has no notes, or
        /// the copy fails.
        /// </summary>
        private bool importaLote(string pasta)
        {
            string[] files = Directory.GetFiles(pasta, "*.xml");
            NF_e_lib.SEFAZ.Lote lote = null;
            new XmlDocument();
            new XmlDocument();
            foreach (string file in files)
            {
                XmlDocument document = new XmlDocument();
                document.Load(file);
                // Files without exactly one idLote element are passed over.
                XmlNodeList list = document.GetElementsByTagName("idLote");
                if ((list != null) && (list.Count == 1))
                {
                    lote = new NF_e_lib.SEFAZ.Lote(document);
                    break;
                }
            }
            if ((lote != null) && (lote.Notas_Fiscais.Count > 0))
            {
                string arq_recibo = $"{pasta}\\Recibo_{lote.Id}.xml";
                string arq_proto = $"{pasta}\\Protocolo_{lote.Id}.xml";
                // When both the receipt and the protocol files are in the folder, the batch is
                // rebuilt from them. Otherwise each note is queried at the authority by access
                // key.
                if (File.Exists(arq_recibo) && File.Exists(arq_proto))
                {
                    this.reprocessaLote(pasta, lote, arq_recibo, arq_proto);
                }
                else
                {
                    NF_e_lib.NFeLib lib = new NF_e_lib.NFeLib();
                    System.Security.Cryptography.X509Certificates.X509Certificate2 certificate = lib.FindCertBySubjectName(this._configuracao.config.Certificado);
                    foreach (NFe nfe in lote.Notas_Fiscais)
                    {
                        // An empty reply means no result for that note, which is then left
                        // unchanged.
                        string str = NF_e_lib.SEFAZ.Lote.ConsultarNFe(nfe.InfoNfe.Identificacao.Chave, nfe.InfoNfe.Identificacao.Ambiente, lote.Versao, nfe.InfoNfe.Identificacao.Uf, certificate, eFormaEmissao.Normal);
                        if (str != "")
                        {
                            XmlDocument document2 = new XmlDocument();
                            document2.LoadXml(str);
                            // The queried protocol is set on the note and reported to the server
                            // whether or not it was authorised; the Autorizada flag is sent along
                            // with it.
                            nfe.InfoNfe.SetProtocolo(document2);
                            NFeCache nota = new NFeCache
                            {
                                Emitente = this.formataCNPJ(nfe.InfoNfe.Emitente.Cnpj),
                                Numero = nfe.InfoNfe.Identificacao.Numero,
                                Serie = nfe.InfoNfe.Identificacao.Serie
                            };
                            this._wsNfe.setProtocoloEnvio(nota, lote.Id, nfe.InfoNfe.Protocolo.Numero_Protocolo, nfe.InfoNfe.Protocolo.Status_Protocolo, nfe.InfoNfe.Protocolo.Motivo_Protocolo, nfe.InfoNfe.Protocolo.Data_Autorizada, lote.Data_Recibo, (nfe.InfoNfe.Identificacao.Formato_impressao == eFormatoImpressao.Paisagem) ? ServidorNFe.eFormatoImpressao.Paisagem : ServidorNFe.eFormatoImpressao.Retrato, (int) nfe.InfoNfe.Identificacao.Forma_emissao, nfe.InfoNfe.Protocolo.Autorizada, nfe.InfoNfe.Protocolo.InfProt.InnerXml, lote.Versao);
                            // The distribution XML joins the note stored in the batch with the
                            // returned protocol, and it replaces the note file in the folder.
                            XmlDocument doc2 = NFeSerializer.GetNFeDistribuicao((XmlDocument)lote.NFe[nfe.InfoNfe.Identificacao.Chave], nfe.InfoNfe.Protocolo.InfProt);
                            string arq_nota = $"{pasta}\\NFe_{nfe.InfoNfe.Identificacao.Chave}.xml";
                            if (System.IO.File.Exists(arq_nota))
                            {
                                System.IO.File.Delete(arq_nota);
                            }
                            Utils.SaveXmlDocument(doc2, arq_nota);
                        }
                    }
                }
                try
                {
                    // An existing copy of the batch under _guarda is deleted and rebuilt from the
                    // imported folder's XML files, unless the imported folder is that copy (the
                    // log's context menu imports _guarda\Id itself).
                    string diretorio = $"{this._guarda}\\{lote.Id}";
                    // Paths are compared in full form with forward slashes, so relative or
                    // mixed-separator paths to the same folder count as equal.
                    bool mesmaPasta = Path.GetFullPath(diretorio.Replace('\\', '/')) == Path.GetFullPath(pasta.Replace('\\', '/'));
                    if (!mesmaPasta && Directory.Exists(diretorio))
                    {
                        Directory.Delete(diretorio, true);
                    }
                    Directory.CreateDirectory(diretorio);
                    // When the imported folder is already the _guarda copy, no files are copied
                    // into it.
                    foreach (string str3 in mesmaPasta ? new string[0] : files)
                    {
                        string destFileName = $"{diretorio}\\{Path.GetFileName(str3)}";
                        System.IO.File.Copy(str3, destFileName);
                    }
                }
                catch
                {
                    return false;
                }
                this.addLogEventos("IMPORTAÇÃO DE LOTE", DateTime.Now, "Lote " + lote.Id + " importado com sucesso!");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Rebuilds results from saved files. The receipt must be processed before the protocol.
        /// The first note's UF is used for the whole batch. Every note is rewritten in the folder,
        /// using the distribution XML when there is one and the plain note otherwise. Only
        /// authorised notes are copied to _xmlPath and reported to the server.
        /// </summary>
        private void reprocessaLote(string pasta, NF_e_lib.SEFAZ.Lote lote, string arq_recibo, string arq_proto)
        {
            XmlDocument doc = new XmlDocument();
            XmlDocument document2 = new XmlDocument();
            // A batch without notes is left untouched.
            if (lote.Notas_Fiscais.Count != 0)
            {
                // The receipt and protocol are handed over as InnerXml strings, not as documents.
                document2.Load(arq_recibo);
                lote.ProcessaRecibo(document2.InnerXml, lote.Notas_Fiscais[0].InfoNfe.Identificacao.Uf);
                doc.Load(arq_proto);
                lote.ProcessaProtocolo(doc.InnerXml, lote.Notas_Fiscais[0].InfoNfe.Identificacao.Uf);
                foreach (NFe nfe in lote.Notas_Fiscais)
                {
                    XmlDocument node = (lote.NfeDistribuicao[nfe.InfoNfe.Identificacao.Chave] == null) ? ((XmlDocument)lote.NFe[nfe.InfoNfe.Identificacao.Chave]) : ((XmlDocument)lote.NfeDistribuicao[nfe.InfoNfe.Identificacao.Chave]);
                    Utils.SaveXmlDocument(node, string.Format("{0}\\NFe_{1}.xml", pasta, nfe.InfoNfe.Identificacao.Chave));
                    if ((nfe.InfoNfe.Protocolo != null) && nfe.InfoNfe.Protocolo.Autorizada)
                    {
                        Utils.SaveXmlDocument(node, string.Format("{0}\\NFe_{1}.xml", this._xmlPath, nfe.InfoNfe.Identificacao.Chave));
                        NFeCache nota = new NFeCache
                        {
                            Emitente = this.formataCNPJ(nfe.InfoNfe.Emitente.Cnpj),
                            Numero = nfe.InfoNfe.Identificacao.Numero,
                            Serie = nfe.InfoNfe.Identificacao.Serie
                        };
                        // Reported with the same arguments as in lote_MsgRetorno, including the
                        // Paisagem/Retrato mapping.
                        this._wsNfe.setProtocoloEnvio(nota, lote.Id, nfe.InfoNfe.Protocolo.Numero_Protocolo, nfe.InfoNfe.Protocolo.Status_Protocolo, nfe.InfoNfe.Protocolo.Motivo_Protocolo, nfe.InfoNfe.Protocolo.Data_Autorizada, lote.Data_Recibo, (nfe.InfoNfe.Identificacao.Formato_impressao == eFormatoImpressao.Paisagem) ? ServidorNFe.eFormatoImpressao.Paisagem : ServidorNFe.eFormatoImpressao.Retrato, (int) nfe.InfoNfe.Identificacao.Forma_emissao, nfe.InfoNfe.Protocolo.Autorizada, nfe.InfoNfe.Protocolo.InfProt.InnerXml, lote.Versao);
                    }
                }
            }
        }
    }
}

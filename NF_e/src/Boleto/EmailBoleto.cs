/*
 * Three public entry points share one private path and differ only in a type tag, a template file
 * and a subject prefix. That path checks the sender account, collects recipients, fills the
 * template and opens a record in the notas 21/22 service. It then optionally attaches the boleto
 * HTML from a temporary file, sends, closes the record and logs. An exception in that stretch is
 * logged, and the code tries to close the record as failed. The temporary file is deleted whether
 * or not the send worked, and each successful send is followed by a pause.
 */
using System;
using System.IO;
using System.Net.Mail;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using NF_e.Classes;
using NF_e.ServidorNF2122;

namespace NF_e.Boleto
{
    /// <summary>
    /// Envia por e-mail o boleto, o aviso de vencimento ou o aviso de pagamento pendente, com o
    /// texto do arquivo modelo da configuração, e registra cada envio no serviço de notas 21/22
    /// (início e fim, com a mensagem e se falhou). O resultado vai para o log da tela principal.
    /// </summary>
    public class EmailBoleto
    {
        /// <summary>
        /// Folder where the boleto HTML is written before it is attached; the file is removed after
        /// each attempt.
        /// </summary>
        private string _temp;
        /// <summary>
        /// config is read on every send, so configuration changes apply to the next message.
        /// </summary>
        private frmConfiguracao _configuracao;
        private ServNF2122 _servidor;
        private frmPrincipal _principal;

        public EmailBoleto(string tempHtml, frmConfiguracao configuracao, ServNF2122 servidor, frmPrincipal principal)
        {
            _temp = tempHtml;
            _configuracao = configuracao;
            _servidor = servidor;
            _principal = principal;
        }

        public void EnviarBoleto(BoletoVO boleto, bool anexarBoleto)
        {
            // The tipo tag (boleto, aviso or pgto) goes into the temporary file name and the
            // service record.
            enviar(boleto, anexarBoleto, "boleto", _configuracao.config.TextoEmailBoleto, "Envio de Boleto N°. ");
        }

        public void EnviarBoletoAviso(BoletoVO boleto, bool anexarBoleto)
        {
            enviar(boleto, anexarBoleto, "aviso", _configuracao.config.TextoEmailBoletoAviso, "Aviso de Vencimento do Boleto N°. ");
        }

        public void EnviarBoletoAvisoPagamentoPendente(BoletoVO boleto, bool anexarBoleto)
        {
            enviar(boleto, anexarBoleto, "pgto", _configuracao.config.TextoEmailBoletoAvisoPgto, "Aviso de Pagamento Pendente do Boleto N°. ");
        }

        private void enviar(BoletoVO boleto, bool anexarBoleto, string tipo, string modelo, string assunto)
        {
            configuracao.GeralRow config = _configuracao.config;
            string identificacao = "ERRO ENVIO DE EMAIL BOLETO";
            // Without a sender account nothing is registered in the service; only the error log
            // gets an entry.
            if (config.IsEmailNull() || config.Email == "")
            {
                erro(identificacao, boleto, "A conta para envio de e-mail não foi configurada! Por favor entre em contato com o nosso suporte técnico.");
                return;
            }

            using (MailMessage mail = new MailMessage())
            {
                // Um endereço inválido vai para o log e a mensagem segue para os demais; as cópias
                // entram como destinatários, como nas outras mensagens do programa.
                foreach (string email in boleto.Email.TratarEmails())
                    adicionaDestinatario(mail, email, boleto, "Email Inválido : ");
                foreach (string email in config.EmailCopia.TratarEmails())
                    adicionaDestinatario(mail, email, boleto, "Email Copia Inválido : ");
                // Copy addresses are also added to To, so a message whose only valid addresses are
                // copies still goes out.
                if (mail.To.Count == 0)
                {
                    erro(identificacao, boleto, "Nenhum e-mail válido para envio.");
                    return;
                }

                mail.From = new MailAddress(config.Email, config.NomeEmail);
                mail.Subject = assunto + boleto.Numero;
                mail.IsBodyHtml = true;
                // modelo is a file path read in full; each bracketed placeholder is replaced, and
                // a null value simply removes it.
                mail.Body = File.ReadAllText(modelo)
                                .Replace("[DESTINATARIO]", boleto.Nome)
                                .Replace("[NUMERO]", boleto.Numero)
                                .Replace("[VENCIMENTO]", boleto.Vencimento)
                                .Replace("[VALOR]", boleto.Valor)
                                .Replace("[LINHADIGITAVEL]", boleto.LinhaDigitavel)
                                .Replace("[REMETENTE]", config.NomeEmail)
                                .Replace("[FONEREMETENTE]", config.TextoEmailFone);

                // Gives temp\yyyyMMddHHmmss_57_aviso.html for boleto 57, with the timestamp to the
                // second.
                string arquivo = string.Format("{0}\\{1}_{2}_{3}.html", _temp, DateTime.Now.ToString("yyyyMMddHHmmss"), boleto.BoletoID, tipo);
                // 0 means no record was opened, and the catch uses this to decide whether to close
                // one.
                int id = 0;
                try
                {
                    // The record is opened before the attachment and the send, so a failure in
                    // either leaves an open record for the catch to close as failed.
                    id = _servidor.setEmailBoletoEmissorEnviadoInicio(boleto.BoletoID, tipo, boleto.Email);
                    if (anexarBoleto)
                    {
                        File.WriteAllText(arquivo, _servidor.getHTMLBoleto(boleto.BoletoID), Encoding.UTF8);
                        mail.Attachments.Add(new Attachment(arquivo));
                    }
                    new EmailClient(config).Send(mail);
                    _servidor.setEmailBoletoEmissorEnviadoFim(id, "E-mail enviado", false);
                    _principal.addLogEventos("BOLETO ENVIADO POR E-MAIL", DateTime.Now, string.Format("O boleto N {0} foi enviado para o e-mail {1}!", boleto.Numero, boleto.Email));
                    // DoEvents lets the screen show the log entry, then the thread blocks for
                    // TempoEmail seconds; 5 gives 5000 ms.
                    Application.DoEvents();
                    Thread.Sleep(config.TempoEmail * 1000);
                }
                catch (Exception ex)
                {
                    // A falha (do serviço ou do envio) vai para o log; o registro aberto é fechado
                    // como falho, se o serviço responde.
                    erro(identificacao, boleto, "Falha no envio de e-mail! Por favor confira a sua conexão de rede." + '\n' + ex.InnerException + '\n' + ex.Message);
                    // Errors while closing the record are swallowed, so the logged error stays the
                    // original one.
                    try
                    {
                        if (id != 0)
                            _servidor.setEmailBoletoEmissorEnviadoFim(id, ex.Message, true);
                    }
                    catch
                    {
                    }
                }
                finally
                {
                    // Disposing the attachments releases the file handle, so the delete below can
                    // succeed.
                    mail.Attachments.Dispose();
                    if (File.Exists(arquivo))
                        File.Delete(arquivo);
                }
            }
        }

        private void adicionaDestinatario(MailMessage mail, string email, BoletoVO boleto, string motivo)
        {
            try
            {
                // MailAddress throws on a malformed address; the error is logged and that address
                // is skipped.
                mail.To.Add(new MailAddress(email));
            }
            catch
            {
                erro("ERRO ENVIO DE EMAIL BOLETO", boleto, motivo + email);
            }
        }

        private void erro(string identificacao, BoletoVO boleto, string motivo)
        {
            _principal.addLogErros(identificacao, DateTime.Now, string.Format("O boleto N {0} não foi enviado motivo: {1}.", boleto.Numero, motivo));
            Application.DoEvents();
        }
    }
}

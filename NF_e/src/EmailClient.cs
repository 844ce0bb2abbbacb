using System.Net;
using System.Net.Mail;

namespace NF_e
{
    /// <summary>
    /// Cliente SMTP montado com a conta de envio da configuração: servidor SMTP, porta EmailPorta,
    /// SSL e as credenciais Usuario/Senha.
    /// </summary>
    public class EmailClient : SmtpClient
    {
        public EmailClient(configuracao.GeralRow config) : base(config.SMTP, config.EmailPorta)
        {
            EnableSsl = !config.IsSSLNull() && config.SSL;
            Credentials = new NetworkCredential(config.Usuario, config.Senha);
        }
    }
}

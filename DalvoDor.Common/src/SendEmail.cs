using System;
using System.Net;
using System.Net.Mail;
using System.Text;

namespace DalvoDor.Common
{
    /// <summary>
    /// Sends mail over SMTP (System.Net.Mail).
    /// </summary>
    public class SendEmail
    {
        /// <summary>
        /// Sends an HTML mail from fromAddress to toAddress through smtpServer, logging in with userName and
        /// password. smtpServer is "host" or "host:port"; without a port, the port of the smtp network
        /// settings in Web.config (system.net/mailSettings) is used, else 25. Returns false when the mail
        /// could not be sent.
        /// </summary>
        public static bool Send(string fromAddress, string userName, string password, string smtpServer,
            string toAddress, string subject, string body)
        {
            try
            {
                string host = smtpServer.Trim();
                int port = 0;
                int colon = host.LastIndexOf(':');
                if (colon > 0 && int.TryParse(host.Substring(colon + 1), out port))
                {
                    host = host.Substring(0, colon);
                }
                using (MailMessage message = new MailMessage(fromAddress, toAddress))
                using (SmtpClient client = port > 0 ? new SmtpClient(host, port) : new SmtpClient(host))
                {
                    message.Subject = subject;
                    message.SubjectEncoding = Encoding.UTF8;
                    message.Body = body;
                    message.BodyEncoding = Encoding.UTF8;
                    message.IsBodyHtml = true;
                    client.DeliveryMethod = SmtpDeliveryMethod.Network;
                    client.Credentials = new NetworkCredential(userName, password);
                    client.Send(message);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}

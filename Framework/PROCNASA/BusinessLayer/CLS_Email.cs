using System.Collections.Generic;
using System.Net;
using System.Net.Mail;

namespace LORVAVEX.PROCNASA.BusinessLayer
{
    /// <summary>Sends e-mail through the SMTP server of the project's settings.</summary>
    public static class CLS_Email
    {
        public static void SendEmailMessage(string server, int port, string login, string password, string from, string displayName,
            List<string> to, string subject, string body, bool highPriority, bool isHtml, List<string> attachments, bool ssl)
        {
            using (var message = new MailMessage { From = new MailAddress(from, displayName), Subject = subject, Body = body, IsBodyHtml = isHtml })
            using (var client = new SmtpClient(server, port) { EnableSsl = ssl })
            {
                if (highPriority)
                    message.Priority = MailPriority.High;
                foreach (string address in to)
                    if (!string.IsNullOrWhiteSpace(address))
                        message.To.Add(address.Trim());
                if (attachments != null)
                    foreach (string file in attachments)
                        message.Attachments.Add(new Attachment(file));
                if (!string.IsNullOrEmpty(login))
                    client.Credentials = new NetworkCredential(login, password);
                client.Send(message);
            }
        }
    }
}

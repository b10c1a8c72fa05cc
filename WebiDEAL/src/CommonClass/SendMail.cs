using System.Net.Mail;

namespace CommonClass
{
    /// <summary>
    /// Sends a mail through the SMTP server of the configuration's system.net/mailSettings.
    /// </summary>
    public static class SendMail
    {
        public static void SendMailMessage(string From, string To, string Cc, string Bcc, string Subject, string Body)
        {
            MailMessage Message = new MailMessage(From, To, Subject, Body);
            if (Cc != "") Message.CC.Add(Cc);
            if (Bcc != "") Message.Bcc.Add(Bcc);
            new SmtpClient().Send(Message);
        }
    }
}

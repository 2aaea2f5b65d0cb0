using System.Net;
using System.Net.Mail;
using System.Xml;
using Log;
using Path;

namespace EMail.Client
{
    /// <summary>
    /// Sends mail through the SMTP server of the settings file ConfigFolder\MailCfg.xml
    /// (&lt;Mail Server="" Port="" From="" User="" Password="" Ssl="false"/&gt;).
    /// </summary>
    public static class Manager
    {
        /// <summary>
        /// One mail to every address of to, cc and bcc (null lists are skipped), with the files
        /// attached; false when it could not be sent (the error is logged).
        /// </summary>
        public static bool SendEmail(string[] to, string[] cc, string[] bcc, string subject, string body, string[] attachments)
        {
            try
            {
                XmlDocument cfg = new XmlDocument();
                cfg.Load(EnvironmentInfo.Instance.ConfigFolder + "\\MailCfg.xml");
                XmlElement mail = cfg.DocumentElement;
                using (MailMessage message = new MailMessage())
                {
                    message.From = new MailAddress(mail.GetAttribute("From"));
                    AddAddresses(message.To, to);
                    AddAddresses(message.CC, cc);
                    AddAddresses(message.Bcc, bcc);
                    message.Subject = subject;
                    message.Body = body;
                    if (attachments != null)
                    {
                        foreach (string file in attachments)
                        {
                            message.Attachments.Add(new Attachment(file));
                        }
                    }
                    using (SmtpClient client = new SmtpClient(mail.GetAttribute("Server"), int.Parse(mail.GetAttribute("Port"))))
                    {
                        client.EnableSsl = mail.GetAttribute("Ssl") == "true";
                        if (mail.GetAttribute("User").Length > 0)
                        {
                            client.Credentials = new NetworkCredential(mail.GetAttribute("User"), mail.GetAttribute("Password"));
                        }
                        client.Send(message);
                    }
                }
                return true;
            }
            catch (System.Exception e)
            {
                LogFile.StoreError(e);
                return false;
            }
        }

        private static void AddAddresses(MailAddressCollection list, string[] addresses)
        {
            if (addresses == null)
            {
                return;
            }
            foreach (string address in addresses)
            {
                if (address.Trim().Length > 0)
                {
                    list.Add(address.Trim());
                }
            }
        }
    }
}

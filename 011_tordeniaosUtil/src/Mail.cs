/*
 * Each Send builds a fresh SmtpClient and MailMessage from the configuration, attaches every path
 * in AttachFiles, and reports success as a bool instead of throwing. Instance returns a new object
 * each time, so attachment lists are never shared between senders.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;
using System.Text.RegularExpressions;

namespace tordenia.os.Util
{
    /// <summary>
    /// 邮件发送：SMTP 服务器和发件账号取自设置 mail.smtp.host、mail.smtp.port、mail.smtp.ssl、mail.account、
    /// mail.password、mail.from、mail.displayName；收件人可用逗号分隔多个
    /// </summary>
    public class Mail
    {
        /// <summary>
        /// 附件文件路径
        /// </summary>
        public List<string> AttachFiles { get; private set; }

        private Mail()
        {
            AttachFiles = new List<string>();
        }

        public static Mail Instance()
        {
            return new Mail();
        }

        public static bool ValidateEmail(string email)
        {
            // Requires at least one dot-separated label after the domain's first part, so an
            // address whose domain has no dot fails.
            return !string.IsNullOrEmpty(email) && Regex.IsMatch(email, @"^[\w.+-]+@[\w-]+(\.[\w-]+)+$");
        }

        /// <summary>
        /// 发送邮件，成功返回 true；失败记日志并返回 false
        /// </summary>
        public bool Send(string to, string subject, string body)
        {
            try
            {
                using (MailMessage message = new MailMessage())
                using (SmtpClient client = new SmtpClient(Config.Get("mail.smtp.host")))
                {
                    int port;
                    // If the port is missing, unparsable or not positive, SmtpClient keeps its
                    // default port (25).
                    if (int.TryParse(Config.Get("mail.smtp.port"), out port) && port > 0) client.Port = port;
                    // Only "true" in any letter case turns SSL on. A missing setting leaves it
                    // off.
                    client.EnableSsl = "true".Equals(Config.Get("mail.smtp.ssl"), StringComparison.OrdinalIgnoreCase);
                    client.DeliveryMethod = SmtpDeliveryMethod.Network;
                    client.Credentials = new NetworkCredential(Config.Get("mail.account"), Config.Get("mail.password"));
                    string from = Config.Get("mail.from");
                    // When mail.from is empty, the login account is used as the sender address.
                    message.From = new MailAddress(string.IsNullOrEmpty(from) ? Config.Get("mail.account") : from, Config.Get("mail.displayName"));
                    message.To.Add(to);
                    message.Subject = subject;
                    message.Body = body;
                    foreach (string file in AttachFiles)
                    {
                        // Files are opened at send time and disposed together with the message. A
                        // missing file throws and ends up in the catch below.
                        message.Attachments.Add(new Attachment(file));
                    }
                    client.Send(message);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including a malformed address, an unreadable attachment or an SMTP
                // error, is logged with the recipient and returns false.
                Logger.GetRoot().Error("邮件发送失败:" + to, ex);
                return false;
            }
        }
    }
}

/*
 * Emails the report file held in _attachmentFilePath to a list of recipients, and it returns
 * whether the send succeeded.
 */
using tordenia.os.Util;
using System.Collections.Generic;
using System.IO;

namespace tordenia.os.CATone.Push
{
    /// <summary>
    /// 邮件推送者
    /// </summary>
    public partial class EmailPusher : IPusher
    {

        public bool Push(List<string> receiverAddres)
        {
            // Returns false without sending when there is no recipient or no file path, so the
            // caller cannot tell these cases apart from a failed send.
            if (receiverAddres == null || receiverAddres.Count == 0 || string.IsNullOrEmpty(_attachmentFilePath))
            {
                return false;
            }

            Logger.GetRoot().InfoFormat("邮件发送报表文件[{0}]", _attachmentFilePath);
            // The addresses are joined into one comma-separated string, so a list with "a" and "b"
            // becomes "a,b".
            string receiverMail = string.Join(",", receiverAddres);

            Mail mail = Mail.Instance();
            mail.AttachFiles.Add(_attachmentFilePath);
            // After the recipients, Send is given the file name without its extension and then the
            // full file name, both taken from the same path.
            return mail.Send(receiverMail,
                             Path.GetFileNameWithoutExtension(_attachmentFilePath),
                             Path.GetFileName(_attachmentFilePath));
        }
    }
}

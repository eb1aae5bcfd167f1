using System.Collections.Generic;
using System.Linq;
using System.IO;
using tordenia.os.Util;

namespace tordenia.os.CATone.Push
{
    public class EmailPusher : IPusher
    {
        /// <summary>
        /// Each pusher sends exactly one file, fixed at construction.
        /// </summary>
        private readonly string _attachmentFilePath;

        public EmailPusher(string attachmentFilePath)
        {
            _attachmentFilePath = attachmentFilePath;
        }

        /// <summary>
        /// 邮件或推送消息
        /// </summary>
        /// <param name="receiverAddres"></param>
        /// <returns></returns>
        public bool Push(List<string> receiverAddres)
        {
            //如果收件人或文件为空，返回错误
            if (receiverAddres == null || receiverAddres.Count == 0
                || string.IsNullOrEmpty(_attachmentFilePath))
                return false;
            //记录发送的报表文件路径
            Logger.GetRoot().InfoFormat("邮件发送报表文件[{0}]", _attachmentFilePath);

            // All recipients are joined into one comma-separated string for a single send.
            string mailadd = string.Join(",", receiverAddres);
            Mail myMail = Mail.Instance();
            // The attachment is added to the AttachFiles list of the object returned by
            // Mail.Instance().
            myMail.AttachFiles.Add(_attachmentFilePath);//生成的报表邮件的附件.
            return myMail.Send(mailadd, Path.GetFileNameWithoutExtension(_attachmentFilePath), Path.GetFileName(_attachmentFilePath));
        }
    }
}

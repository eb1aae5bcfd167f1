/*
 * Parses an upload-result reply received from a server: SetBody decodes the bytes as UTF-8, keeps
 * the text, and deserializes it as JSON into a head object holding function, message, date, code
 * and description fields. Pack and PackBody return null, and ToXml produces plain log text rather
 * than XML.
 */
using Newtonsoft.Json;

using tordenia.os.Communicator.Packages;

using System;
using System.Text;
using System.Xml.Serialization;

namespace tordenia.os.Custom.SYVENEX
{
    /// <summary>
    /// 上报信息结果应答包
    /// </summary>
    public class SYVENEXUploadResultPackage : ServerResPackage
    {
        #region 属性
        public string PackName { get; set; }
        /// <summary>
        /// Private and set only by SetBody, so ToXml shows an empty reply until a body has been
        /// set.
        /// </summary>
        private string RevStr { get; set; }
        public SYVENEXUploadResultDataHead RevUploadData { get; set; }
        #endregion

        #region 打包及解包方法
        /// <summary>
        /// 打包
        /// </summary>
        /// <returns></returns>
        public override byte[] Pack()
        {
            return null;
        }

        /// <summary>
        /// 换算成命令
        /// </summary>
        /// <returns></returns>
        public override string ToXml()
        {
            string msg = string.Empty;
            msg += string.Format("{0}: \r\n", this.GetPackageName());
            // The message-id line is always written with an empty value, even when the parsed head
            // holds a msgId.
            msg += string.Format("{0} = {1}\r\n", "应答消息Id:", "");
            msg += string.Format("{0} = {1}\r\n", "应答内容:", this.RevStr);
            // The time printed is when ToXml runs, not when the reply arrived.
            msg += string.Format("{0} = {1}\r\n", "应答时间:", DateTime.Now);

            return msg;
        }

        /// <summary>
        /// 包名称
        /// </summary>
        /// <returns></returns>
        public override string GetPackageName()
        {
            return this.PackName;
        }

        /// <summary>
        /// 设置包体
        /// </summary>
        /// <param name="body"></param>
        public override void SetBody(byte[] body)
        {
            string revStr = Encoding.UTF8.GetString(body);
            this.RevStr = revStr;
            // Malformed JSON throws after RevStr is already stored; JSON without a head property
            // leaves head null.
            this.RevUploadData = JsonConvert.DeserializeObject<SYVENEXUploadResultDataHead>(revStr);;
        }

        /// <summary>
        /// 包体组合
        /// </summary>
        /// <returns></returns>
        protected override byte[] PackBody()
        {
            return null;
        }
        #endregion
        public class SYVENEXUploadResultDataHead
        {
            public SYVENEXUploadResultData head { get; set; }
        }

        public class SYVENEXUploadResultData
        {
            public string functionId { get; set; }
            public string msgId { get; set; }
            public string serverDate { get; set; }
            public string code { get; set; }
            public string describle { get; set; }

        }
    }
}

/*
 * Handles a heartbeat reply received from the server. SetBody decodes the body as UTF-8 JSON into
 * a private head model with functionId, msgId, code and serverDate. ToXml then turns the message
 * Id, raw text and server time into a readable log text. The package is receive-only, since
 * PackBody produces no bytes.
 */
using tordenia.os.Communicator;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
using Newtonsoft.Json;
using System;
using System.Text;

namespace tordenia.os.Custom.SYVENEX
{
    /// <summary>
    /// 心跳检测回复报文、服务器应答报文
    /// </summary>
    public class SYVENEXHealthCheckResPackage : ServerResPackage
    {
        /// <summary>
        /// 原始接收到的请求JSON字符串  
        /// </summary>
        private string RevStr { get; set; }
        #region 响应内容
        /// <summary>
        /// Set only by SetBody, so it stays null until a body has been parsed.
        /// </summary>
        private SYVENEXHealthResData resData { get; set; }

        private class SYVENEXHealthResData
        {
            public HealthResHead head { get; set; }
        }
        /// <summary>
        /// FunctionId，消息ID，返回代码，时间
        /// </summary>
        private class HealthResHead
        {
            public int functionId
            {
                get;
                set;
            }
            public string msgId
            {
                get;
                set;

            }
            public string code
            {
                get;
                set;

            }
            public string serverDate
            {
                get;
                set;

            }
        }
        #endregion
        public string MsgId { get; set; }
        /// <summary>
        /// 获取数据包名称
        /// </summary>
        /// <returns></returns>
        public override string GetPackageName()
        {
            return "心跳检查应答报文";
        }

        /// <summary>
        /// 设置数据包体
        /// </summary>
        /// <param name="body"></param>
        public override void SetBody(byte[] body)
        {
            try
            {
                // RevStr is assigned before deserializing, so ToXml still shows the raw text even
                // when the JSON cannot be parsed.
                RevStr = Encoding.GetEncoding("UTF-8").GetString(body);
                resData = JsonConvert.DeserializeObject<SYVENEXHealthResData>(RevStr);//解析JSON数据
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown. resData keeps its previous value, which is
                // null if no body was ever parsed.
                Logger.GetRoot().Error(string.Format("接收心跳请求报文时出错:......[{0}]", e.Message));
            }
        }
        /// <summary>
        /// 数据包体封箱
        /// </summary>
        protected override byte[] PackBody()
        {
            // Returning null means this package packs no body for sending.
            return null;
        }

        /// <summary>
        /// 将请求数据包转换为XML格式返回
        /// </summary>
        public override string ToXml()
        {
            var xml = string.Empty;
            // The output is plain "label = value" lines, not XML, and the first line is the
            // package name.
            xml += string.Format("{0}: \r\n", GetPackageName());
            // If SetBody failed or the JSON had no head object, resData or head is null and the
            // Id and time are left empty.
            xml += string.Format("{0} = {1}\r\n", "应答消息Id:", resData?.head?.msgId);
            xml += string.Format("{0} = {1}\r\n", "应答内容:", RevStr);
            xml += string.Format("{0} = {1}\r\n", "应答时间:", resData?.head?.serverDate);
            return xml;
        }
    }
}

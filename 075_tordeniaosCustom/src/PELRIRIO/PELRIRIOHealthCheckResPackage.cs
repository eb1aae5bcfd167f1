/*
 * Parses a heartbeat response body into a private response model and exposes its request_key as
 * the message id used for matching. SetBody with a ref objectId turns the bytes into a UTF-8
 * string, decodes it through BJNetComm.decString, drops request_data, deserializes the rest and
 * writes request_key back to the caller. ToXml then renders that id and the raw text for logging.
 * The package only receives: the plain SetBody does nothing and PackBody returns null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using tordenia.os.Util;

namespace tordenia.os.Custom.PELRIRIO
{
    /// <summary>
    /// 心跳检测应答报文
    /// </summary>
    public class PELRIRIOHealthCheckResPackage : Communicator.Packages.ServerResPackage
    {
        #region 接收数据（回车会）
        private class PELRIRIOHealthResponseData
        {
            /// <summary>
            /// 业务类型
            /// </summary>
            public string biz_type { get; set; }

            /// <summary>
            /// 返回编码
            /// </summary>
            public string response_code { get; set; }

            /// <summary>
            /// 返回说明
            /// </summary>
            public string response_message { get; set; }

            /// <summary>
            /// 应答时间
            /// </summary>
            public string response_time { get; set; }

            /// <summary>
            /// 请求唯一标识
            /// </summary>
            public string request_key { get; set; }

            /// <summary>
            /// 业务请求数据类型
            /// </summary>
            public string request_data { get; set; }

            /// <summary>
            /// 业务应答数据
            /// </summary>
            public ResponseData response_data { get; set; }
        }

        private class ResponseData
        {
            public string status { get; set; }
            public string errorCode { get; set; }
            public string errorMsg { get; set; }
        }
        #endregion

        /// <summary>
        /// 原始接收数据
        /// </summary>
        private string RevStr { get; set; }

        /// <summary>
        /// 消息Id
        /// </summary>
        private string msgId { get; set; }

        /// <summary>
        /// 返回数据
        /// </summary>
        private PELRIRIOHealthResponseData resData { get; set; }

        /// <summary>
        /// 应答消息Id
        /// </summary>
        public string MsgId { get; set; }

        public override string GetPackageName()
        {
            return "心跳检测应答报文";
        }

        public override void SetBody(byte[] body)
        {
        }

        public override void SetBody(byte[] body, ref string objectId)
        {
            try
            {
                RevStr = BJNetComm.decString(Encoding.GetEncoding("UTF-8").GetString(body));

                JObject tmpobj = (JObject)JsonConvert.DeserializeObject(RevStr);
                // request_data is removed before typed deserialization, so its value, whatever
                // JSON shape it has, is never bound to the string property of the same name.
                tmpobj.Remove("request_data");
                resData = JsonConvert.DeserializeObject<PELRIRIOHealthResponseData>(tmpobj.ToString());

                this.msgId = resData.request_key;

                // objectId is set only when the whole parse succeeds; if decoding or parsing
                // throws, the caller's value stays unchanged and the error is only logged.
                objectId = this.msgId;

            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(String.Format("接收心跳检测报文时出错:......[{0}]", ex.Message));
            }
        }

        protected override byte[] PackBody()
        {
            return null;
        }

        public override string ToXml()
        {
            string strXml = string.Empty;

            strXml += string.Format("{0}: \r\n", GetPackageName());
            // ToXml shows the private msgId set by SetBody; before a successful SetBody both it
            // and the raw text are empty, and the time is when ToXml runs, not when the reply
            // arrived.
            strXml += string.Format("{0} = {1}\r\n", "应答消息Id:", this.msgId);
            strXml += string.Format("{0} = {1}\r\n", "应答内容:", this.RevStr);
            strXml += string.Format("{0} = {1}\r\n", "应答时间:", DateTime.Now);

            return strXml;
        }
    }
}

/*
 * Builds the JSON reply to a long-term user renewal request. It derives from the request pack and
 * reuses that pack's nested result type. Response fills ReqMsgId, Code and RequestDataStrRev
 * before sending. PackBody turns these values into a LongUserPaymentResData, serializes it and
 * passes it through BJNetComm.encString_RC4_2, keeping the plain text for ToXml.
 */
using tordenia.os.Common;
using tordenia.os.Park.Card;
using tordenia.os.Util;
using System;
using System.Text;

namespace tordenia.os.Custom.PELRIRIO
{
    /// <summary>
    /// 长期用户下发应答报文
    /// </summary>
    public class PELRIRIOLongUserPaymentResPack : PELRIRIOLongUserPaymentReqPack
    {
        /// <summary>
        /// Hides the base Code; "0" means success and any other value means failure.
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 发送的报文
        /// </summary>
        private string SendStr { get; set; }

        /// <summary>
        /// 上一条报文消息ID
        /// </summary>
        public string ReqMsgId { get; set; }

        /// <summary>
        /// Request data text from the original message, sent back as request_data.
        /// </summary>
        public string RequestDataStrRev { get; set; }

        public ExecResult ExecResultData { get; set; }

        protected override byte[] PackBody()
        {
            byte[] sendByte = null;
            LongUserPaymentResData model;
            try
            {
                // A body is built only when ExecResultData is set; otherwise PackBody returns
                // null.
                if (this.ExecResultData != null)
                {
                    model = new LongUserPaymentResData();
                    model.response_data = new ExecResult();
                    model.request_data = RequestDataStrRev;
                    model.biz_type = PELRIRIOConfig.Download_LongUserPayment;
                    model.request_key = ReqMsgId;
                    model.park_id = PELRIRIOConfig.ParkId.ToString();
                    // Any Code other than "0" is reported as "1" and "fail"; a null Code throws
                    // and falls through to the catch block.
                    model.response_code = this.Code.Equals("0") ? "0" : "1";
                    model.response_message = this.Code.Equals("0") ? "success" : "fail";
                    // Timestamp with a comma before the milliseconds, so the time part reads like
                    // 14:05:09,123.
                    model.response_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,fff"); 
                    model.response_data.msg = ExecResultData.msg;
                    model.response_data.result = ExecResultData.result;
                    sendByte = PackData(model);
                }
            }
            catch (Exception ex)
            {
                // Fallback failure reply; unlike the normal path, it carries no park_id.
                model = new LongUserPaymentResData();
                model.response_data = new ExecResult();
                model.request_data = RequestDataStrRev;
                model.biz_type = PELRIRIOConfig.Download_LongUserPayment;
                model.request_key = ReqMsgId;
                model.response_code = "1";
                model.response_message = "fail";
                model.response_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,fff");
                model.response_data.msg = "长期用户续费失败!";
                model.response_data.result = "0";
                sendByte = PackData(model);
                Logger.GetRoot().Info(string.Format("应答长期用户续费报文时出错:......[{0}]", ex.Message));
            }
            return sendByte;
        }

        private byte[] PackData(LongUserPaymentResData model)
        {
            string sendjosing = Newtonsoft.Json.JsonConvert.SerializeObject(model);
            // Strips any leading '[' and trailing ']' characters from the serialized text.
            string requestJson = sendjosing.TrimStart('[').TrimEnd(']');
            // The plain JSON is kept for ToXml before it is encoded.
            this.SendStr = requestJson;
            return Encoding.UTF8.GetBytes(BJNetComm.encString_RC4_2(requestJson));
        }

        #region 重现加密
        public class LongUserPaymentResData
        {
            public string biz_type { get; set; }
            public string response_code { get; set; }
            public string response_message { get; set; }
            public string response_time { get; set; }
            public string request_key { get; set; }
            public string request_data { get; set; }
            public string park_id { get; set; }
            public ExecResult response_data { get; set; }
        }

        public class ExecResult
        {
            public string msg { get; set; }
            public string result { get; set; }
        }
        #endregion

        /// <summary>
        /// 包名
        /// </summary>
        /// <returns></returns>
        public override string GetPackageName()
        {
            return "长期用户续费应答报文";
        }

        public override string ToXml()
        {
            string info = string.Empty;

            info += string.Format("{0}: \r\n", GetPackageName());
            info += string.Format("{0} = {1}\r\n", "应答消息Id:", this.ReqMsgId);
            info += string.Format("{0} = {1}\r\n", "应答内容:", SendStr);
            info += string.Format("{0} = {1}\r\n", "应答时间:", DateTime.Now);
            return info;
        }
    }
}

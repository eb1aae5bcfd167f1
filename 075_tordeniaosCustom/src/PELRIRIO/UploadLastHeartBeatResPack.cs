/*
 * Parses the JSON reply to a heartbeat upload into typed response data and hands its request_key
 * back to the caller as the object id. SetBody(byte[], ref string) decodes the bytes as UTF-8 and
 * runs the text through BJNetComm.decString. It then strips request_data and maps the rest onto
 * PELRIRIOHealthResponseData. The decoded text and message id stay in private properties, which
 * ToXml later formats into a readable log entry after SetBody has run.
 */
using System;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;

namespace tordenia.os.Custom.PELRIRIO
{
    public class UploadLastHeartBeatResPack : ServerResPackage
    {
        private string RevStr { get; set; }
        private string msgId { get; set; }

        public PELRIRIOHealthResponseData resData { get; set; }

        public string MsgId { get; set; }


        public class PELRIRIOHealthResponseData
        {
            public string biz_type { get; set; }
            public string response_code { get; set; }
            public string response_message { get; set; }
            public string response_time { get; set; }
            public string request_key { get; set; }
            public string request_data { get; set; }
            public ResponseData response_data { get; set; }
        }

        public class ResponseData
        {
            public string status { get; set; }
            public string errorCode { get; set; }
            public string errorMsg { get; set; }
        }


        public override string GetPackageName()
        {
            return "上传心跳应答报文";
        }
        public override void SetBody(byte[] body)
        {

        }

        public override void SetBody(byte[] body, ref string objectId)
        {
            try
            {
                // RevStr is assigned before parsing, so even when a later step throws, ToXml still
                // shows the received text.
                RevStr = BJNetComm.decString(System.Text.Encoding.GetEncoding("UTF-8").GetString(body));
                Newtonsoft.Json.Linq.JObject jo = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(RevStr);
                // Dropping request_data means resData.request_data is always null here, whatever
                // that field held in the reply.
                jo.Remove("request_data");
                resData = Newtonsoft.Json.JsonConvert.DeserializeObject<PELRIRIOHealthResponseData>(jo.ToString());
                msgId = resData.request_key;

                // objectId is set only when every step above succeeds; on any exception the
                // caller's value is left as it was and the error is only logged.
                objectId = msgId;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("接收上传心跳应答报文时出错:......[{0}]", ex.Message));
            }
        }

        protected override byte[] PackBody()
        {
            return null;
        }

        public override string ToXml()
        {
            string s = string.Empty;
            s += string.Format("{0}: \r\n", GetPackageName());
            s += string.Format("{0} = {1}\r\n", "应答消息Id:", msgId);
            s += string.Format("{0} = {1}\r\n", "应答内容:", RevStr);
            s += string.Format("{0} = {1}\r\n", "应答时间:", DateTime.Now);
            return s;
        }
    }
}

/*
 * Parses the JSON reply to an uploaded anomaly exit record into typed objects and exposes its
 * request key as the message id. SetBody with the objectId reference does the work: it reads the
 * raw bytes as UTF-8, passes them through BJNetComm.decString, parses the result as a JSON object
 * and strips request_data. The rest is mapped onto AnomalyOutInfoResData, whose request_key
 * becomes both MsgId and the caller's objectId. ToXml then renders the package name, MsgId and raw
 * text.
 */
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Text;
using DateTime = System.DateTime;

namespace tordenia.os.Custom.PELRIRIO
{
    public class UploadAnomalyOutInfoResPack : ServerResPackage
    {
        string revStr = null;
        string meg_Id = null;
        AnomalyOutInfoResData res_Data = null;

        public string RevStr
        { get => revStr; set => revStr = value; }

        public string MsgId
        {
            get => meg_Id;
            set => meg_Id = value;
        }

        public AnomalyOutInfoResData resData
        {
            get => res_Data;
            set => res_Data = value;
        }

        public override string GetPackageName()
        {
            return "上传异常出场记录应答报文";
        }

        public override void SetBody(byte[] body, ref string objectId)
        {
            try
            {
                RevStr = BJNetComm.decString(Encoding.GetEncoding("UTF-8").GetString(body));
                JObject jo = (JObject)JsonConvert.DeserializeObject(RevStr);
                // Removing request_data before the typed mapping keeps its value, whatever JSON
                // shape it has, from being forced into the string property. After a successful
                // parse, resData.request_data is always null.
                jo.Remove("request_data");
                resData = JsonConvert.DeserializeObject<AnomalyOutInfoResData>(jo.ToString());
                MsgId = resData.request_key;
                // The request key is handed back through objectId only when every earlier step
                // succeeded.
                objectId = MsgId;
                Logger.GetRoot().Info(string.Format("[ONS-MQ]接收到报文【文本】：\r\n{0}", RevStr));
            }
            catch (Exception e)
            {
                // Any failure, such as malformed JSON or a top-level value that is not an object,
                // is logged and swallowed. objectId keeps the caller's value, while RevStr may
                // already hold the decoded text.
                Logger.GetRoot().Error(string.Format("接收上传异常出场记录应答报文时出错:......[{0}]", e.Message));
            }
        }

        /// <summary>
        /// Ignores its input; only the overload with objectId fills the properties.
        /// </summary>
        public override void SetBody(byte[] body)
        {
        }

        protected override byte[] PackBody()
        {
            return null;
        }

        public override string ToXml()
        {
            string result = string.Empty;
            result += string.Format("{0}: \r\n", GetPackageName());
            result += string.Format("{0} = {1}\r\n", "应答消息Id:", MsgId);
            result += string.Format("{0} = {1}\r\n", "应答内容:", RevStr);
            result += string.Format("{0} = {1}\r\n", "应答时间:", DateTime.Now);
            return result;
        }

        public class AnomalyOutInfoResData
        {
            /**
             * @return the biz_type
             */
            public string biz_type { get; set; }

            /**
             * @return the response_code
             */
            public string response_code { get; set; }

            /**
             * @return the response_message
             */
            public string response_message { get; set; }

            /**
             * @return the response_time
             */
            public string response_time { get; set; }

            /**
             * @return the request_key
             */
            public string request_key { get; set; }

            /**
             * @return the request_data
             */
            public string request_data { get; set; }

            public ResponseData response_data { get; set; }
        }

        public class ResponseData
        {
            /**
             * @return the result
             */
            public string result { get; set; }

            /**
             * @return the record_id
             */
            public string record_id { get; set; }

            /**
             * @return the licensePlateNumber
             */
            public string licensePlateNumber { get; set; }
        }
    }
}

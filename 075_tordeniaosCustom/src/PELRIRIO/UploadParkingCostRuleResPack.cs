/*
 * Turns the JSON reply to a billing-rule upload into an UploadParkingCostRuleResData object and
 * exposes the reply's request_key as the message id. SetBody with the objectId reference decodes
 * the body as UTF-8, passes it through BJNetComm.decString, parses a JSON object and removes
 * request_data. It maps the rest, whose response_data carries command_no, result and msg as
 * strings. The key is also written back to the caller's objectId, and ToXml later prints the name,
 * id and raw text.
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
    public class UploadParkingCostRuleResPack : ServerResPackage
    {
        string revStr = null;
        string meg_Id = null;
        UploadParkingCostRuleResData res_Data = null;

        public string RevStr
        { get => revStr; set => revStr = value; }

        public string MsgId
        {
            get => meg_Id;
            set => meg_Id = value;
        }

        public UploadParkingCostRuleResData resData
        {
            get => res_Data;
            set => res_Data = value;
        }

        public override string GetPackageName()
        {
            return "上传计费规则应答报文";
        }

        /// <summary>
        /// Empty: the body is only read through the objectId overload.
        /// </summary>
        public override void SetBody(byte[] body)
        {
        }

        public override void SetBody(byte[] body, ref string objectId)
        {
            try
            {
                RevStr = BJNetComm.decString(Encoding.GetEncoding("UTF-8").GetString(body));
                JObject jo = (JObject)JsonConvert.DeserializeObject(RevStr);
                // Stripping request_data keeps its value out of the typed mapping, leaving
                // resData.request_data null.
                jo.Remove("request_data");
                resData = JsonConvert.DeserializeObject<UploadParkingCostRuleResData>(jo.ToString());
                MsgId = resData.request_key;
                // This is set last among the parsed values, so the caller's objectId changes only
                // after the mapping succeeded.
                objectId = MsgId;
                // The raw text is logged only on success; the catch block logs just the exception
                // message.
                Logger.GetRoot().Info(string.Format("[ONS-MQ]接收到报文【文本】：\r\n{0}", RevStr));
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error(string.Format("接收上传计费规则应答报文时出错:......[{0}]", e.Message));
            }
        }

        protected override byte[] PackBody()
        {
            // No body is built; this class is only filled from received bytes.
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

        /// <summary>
        /// Member names match the reply's snake_case keys. Json.NET maps them by name and skips
        /// keys with no matching property.
        /// </summary>
        public class UploadParkingCostRuleResData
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
             * @return the command_no
             */
            public string command_no { get; set; }

            /**
             * @return the result
             */
            public string result { get; set; }

            /**
             * @return the msg
             */
            public string msg { get; set; }
        }
    }
}

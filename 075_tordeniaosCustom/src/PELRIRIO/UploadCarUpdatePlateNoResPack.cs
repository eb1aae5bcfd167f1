/*
 * Decodes the JSON reply to a plate-correction upload into nested typed objects and keeps its
 * request key as the message id. SetBody with the objectId reference reads the bytes as UTF-8,
 * runs them through BJNetComm.decString, parses a JSON object and drops request_data. It maps the
 * rest onto CarUpdatePlateResponseData, whose response_data holds an UpdateLicensePlateInfo block
 * with a per-record result list. ToXml formats the package name, MsgId and raw text afterwards.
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
    public class UploadCarUpdatePlateNoResPack : ServerResPackage
    {
        string revStr = null;
        string meg_Id = null;
        CarUpdatePlateResponseData res_Data = null;

        public string RevStr
        { get => revStr; set => revStr = value; }

        public string MsgId
        {
            get => meg_Id;
            set => meg_Id = value;
        }

        public CarUpdatePlateResponseData resData
        {
            get => res_Data;
            set => res_Data = value;
        }

        public override string GetPackageName()
        {
            return "车牌纠正记录应答报文";
        }

        /// <summary>
        /// Does nothing with the body; callers that need the parsed reply use the overload with
        /// objectId.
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
                // request_data is dropped so its JSON shape cannot clash with the string property,
                // which leaves resData.request_data null.
                jo.Remove("request_data");
                resData = JsonConvert.DeserializeObject<CarUpdatePlateResponseData>(jo.ToString());
                MsgId = resData.request_key;
                objectId = MsgId;
                Logger.GetRoot().Info(string.Format("[ONS-MQ]接收到报文【文本】：\r\n{0}", RevStr));
            }
            catch (Exception e)
            {
                // Errors are only logged. objectId is left as passed in, and RevStr may already
                // hold the text if the failure came from parsing.
                Logger.GetRoot().Error(string.Format("接收车牌纠正记录应答报文时出错:......[{0}]", e.Message));
            }
        }

        protected override byte[] PackBody()
        {
            // No outgoing body is built for this response type.
            return null;
        }

        public override string ToXml()
        {
            string result = string.Empty;
            // The output is plain text, not XML. For MsgId "k1" the next line reads "应答消息Id: =
            // k1", because each label already ends in a colon. The time line uses DateTime.Now at
            // the moment of formatting, not response_time from the reply.
            result += string.Format("{0}: \r\n", GetPackageName());
            result += string.Format("{0} = {1}\r\n", "应答消息Id:", MsgId);
            result += string.Format("{0} = {1}\r\n", "应答内容:", RevStr);
            result += string.Format("{0} = {1}\r\n", "应答时间:", DateTime.Now);
            return result;
        }

        public class CarUpdatePlateResponseData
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
            public UpdateInfo UpdateLicensePlateInfo { get; set; }
        }

        /// <summary>
        /// Json.NET fills the int members from JSON numbers or numeric strings. Any other value
        /// makes the parse throw, and SetBody logs the error.
        /// </summary>
        public class UpdateInfo
        {
            /**
             * @return the count
             */
            public int count { get; set; }

            /**
             * @return the data
             */
            public List<DATAS> data { get; set; }

            /**
             * @return the errorcode
             */
            public int errorcode { get; set; }

            /**
             * @return the carParkId
             */
            public int carParkId { get; set; }
        }

        public class DATAS
        {
            /**
             * @return the result
             */
            public int result { get; set; }

            /**
             * @return the licensePlateNumber
             */
            public string licensePlateNumber { get; set; }

            /**
             * @return the record_id
             */
            public int record_id { get; set; }
        }
    }
}

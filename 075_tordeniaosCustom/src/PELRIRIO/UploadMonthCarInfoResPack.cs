/*
 * Receives the answer to a long-term vehicle upload. SetBody(byte[], ref string) turns the raw
 * body into text, parses it as JSON, drops request_data, and maps the rest onto the nested
 * CarUpdatePlateResponseData classes. The request_key from that answer becomes MsgId and is handed
 * back through objectId so the caller can pair the answer with its request. RevStr, MsgId and
 * resData are the state that ToXml later reports as text; no outgoing body is built.
 */
using System.Collections.Generic;
using tordenia.os.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace tordenia.os.Custom.PELRIRIO
{
    /// <summary>
    /// 标准月卡车上传应答报文 VP5.0 2023年3月28日 添加
    /// </summary>
    public class UploadMonthCarInfoResPack : tordenia.os.Communicator.Packages.ServerResPackage
    {
        #region 属性
        /// <summary>
        /// 接收到的字符串
        /// </summary>
        private string _revStr;
        /// <summary>
        /// TCP消息体
        /// </summary>
        private CarUpdatePlateResponseData _carUpdatePlateResponse;
        /// <summary>
        /// 消息Id
        /// </summary>
        private string _msgId;
        /// <summary>
        /// 接收到的字符串
        /// </summary>
        public string RevStr
        {
            get
            {
                return _revStr;
            }

            set
            {
                _revStr = value;
            }
        }
        /// <summary>
        /// 消息Id
        /// </summary>
        public string MsgId
        {
            get
            {
                return _msgId;
            }

            set
            {
                _msgId = value;
            }
        }
        /// <summary>
        /// TCP消息体
        /// </summary>
        public CarUpdatePlateResponseData resData
        {
            get
            {
                return _carUpdatePlateResponse;
            }

            set
            {
                _carUpdatePlateResponse = value;
            }
        }
        #endregion
        #region 方法

        public override string GetPackageName()
        {
            return "长期车上传应答报文";
        }

        /// <summary>
        /// This overload ignores the body and leaves every property unset; only the overload with
        /// objectId parses it.
        /// </summary>
        public override void SetBody(byte[] body)
        {
        }

        public override void SetBody(byte[] body, ref string objectId)
        {
            try
            {
                // The body is read as UTF-8 and passed through BJNetComm.decString before any JSON
                // parsing, and RevStr keeps that result even if later steps fail.
                RevStr = BJNetComm.decString(System.Text.Encoding.GetEncoding("UTF-8").GetString(body));
                // A JSON root that is not an object makes this cast throw, and a literal null
                // makes the Remove below throw; both end in the catch.
                JObject jsonObj = (JObject)JsonConvert.DeserializeObject(RevStr);

                // With request_data removed, resData.request_data stays null whatever the message
                // carried.
                jsonObj.Remove("request_data");

                // 将字符串转换成对象
                resData = JsonConvert.DeserializeObject<CarUpdatePlateResponseData>(jsonObj.ToString());
                MsgId = resData.request_key;
                // objectId is written only on success; after an exception it keeps the caller's
                // value.
                objectId = MsgId;
                Logger.GetRoot().Info(string.Format("[ONS-MQ]接收到报文【文本】：\r\n{0}", RevStr));
            }
            catch (System.Exception e)
            {
                // Errors are logged with the exception message only, and the method then returns
                // normally.
                Logger.GetRoot().Error(string.Format("接收长期车上传应答报文时出错:......[{0}]", e.Message));
            }
        }

        protected override byte[] PackBody()
        {
            return null;
        }

        /// <summary>
        /// Builds CRLF-separated plain text, not XML: the package name, MsgId, RevStr, and the
        /// local time at the moment ToXml runs rather than the time of receipt.
        /// </summary>
        public override string ToXml()
        {
            string str = string.Empty;
            str += string.Format("{0}: \r\n", GetPackageName());
            str += string.Format("{0} = {1}\r\n", "应答消息Id:", MsgId);
            str += string.Format("{0} = {1}\r\n", "应答内容:", RevStr);
            str += string.Format("{0} = {1}\r\n", "应答时间:", System.DateTime.Now);
            return str;
        }

        #endregion

        /// <summary>
        /// Json.NET fills these properties by matching JSON keys to property names and by default
        /// ignores unknown keys, so renaming a property leaves it null.
        /// </summary>
        public class CarUpdatePlateResponseData
        {
            /// <summary>
            /// 长期车  BIZ2
            /// </summary>
            public string biz_type { get; set; }

            /// <summary>
            /// 响应码
            /// </summary>
            public string response_code { get; set; }

            /// <summary>
            /// 响应消息
            /// </summary>
            public string response_message { get; set; }

            /// <summary>
            /// 响应时间戳  
            /// </summary>
            public string response_time { get; set; }

            /// <summary>
            /// 请求标识
            /// </summary>
            public string request_key { get; set; }

            /// <summary>
            /// 请求数据
            /// </summary>
            public string request_data { get; set; }

            public ResponseData response_data { get; set; }

        }

        public class ResponseData
        {
            public LongUserData LongUserInfo { get; set; }
        }

        public class LongUserData
        {
            public int count { get; set; }
            public List<DATAS> data { get; set; }
            /// <summary>
            /// carParkId and count are int, so a value that Json.NET cannot convert to int throws
            /// and lands in SetBody's catch.
            /// </summary>
            public int carParkId { get; set; }

        }

        public class DATAS
        {
            public string result { get; set; }
            public string licensePlateNumber { get; set; }
            public string source_id { get; set; }
            public string act { get; set; }
            public string record_id { get; set; }
        }
    }
}

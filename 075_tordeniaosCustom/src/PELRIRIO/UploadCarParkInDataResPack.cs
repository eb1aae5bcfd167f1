/*
 * Parses the platform's reply to an uploaded vehicle-entry record. SetBody(byte[], ref string)
 * turns the raw body into text through BJNetComm.decString and keeps that text in RevStr. It then
 * drops request_data from the JSON, binds the rest to CarParkInDataResPackData, and returns
 * request_key through objectId and msgId so the caller can match the reply to its request. The
 * nested classes mirror the JSON nesting response_data → Entrance → a list of DATAS, and ToXml
 * reads only what SetBody left behind.
 */
using System;
using System.Collections.Generic;
using System.Text;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace tordenia.os.Custom.PELRIRIO
{
    /// <summary>
    /// 上传进场记录应答包
    /// </summary>
    public class UploadCarParkInDataResPack : ServerResPackage
    {
        #region 上传进场记录数据报文
        public class CarParkInDataResPackData
        {
            public string biz_type { get; set; }


            public string response_code { get; set; }


            public string response_message { get; set; }


            public string response_time { get; set; }


            public string request_key { get; set; }



            /// <summary>
            /// Always null after SetBody, because the key is stripped from the JSON before binding.
            /// </summary>
            public string request_data { get; set; }

            /// <summary>
            /// 应答内容
            /// </summary>
            public ResponseData response_data { get; set; }
        }

        /// <summary>
        /// Newtonsoft matches JSON keys to property names case-insensitively by default, so
        /// "Entrance" or "entrance" both fill this.
        /// </summary>
        public class ResponseData
        {

            /// <summary>
            /// 进口
            /// </summary>
            public Entrance Entrance { get; set; }

        }

        /// <summary>
        /// 进口
        /// </summary>
        public class Entrance
        {
            /// <summary>
            /// 数据条数
            /// </summary>
            public string count { get; set; }

            /// <summary>
            /// 满足查询条件的结果集
            /// </summary>
            public List<DATAS> data { get; set; }

            /// <summary>
            /// 错误码
            /// </summary>
            public string errorcode { get; set; }

            /// <summary>
            /// 车场ID
            /// </summary>
            public string carParkId { get; set; }
        }

        public class DATAS
        {
            public string result { get; set; }

            /// <summary>
            /// 驶入时间，格式：YYYY-MM-DD HH:mm:ss
            /// </summary>
            public string inTime { get; set; }

            /// <summary>
            /// 是否是预约， 1=是，2=否
            /// </summary>
            public string reservation { get; set; }

            /// <summary>
            /// 车牌号
            /// </summary>
            public string licensePlateNumber { get; set; }

            /// <summary>
            /// 记录唯一标识auto_Id
            /// </summary>
            public string record_id { get; set; }
        }
        #endregion


        #region 属性
        private string _RevStr;
        private string _SendMsgId;
        /// <summary>
        /// Replaced on each successful SetBody; keeps its previous value when parsing fails.
        /// </summary>
        private CarParkInDataResPackData _resData;

         /// <summary>
        /// 应答内容文本
        /// </summary>
        public string RevStr
        {
            get { return _RevStr; }
            set { _RevStr = value; }
        }

        /// <summary>
         /// 消息Id
         /// </summary>
        public string msgId
        {
            get { return _SendMsgId; }
            set { _SendMsgId = value; }
        }

        /// <summary>
        /// 上传进场记录resData
        /// </summary>
        public CarParkInDataResPackData resData
        {
            get { return _resData; }
            set { _resData = value; }
        }

        private string _MsgId;
        public string MsgId
        {
            get { return _MsgId; }
            set { _MsgId = value; }
        }
        
        #endregion

        public override string GetPackageName()
        {
            return "上传进场记录应答报文";
        }

        /// <summary>
        /// No-op; incoming replies are parsed only by the overload that also returns the message
        /// id.
        /// </summary>
        public override void SetBody(byte[] body) { }

        public override void SetBody(byte[] body, ref string objectId)
        {
            try
            {
                // Stored before any JSON parsing, so RevStr holds the received text even when a
                // later step throws.
                RevStr = BJNetComm.decString(((System.Text.Encoding.GetEncoding("UTF-8").GetString(body))));
                // The cast throws when the top-level JSON is not an object, for example an array;
                // the catch below logs that.
                JObject jsonObject = (JObject)JsonConvert.DeserializeObject(RevStr);
                //移除jsonObject中的request_data
                jsonObject.Remove("request_data");
                // Without the removal, a request_data value that is a JSON object would fail to
                // bind to the string property and abort the parse.
                resData = JsonConvert.DeserializeObject<CarParkInDataResPackData>(jsonObject.ToString());
                msgId = resData.request_key;
                // objectId is written only on this success path; after an exception it keeps the
                // value the caller passed in.
                objectId = msgId;
                Logger.GetRoot().Info(string.Format("[ONS-MQ]接收到报文【文本】：\r\n{0}", RevStr));
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so callers see no error and resData and
                // msgId may still hold an earlier reply.
                Logger.GetRoot().Error(string.Format("接收上传进场记录应答报文时出错:......[{0}]", ex));
            }

        }

        protected override byte[] PackBody()
        {
            //预留
            return null;
        }
        
        /// <summary>
        /// Produces "label = value" text lines rather than XML; for msgId "abc" the line reads
        /// "应答消息Id: = abc", since each label already ends in a colon.
        /// </summary>
        public override string ToXml()
        {
            string xmlText = string.Empty;
            xmlText += string.Format("{0}: \r\n", GetPackageName());
            xmlText += string.Format("{0} = {1}\r\n", "应答消息Id:", msgId);
            xmlText += string.Format("{0} = {1}\r\n", "应答内容:", RevStr);
            xmlText += string.Format("{0} = {1}\r\n", "应答时间:", DateTime.Now);
            return xmlText;
        }
    }
}

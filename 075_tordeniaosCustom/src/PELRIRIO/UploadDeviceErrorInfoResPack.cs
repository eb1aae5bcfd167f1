/*
 * Reads the answer to a device-fault alarm that arrives over the message queue. SetBody(byte[],
 * ref string) turns the raw bytes into text and decodes it with BJNetComm.decString. It then drops
 * the request_data member from the JSON, maps the rest onto DeviceErrorInfoResponseData, and hands
 * request_key back through objectId so the caller can match the answer to its request. RevStr,
 * MsgId and resData keep the outcome for ToXml, which writes them as readable lines. Only the
 * two-argument SetBody fills the object; the one-argument overload is empty and PackBody returns
 * null.
 */
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Text;

namespace tordenia.os.Custom.PELRIRIO
{
    public class UploadDeviceErrorInfoResPack : ServerResPackage
    {
        /// <summary>
        /// 接收到的应答报文
        /// </summary>
        private string _RevStr;

        /// <summary>
        /// 接收到的应答报文
        /// </summary>
        public string RevStr
        {
            get { return _RevStr; }
            set { _RevStr = value; }
        }

        /// <summary>
        /// 应答消息Id
        /// </summary>
        private string _MsgId;

        /// <summary>
        /// 应答消息Id
        /// </summary>
        public string MsgId
        {
            get { return _MsgId; }
            set { _MsgId = value; }
        }

        /// <summary>
        /// 应答内容
        /// </summary>
        private DeviceErrorInfoResponseData _resData;
        public DeviceErrorInfoResponseData resData
        {
            get { return _resData; }
            set { _resData = value; }
        }

        /// <summary>
        /// 通知应答包
        /// </summary>
        public UploadDeviceErrorInfoResPack() : base() { }

        /// <summary>
        /// 获取当前包的具体名字
        /// </summary>
        /// <returns></returns>
        public override string GetPackageName()
        {
            return "设备异常报警应答报文";
        }

        /// <summary>
        /// 设置当前包的内容体数据
        /// </summary>
        /// <param name="body"></param>
        /// <param name="objectId"></param>
        public override void SetBody(byte[] body, ref string objectId)
        {
            // Any failure in the steps below is caught and logged. objectId and the properties
            // then keep what they held before, except that RevStr keeps its new text if the
            // failure came after it was set.
            try
            {
                // The bytes are read as UTF-8 before BJNetComm.decString is applied. The decoded
                // text stays in RevStr for the log line and ToXml.
                RevStr = BJNetComm.decString(Encoding.GetEncoding("UTF-8").GetString(body));

                var text = JsonConvert.DeserializeObject(RevStr);
                // The cast throws if the text is a JSON array or a plain value rather than an
                // object, and that lands in the catch.
                JObject jsonObject = (JObject)text;
                // Because the member is removed before typed mapping, resData.request_data is
                // always null whatever the message carried, and the shape of that member cannot
                // break the mapping.
                jsonObject.Remove("request_data");
                resData = JsonConvert.DeserializeObject<DeviceErrorInfoResponseData>(jsonObject.ToString());
                
                // request_key becomes the message id and goes back to the caller through objectId.
                // If the message has no request_key, both are null.
                MsgId = resData.request_key;
                objectId = MsgId;

                // Logged only after the whole parse has succeeded; failures take the error line in
                // the catch instead.
                Logger.GetRoot().Info(string.Format("[ONS-MQ]接收到报文【文本】：\r\n{0}", RevStr));
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error(string.Format("接收设备异常报警应答报文时出错:......[{0}]", e.Message));
            }            
        }


        /// <summary>
        /// 设置当前包的内容体数据
        /// </summary>
        /// <param name="body"></param>
        public override void SetBody(byte[] body)
        {

        }

        /// <summary>
        /// 序列号包体
        /// </summary>
        /// <returns></returns>
        protected override byte[] PackBody()
        {
            return null;
        }

        /// <summary>
        /// 转成字符串文本形式
        /// </summary>
        /// <returns></returns>
        public override string ToXml()
        {
            // Produces plain text rather than XML: a title line, then label = value lines for
            // MsgId and RevStr. The time line comes from DateTime.Now when this is called, not
            // when the message arrived.
            string outMsg = string.Empty;
            outMsg += String.Format("{0}: \r\n", GetPackageName());
            outMsg += String.Format("{0} = {1}\r\n", "应答消息Id:", MsgId);
            outMsg += String.Format("{0} = {1}\r\n", "应答内容:", RevStr);
            outMsg += String.Format("{0} = {1}\r\n", "应答时间:", DateTime.Now);

            return outMsg;
        }

        /// <summary>
        /// 接收停车场->前置机消息响应报文体
        /// </summary>
        public class DeviceErrorInfoResponseData
        {
            /// <summary>
            /// 业务类型
            /// </summary>
            private string _biz_type;
            public string biz_type
            {
                get { return _biz_type; }
                set { _biz_type = value; }
            }

            /// <summary>
            /// 应答code  0:成功 1:失败
            /// </summary>
            private string _response_code;
            public string response_code
            {
                get { return _response_code; }
                set { _response_code = value; }
            }

            /// <summary>
            /// 应答消息
            /// </summary>
            private string _response_message;
            public string response_message
            {
                get { return _response_message; }
                set { _response_message = value; }
            }

            /// <summary>
            /// 应答时间
            /// </summary>
            private string _response_time;
            public string response_time
            {
                get { return _response_time; }
                set { _response_time = value; }
            }

            /// <summary>
            /// 请求KEY
            /// </summary>
            private string _request_key;
            public string request_key
            {
                get { return _request_key; }
                set { _request_key = value; }
            }

            /// <summary>
            /// 请求数据
            /// </summary>
            private string _request_data;
            /// <summary>
            /// Always null after SetBody(byte[], ref string), because the member is removed from
            /// the JSON before mapping.
            /// </summary>
            public string request_data
            {
                get { return _request_data; }
                set { _request_data = value; }
            }

            /// <summary>
            /// 应答数据
            /// </summary>
            private ResponseData _response_data;
            /// <summary>
            /// Filled from a nested JSON object of the same name. If that member is absent or null
            /// in the message, this stays null.
            /// </summary>
            public ResponseData response_data
            {
                get { return _response_data; }
                set { _response_data = value; }
            }
        }
        /// <summary>
        /// 设备异常报警应答数据
        /// </summary>
        public class ResponseData
        {
            /// <summary>
            /// 处理code
            /// </summary>
            private string _resCode;
            public string resCode
            {
                get { return _resCode; }
                set { _resCode = value; }
            }

            /// <summary>
            /// 处理结果信息
            /// </summary>
            private string _resMsg;
            public string resMsg
            {
                get { return _resMsg; }
                set { _resMsg = value; }
            }

            /// <summary>
            /// 处理结果信息
            /// </summary>
            private string _message;
            public string message
            {
                get { return _message; }
                set { _message = value; }
            }
        }
       
    }
}

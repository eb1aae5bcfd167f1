/*
 * Parses the reply to a long-term user upload. SetBody decodes the raw bytes as UTF-8 and runs the
 * text through BJNetComm.decString. It then drops the request_data member from the JSON and
 * deserializes the rest into the nested LongUserInfoResponseData and ResponseData shapes. The
 * reply's request_key becomes MsgId and is passed back to the caller through the ref objectId.
 * ToXml renders the id and raw text as plain lines, and the package builds no outgoing body.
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
    /// <summary>
    /// 上传长期用户应答报文
    /// </summary>
    public class UploadLongUserInfoResPack : ServerResPackage
    {
        /// <summary>
        /// Holds the decoded reply text; it is assigned before JSON parsing, so it keeps the text
        /// even when parsing later fails.
        /// </summary>
        private string _RevStr;
        private string _MsgId;

        private LongUserInfoResponseData _resData;

        /// <summary>
        /// 应答内容
        /// </summary>
        public string RevStr
        {
            get { return _RevStr; }
            set { _RevStr = value; }
        }

        /// <summary>
        /// 消息ID
        /// </summary>
        public string MsgId { get { return _MsgId; } set { _MsgId = value; } }

        public LongUserInfoResponseData resData
        {
            get { return _resData; }
            set { _resData = value; }
        }

        /// <summary>
        /// 获取包所属数据包名称
        /// </summary>
        /// <returns></returns>
        public override string GetPackageName()
        {
            return "上传长期用户应答报文";
        }

        /// <summary>
        /// Leaves every field untouched; only the overload that also reports objectId fills this
        /// package.
        /// </summary>
        public override void SetBody(byte[] body)
        {

        }

        /// <summary>
        /// 内容体：具体业务数据
        /// </summary>
        /// <param name="body"></param>
        /// <param name="objectId"></param>
        public override void SetBody(byte[] body, ref string objectId)
        {

            try
            {
                // Decoding runs in this order: bytes to UTF-8 text first, then decString on that
                // text, and only the result is parsed as JSON.
                RevStr = BJNetComm.decString(Encoding.GetEncoding("UTF-8").GetString(body));
                JObject jTmp = (JObject)JsonConvert.DeserializeObject(RevStr);

                // Removing the member before the typed deserialization leaves resData.request_data
                // null, while RevStr still carries it.
                jTmp.Remove("request_data");

                resData = JsonConvert.DeserializeObject<LongUserInfoResponseData>(jTmp.ToString());

                // If the reply has no request_key, MsgId and objectId both end up null.
                MsgId = resData.request_key;

                objectId = MsgId;

                // Reached only when every step above succeeded, so failed replies are logged only
                // by the catch below.
                Logger.GetRoot().Info(String.Format("[ONS-MQ]接收到报文【文本】：\r\n{0}", RevStr));

            }
            catch (Exception e)
            {
                // Only the exception message is logged. Values set before the failure stay set,
                // e.g. with invalid JSON RevStr is filled but resData and objectId keep their
                // earlier values.
                Logger.GetRoot().Error(String.Format("接收上传长期用户应答报文时出错:......[{0}]", e.Message));
            }
        }

        protected override byte[] PackBody()
        {
            return null;
        }

        public override string ToXml()
        {
            String rs = string.Empty;
            rs += String.Format("{0}: \r\n", GetPackageName());

            rs += String.Format("{0} = {1}\r\n", "应答消息Id:", MsgId);
            rs += String.Format("{0} = {1}\r\n", "应答内容:", RevStr);
            // This is the time of rendering, not the response_time carried in the reply.
            rs += String.Format("{0} = {1}\r\n", "应答时间:", DateTime.Now);

            return rs;
        }


        /// <summary>
        /// Json.NET fills these properties by matching their names to the reply's JSON keys;
        /// response_data is read from a nested object.
        /// </summary>
        public class LongUserInfoResponseData
        {

            private string _biz_type;
            private string _park_id;
            private string _response_code;
            private string _response_message;
            private string _response_time;
            private string _request_key;
            private string _request_data;

            //平台调用响应数据
            private ResponseData _response_data;

            public string biz_type
            {
                get { return _biz_type; }
                set { _biz_type = value; }
            }
            public string park_id
            {
                get { return _park_id; }
                set { _park_id = value; }
            }
            public string response_code
            {
                get { return _response_code; }
                set { _response_code = value; }
            }
            public string response_message
            {
                get { return _response_message; }
                set { _response_message = value; }
            }
            public string response_time
            {
                get { return _response_time; }
                set { _response_time = value; }
            }
            public string request_key
            {
                get { return _request_key; }
                set { _request_key = value; }
            }
            public string request_data
            {
                get { return _request_data; }
                set { _request_data = value; }
            }
            public ResponseData response_data
            {
                get { return _response_data; }
                set { _response_data = value; }
            }
        }
        

        /// <summary>
        /// Shape of the nested response_data object; like the outer type, every field stays a
        /// string with no conversion.
        /// </summary>
        public class ResponseData
        {
            private string _command_no;
            private string _result;
            private string _msg;
            private string _event_time;

            public string command_no
            {
                get { return _command_no; }
                set { _command_no = value; }
            }
            public string result
            {
                get { return _result; }
                set { _result = value; }
            }
            public string msg
            {
                get { return _msg; }
                set { _msg = value; }
            }
            public string event_time
            {
                get { return _event_time; }
                set { _event_time = value; }
            }
        }

    }
}

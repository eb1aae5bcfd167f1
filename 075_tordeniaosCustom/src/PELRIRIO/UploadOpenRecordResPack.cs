/*
 * Parses the encoded reply to an open-gate record upload into typed objects and renders it as
 * readable text for logging. SetBody(byte[], ref string) turns the raw bytes into text and runs
 * that text through BJNetComm.decString. It then strips request_data from the JSON, deserializes
 * the rest into UploadOpenRecordResData, and exposes its request_key both as MsgId and through
 * objectId. RevStr, MsgId and resData are the state that SetBody fills and ToXml later reads, so
 * ToXml only shows content after a successful SetBody. Any parsing failure is logged and swallowed
 * rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using tordenia.os.Communicator.Packages;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using tordenia.os.Util;
using System.Data;
using System.Data.SqlClient;

namespace tordenia.os.Custom.PELRIRIO
{
    /// <summary>
    /// 上行【智慧停车场管理系统-新疆区域】上传开闸记录
    /// </summary>
    public class UploadOpenRecordResPack : ServerResPackage
    {
        /// <summary>
        /// 接收字符串
        /// </summary>
        private string _RevStr;
        /// <summary>
        /// 接收字符串
        /// </summary>
        public string RevStr
        {
            get { return _RevStr; }
            set { this._RevStr = value; }
        }

        /// <summary>
        /// 消息Id
        /// </summary>
        private string _MsgId;
        /// <summary>
        /// 消息Id
        /// </summary>
        public string MsgId
        {
            get { return _MsgId; }
            set { _MsgId = value; }
        }
        private UploadOpenRecordResPack.UploadOpenRecordResData _resData;
        /// <summary>
        /// 应答数据
        /// </summary>
        public UploadOpenRecordResPack.UploadOpenRecordResData resData
        {
            get { return _resData; }
            set { _resData = value; }
        }

        /// <summary>
        /// 报文类型的名称的扩展
        /// </summary>
        /// <returns></returns>
        public override string GetPackageName()
        {
            return "上传开闸记录应答报文";
        }


        /// <summary>
        /// 设置包体
        /// </summary>
        /// <param name="body"></param>
        public override void SetBody(byte[] body)
        {

        }
        /// <summary>
        /// 设置包体,获取对象ID
        /// </summary>
        /// <param name="body"></param>
        public override void SetBody(byte[] body, ref string objectId)
        {
            // All steps share one try block. If decoding, the JObject cast or deserialization
            // fails, the error is logged and objectId keeps its incoming value. Properties
            // assigned before the failure keep their new values.
            try
            {
                string recvTxt = System.Text.Encoding.GetEncoding("UTF-8").GetString(body);
                // RevStr holds the decoded text, not the raw bytes, so the log and ToXml show the
                // decoded reply.
                RevStr = BJNetComm.decString(recvTxt);
                // The cast needs a JSON object at top level; a top-level array makes it throw
                // InvalidCastException, which the catch logs.
                JObject jpar = (JObject)JsonConvert.DeserializeObject(RevStr);
                // UploadOpenRecordResData declares request_data as a string, and Newtonsoft.Json
                // cannot read a nested object into a string property, so the key is removed first.
                // As a result resData.request_data is always null after this method.
                jpar.Remove("request_data");
                resData = JsonConvert.DeserializeObject<UploadOpenRecordResPack.UploadOpenRecordResData>(jpar.ToString());
                // The same key flows to MsgId and then to objectId; if the reply has no
                // request_key, both become null.
                MsgId = resData.request_key;
                objectId = this.MsgId;
                // Logged only after parsing succeeds, so the text of a reply that fails to parse
                // is never logged; the catch records only ex.Message.
                string logText = string.Format("[ONS-MQ]接收到报文【文本】：\r\n{0}", RevStr);
                Logger.GetRoot().Info(logText);


            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("接收上传开闸记录应答报文时出错:......[{0}]", ex.Message));
            }
        }
        /// <summary>
        /// 包体字节数组的重载
        /// </summary>
        /// <returns></returns>
        protected override byte[] PackBody()
        {
            return null;
        }
        /// <summary>
        /// 包体XML化
        /// </summary>
        /// <returns></returns>
        public override string ToXml()
        {
            string xmlText = string.Empty;

            // Builds plain text rather than XML: a title line, then one "label = value" line per
            // item. Each label already ends in a colon, so a MsgId of 42 prints as "应答消息Id: = 42".
            xmlText += string.Format("{0}: \r\n", GetPackageName());
            xmlText += string.Format("{0} = {1}\r\n", "应答消息Id:", MsgId);
            xmlText += string.Format("{0} = {1}\r\n", "应答内容:", RevStr);
            // DateTime.Now is read when ToXml runs, so this is the rendering time, not the time
            // the reply arrived.
            xmlText += string.Format("{0} = {1}\r\n", "应答时间:", DateTime.Now);

            return xmlText;
        }

        /// <summary>
        /// 应答数据
        /// </summary>
        public class UploadOpenRecordResData
        {

            /// <summary>
            /// With no attributes, Newtonsoft.Json maps JSON keys to these properties by name, so
            /// renaming a property changes which key it reads.
            /// </summary>
            private string _biz_type;
            /// <summary>
            /// 业务类型
            /// 1-巡更管理
            /// 2-停车信息
            /// 3-车牌监控
            /// </summary>
            public string biz_type
            {
                get { return _biz_type; }
                set { _biz_type = value; }
            }

            private string _response_code;
            public string response_code
            {
                get { return _response_code; }
                set { _response_code = value; }
            }


            private string _response_message;
            public string response_message
            {
                get { return _response_message; }
                set { _response_message = value; }
            }

            private string _response_time;
            public string response_time
            {
                get { return _response_time; }
                set { _response_time = value; }
            }


            private string _request_key;
            public string request_key
            {
                get { return _request_key; }
                set { _request_key = value; }
            }



            private string _request_data;
            public string request_data
            {
                get { return _request_data; }
                set { _request_data = value; }
            }

            /// <summary>
            /// Filled from the nested response_data object; because it is a typed class rather than
            /// a string, it needs no removal step like request_data.
            /// </summary>
            private ResponseData _response_data;
            public ResponseData response_data
            {
                get { return _response_data; }
                set { _response_data = value; }
            }


        }

        /// <summary>
        /// 应答Request_msg
        /// </summary>
        public class ResponseData
        {

            /// <summary>
            /// 结果代码
            /// 1位：0，1-正常
            /// 2位:1，2-操作错误
            /// 3-4位：00，01-详细信息
            /// </summary>
            private string _result_code;
            /// <summary>
            /// 结果代码
            /// 1位：0，1-正常
            /// 2位:1，2-操作错误
            /// 3-4位：00，01-详细信息
            /// </summary>
            public string result_code
            {
                // Kept as text, so the positional digits can only be read by string indexing; no
                // code here splits or checks them.
                get { return _result_code; }
                set { _result_code = value; }
            }

            /// <summary>
            /// 结果描述
            /// </summary>
            private string _result_msg;
            /// <summary>
            /// 结果描述
            /// </summary>
            public string result_msg
            {
                get { return _result_msg; }
                set { _result_msg = value; }
            }

        }


        /// <summary>
        /// 应答Request_msg
        /// </summary>
        public class Result_Msg
        {

            /// <summary>
            /// 否结果日志
            /// </summary>
            private string _parkid;
            /// <summary>
            /// 否结果日志
            /// </summary>
            public string parkid
            {
                get { return _parkid; }
                set { _parkid = value; }
            }


            /// <summary>
            ///       0：正常开闸
            ///1：操作超时
            ///2：非充值车辆（一卡通）
            ///3：余额不足（一卡通）
            ///4非法卡
            ///5：卡挂失
            ///6：不允许入场
            ///7：欠费车辆
            /// </summary>
            private string _result;
            /// <summary>
            ///       0：正常开闸
            ///1：操作超时
            ///2：非充值车辆（一卡通）
            ///3：余额不足（一卡通）
            ///4非法卡
            ///5：卡挂失
            ///6：不允许入场
            ///7：欠费车辆
            /// </summary>
            public string result
            {
                // A numeric JSON value is converted into this string during deserialization, so 0
                // and "0" both arrive as "0".
                get { return _result; }
                set { _result = value; }
            }

            private string _topic;
            /// <summary>
            /// 1：强制开闸
            /// 2：紧急情况开闸（针对对内车）
            /// </summary>
            public string topic
            {
                get { return _topic; }
                set { _topic = value; }
            }


        }




    }
}

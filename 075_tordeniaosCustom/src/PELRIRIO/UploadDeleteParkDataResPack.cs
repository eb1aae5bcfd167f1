/*
 * Turns one incoming reply to a delete-in-park-records upload into typed objects. SetBody(byte[],
 * ref string) decodes the bytes as UTF-8 and runs the text through BJNetComm.decString, keeping
 * the result in RevStr. It drops the request_data key, deserializes the rest into
 * CarParkOutResponseData, and copies its request_key into MsgId and the caller's objectId. The
 * nested classes mirror the reply: CarParkOutResponseData holds ResponseData, which holds
 * ClearCarCodeData with a list of DATAS rows.
 */
using tordenia.os.Communicator.Packages;
using tordenia.os.Park;
using tordenia.os.Park.Tariff;
using tordenia.os.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Text;

namespace tordenia.os.Custom.PELRIRIO
{
    /// <summary>
    /// 上传删除场内记录应答报文
    /// </summary>
    public class UploadDeleteParkDataResPack : ServerResPackage
    {
        #region 属性
        /// <summary>
        /// 原始应答消息
        /// </summary>
        public string RevStr { get; set; }
        /// <summary>
        /// 消息Id
        /// </summary>
        public string MsgId { get; set; }

        /// <summary>
        /// 应答数据
        /// </summary>
        public UploadDeleteParkDataResPack.CarParkOutResponseData resData { get; set; }


        #endregion

        #region 方法

        /// <summary>
        /// 报文名称
        /// </summary>
        /// <returns></returns>
        public override string GetPackageName()
        {
            return "上传删除场内记录应答报文";
        }

        /// <summary>
        /// 设置body
        /// </summary>
        public override void SetBody(byte[] body) { }
        /// <summary>
        /// Only this overload fills the properties; the one-argument overload above does nothing.
        /// Any exception is caught and logged, so a bad reply leaves resData, MsgId and objectId as
        /// they were, while RevStr may already hold the decoded text.
        /// </summary>
        public override void SetBody(byte[] body, ref string objectId)
        {
            // Decoded text that is not a JSON object makes the JObject cast throw, and empty text
            // yields null so the Remove call throws; both land in the catch below.
            try
            {
                //解密
                RevStr = BJNetComm.decString(Encoding.GetEncoding("UTF-8").GetString(body));
                //移除request_data
                JObject o = (JObject)JsonConvert.DeserializeObject(RevStr);
                // request_data is removed first because the typed class declares it as a string,
                // and Json.NET would fail converting an object or array under that key into a
                // string; as a result resData.request_data is always null.
                o.Remove("request_data");
                resData = JsonConvert.DeserializeObject<CarParkOutResponseData>(o.ToString());
                MsgId = resData.request_key;
                // Through the ref parameter the caller receives the reply's request_key: a reply
                // with request_key "abc" sets objectId to "abc", and a reply without that key sets
                // it to null.
                objectId = MsgId;
                // The raw text is logged only after parsing succeeds, so a failed reply shows up
                // only as the error entry, which carries just ex.Message and not the text.
                Logger.GetRoot().Info(string.Format("[ONS-MQ]接收到报文【文本】：\r\n{0}", RevStr));

            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("接收上传删除场内记录应答报文时出错:......[{0}]", ex.Message));
            }
        }

        /// <summary>
        /// 封装body
        /// </summary>
        /// <returns></returns>
        protected override byte[] PackBody()
        {
            return null;
        }


        /// <summary>
        /// 转化为文本
        /// </summary>
        /// <returns></returns>
        public override string ToXml()
        {
            // The output is plain text lines, not XML; each label already ends in a colon, so a
            // line reads like "应答消息Id: = 42".
            string str = string.Empty;
            str += string.Format("{0}: \r\n", GetPackageName());
            str += string.Format("{0} = {1}\r\n", "应答消息Id:", MsgId);
            str += string.Format("{0} = {1}\r\n", "应答内容:", RevStr);
            // DateTime.Now is read when ToXml runs, not when the reply arrived, so two calls show
            // different times.
            str += string.Format("{0} = {1}\r\n", "应答时间:", DateTime.Now);
            return str;
        }
        #endregion

        #region 子类

        /// <summary>
        /// 响应报文
        /// </summary>
        public class CarParkOutResponseData
        {
            /// <summary>
            /// 接口服务类型
            /// </summary>
            private string _biz_type;
            /// <summary>
            /// 响应码
            /// </summary>
            private string _response_code;

            /// <summary>
            /// 响应描述
            /// </summary>
            private string _response_message;
            /// <summary>
            /// 响应时间
            /// </summary>
            private string _response_time;
            /// <summary>
            /// 消息编号
            /// </summary>
            private string _request_key;
            /// <summary>
            /// 应答包体
            /// </summary>
            private string _request_data;


            /// <summary>
            /// 响应数据
            /// </summary>
            private UploadDeleteParkDataResPack.ResponseData _response_data;

            /// <summary>
            /// Json.NET fills these by matching property names to the reply's keys, so renaming a
            /// property silently drops that value.
            /// </summary>
            public string biz_type { get => _biz_type; set => _biz_type = value; }
            public string response_code { get => _response_code; set => _response_code = value; }
            public string response_message { get => _response_message; set => _response_message = value; }
            public string response_time { get => _response_time; set => _response_time = value; }
            public string request_key { get => _request_key; set => _request_key = value; }
            public string request_data { get => _request_data; set => _request_data = value; }
            /// <summary>
            /// response_data is null when the reply lacks that key, so check it before reading
            /// result_code or ClearCarCodeRecords.
            /// </summary>
            public ResponseData response_data { get => _response_data; set => _response_data = value; }
        }

        /// <summary>
        /// 响应数据
        /// </summary>
        public class ResponseData
        {
            /// <summary>
            /// 结果码
            /// </summary>
            private string _result_code;
            /// <summary>
            /// 结果描述
            /// </summary>
            private string _result_msg;
            /// <summary>
            /// 删除场内记录结果
            /// </summary>
            private ClearCarCodeData _ClearCarCodeRecords;

            public string result_code { get => _result_code; set => _result_code = value; }
            public string result_msg { get => _result_msg; set => _result_msg = value; }
            public ClearCarCodeData ClearCarCodeRecords { get => _ClearCarCodeRecords; set => _ClearCarCodeRecords = value; }
        }
        /// <summary>
        /// 删除场内记录结果
        /// </summary>
        public class ClearCarCodeData
        {
            /// <summary>
            /// 共入库多少条数据
            /// </summary>
            private int _count;
            /// <summary>
            /// 数据详情
            /// </summary>
            private List<DATAS> _data;
            /// <summary>
            /// 错误码
            /// </summary>
            private string _errorcode;
            /// <summary>
            /// 停车场id
            /// </summary>
            private int _park_id;

            /// <summary>
            /// count and park_id are int: numeric text such as "3" is converted, but a non-numeric
            /// value makes deserialization throw, and SetBody then keeps none of the reply.
            /// </summary>
            public int count { get => _count; set => _count = value; }
            /// <summary>
            /// data is null rather than empty when the key is absent, and count is never compared
            /// with the list length.
            /// </summary>
            public List<DATAS> data { get => _data; set => _data = value; }
            public string errorcode { get => _errorcode; set => _errorcode = value; }
            public int park_id { get => _park_id; set => _park_id = value; }
        }
        /// <summary>
        /// 数据详情
        /// </summary>
        public class DATAS
        {
            /// <summary>
            /// 入库结果
            /// </summary>
            private string _result;

            /// <summary>
            /// 错误码
            /// </summary>
            private string _error_code;
            /// <summary>
            /// 操作标识
            /// </summary>
            private string _act;

            /// <summary>
            /// 记录id
            /// </summary>
            private string _record_id;

            public string result { get => _result; set => _result = value; }
            public string error_code { get => _error_code; set => _error_code = value; }
            public string act { get => _act; set => _act = value; }
            public string record_id { get => _record_id; set => _record_id = value; }
        }
        #endregion
    }
}

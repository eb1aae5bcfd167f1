/*
 * Parses the reply to an uploaded batch of charge records. SetBody(byte[], ref string) follows the
 * same steps as the delete-record reply: UTF-8 decode, BJNetComm.decString, removal of
 * request_data, deserialization into UploadParkPayInfoResData, then request_key copied into MsgId
 * and objectId. Here the payload nests as ResponseData, then ChargeInfo, then a list of Datas, and
 * several of those fields are int rather than string.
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
    /// 上传收费记录应答报文
    /// </summary>
    public class UploadParkPayInfoResPack : ServerResPackage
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
        public UploadParkPayInfoResPack.UploadParkPayInfoResData resData { get; set; }


        #endregion

        #region 方法

        /// <summary>
        /// 报文名称
        /// </summary>
        /// <returns></returns>
        public override string GetPackageName()
        {
            return "上传收费记录应答报文";
        }

        /// <summary>
        /// 设置body
        /// </summary>
        public override void SetBody(byte[] body) { }
        /// <summary>
        /// objectId is written only when parsing succeeds; on any exception it keeps the value the
        /// caller passed in.
        /// </summary>
        public override void SetBody(byte[] body, ref string objectId)
        {
            try
            {
                //解密
                RevStr = BJNetComm.decString(Encoding.GetEncoding("UTF-8").GetString(body));
                //移除request_data
                JObject o = (JObject)JsonConvert.DeserializeObject(RevStr);
                // Removing request_data keeps a non-string value under that key from failing
                // conversion into the string property, so resData.request_data ends up null.
                o.Remove("request_data");
                // A reply missing response_data, ChargeInfo or data still deserializes, with the
                // missing levels left null.
                resData = JsonConvert.DeserializeObject<UploadParkPayInfoResData>(o.ToString());
                // A reply without request_key leaves MsgId and objectId null.
                MsgId = resData.request_key;
                objectId = MsgId;
                // The whole decoded payload is written to the log at Info level.
                Logger.GetRoot().Info(string.Format("[ONS-MQ]接收到报文【文本】：\r\n{0}", RevStr));

            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("接收上传收费记录应答报文时出错:......[{0}]", ex.Message));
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
            // The text is rebuilt on each call, and its time line shows when ToXml ran, so a later
            // call shows a later time for the same reply.
            string str = string.Empty;
            str += string.Format("{0}: \r\n", GetPackageName());
            str += string.Format("{0} = {1}\r\n", "应答消息Id:", MsgId);
            str += string.Format("{0} = {1}\r\n", "应答内容:", RevStr);
            str += string.Format("{0} = {1}\r\n", "应答时间:", DateTime.Now);
            return str;
        }
        #endregion

        #region 子类

        /// <summary>
        /// 响应报文
        /// </summary>
        public class UploadParkPayInfoResData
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
            private UploadParkPayInfoResPack.ResponseData _response_data;

            /// <summary>
            /// These names must match the reply's keys for Json.NET to fill them; an unmatched key
            /// is simply left unset.
            /// </summary>
            public string biz_type { get => _biz_type; set => _biz_type = value; }
            public string response_code { get => _response_code; set => _response_code = value; }
            public string response_message { get => _response_message; set => _response_message = value; }
            public string response_time { get => _response_time; set => _response_time = value; }
            public string request_key { get => _request_key; set => _request_key = value; }
            public string request_data { get => _request_data; set => _request_data = value; }
            /// <summary>
            /// Unlike the delete-record reply, ResponseData here has no result code or message,
            /// only ChargeInfo.
            /// </summary>
            public ResponseData response_data { get => _response_data; set => _response_data = value; }
        }

        /// <summary>
        /// 响应数据
        /// </summary>
        public class ResponseData
        {
            /// <summary>
            /// ChargeInfo
            /// </summary>
            private ChargeInfo _ChargeInfo;

            /// <summary>
            /// 收费信息
            /// </summary>
            public ChargeInfo ChargeInfo { get => _ChargeInfo; set => _ChargeInfo = value; }

        }
        /// <summary>
        /// 收费信息
        /// </summary>
        public class ChargeInfo
        {
            /// <summary>
            /// 停车场id
            /// </summary>
            private int _parkId;

            /// <summary>
            /// 共入库多少条数据
            /// </summary>
            private int _count;

            /// <summary>
            /// 数据详情
            /// </summary>
            private List<UploadParkPayInfoResPack.Datas> _data;

            /// <summary>
            /// parkId and count are int: Json.NET accepts a number or numeric text such as "12",
            /// but a non-numeric value throws, and SetBody then logs the error and keeps no data.
            /// </summary>
            public int parkId { get => _parkId; set => _parkId = value; }
            public int count { get => _count; set => _count = value; }
            /// <summary>
            /// count is taken from the reply as sent and is not checked against data.Count.
            /// </summary>
            public List<Datas> data { get => _data; set => _data = value; }
        }
        /// <summary>
        /// 数据详情
        /// </summary>
        public class Datas
        {
            /// <summary>
            /// 入库结果
            /// </summary>
            private int _result;
            /// <summary>
            /// 错误码
            /// </summary>
            private string _errorcode;
            /// <summary>
            /// 记录id
            /// </summary>
            private int _record_id;

            /// <summary>
            /// result and record_id are int here while errorcode stays text; the delete-record
            /// reply keeps record_id as a string, so any code handling rows from both replies must
            /// convert between them.
            /// </summary>
            public int result { get => _result; set => _result = value; }
            public string errorcode { get => _errorcode; set => _errorcode = value; }
            public int record_id { get => _record_id; set => _record_id = value; }
        }
        #endregion
    }
}

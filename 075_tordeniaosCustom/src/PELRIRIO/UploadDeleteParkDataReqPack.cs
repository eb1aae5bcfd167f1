/*
 * Packs an upload request for deleting records of cars inside the park, for the MQ client package
 * base. The caller builds a CarParkOutDataReqData envelope, with its list of Datas records, and
 * assigns it to ReqData before the package is sent. PackBody then serializes it to JSON, keeps the
 * plain text in ReqPackText, passes it through BJNetComm.encString_RC4_2 and returns UTF-8 bytes.
 * SendMsgId is only read by ToXml and is never set here, so callers set it themselves if it should
 * appear in logs.
 */
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text;

namespace tordenia.os.Custom.PELRIRIO
{
    public class UploadDeleteParkDataReqPack : ClientReqPackageMq
    {
        string reqPackText = string.Empty;
        public string ReqPackText { get => reqPackText; set => reqPackText = value; }
        string sendMsgId = string.Empty;
        public string SendMsgId { get => sendMsgId; set => sendMsgId = value; }
        public override void SetBody(byte[] body)
        {
        }
        /// <summary>
        /// This must be assigned before packing, because PackBody reads it with no defaults of its
        /// own.
        /// </summary>
        CarParkOutDataReqData reqData;
        public CarParkOutDataReqData ReqData { get => reqData; set => reqData = value; }
        protected override byte[] PackBody()
        {
            // There is no fallback or exception handling; a null ReqData is serialized by Json.NET
            // as the text null and is sent in that form.
            return PackData(ReqData);
        }

        private byte[] PackData(CarParkOutDataReqData model) {
            string jsonBody = JsonConvert.SerializeObject(model);
            // The envelope serializes as an object, so these trims only matter if an array were
            // ever passed in.
            jsonBody = jsonBody.TrimStart('[').TrimEnd(']');

            ReqPackText = jsonBody;
            Logger.GetRoot().Debug(string.Format("发送删除场内记录上传请求报文-加密前内容:......[{0}]", ReqPackText));
            string tmp = BJNetComm.encString_RC4_2(jsonBody);
            return System.Text.Encoding.UTF8.GetBytes(tmp);
        }

        public override string GetPackageName()
        {
            return "上传删除场内记录请求报文";
        }

        public override string ToXml()
        {
            string ret = string.Empty;
            ret += string.Format("{0}: \r\n", GetPackageName());
            // SendMsgId stays empty unless the caller set it, because nothing in this class
            // assigns it.
            ret += string.Format("{0} = {1}\r\n", "请求消息Id:", SendMsgId);
            ret += string.Format("{0} = {1}\r\n", "请求内容:", ReqPackText);
            ret += string.Format("{0} = {1}\r\n", "请求时间:", DateTime.Now);
            return ret;
        }

        #region 发送删除场内记录上传请求报文

        /// <summary>
        /// The outer envelope carries routing fields, and request_data holds the park id, message
        /// type, topic and the records themselves.
        /// </summary>
        public class CarParkOutDataReqData
        {
        /// <summary>
        /// 业务类型
        /// </summary>
        public string biz_type { get; set; }
        public string group_id { get; set; }
        /// <summary>
        /// 车场ID
        /// </summary>
        public int park_id { get; set; }
        /// <summary>
        /// 请求时间
        /// </summary>
        public string request_time { get; set; }
        public string request_key { get; set; }
        public RequestData request_data { get; set; }
        }

        public class RequestData
        {
            /// <summary>
            /// 车场ID
            /// </summary>
            public int carParkId { get; set; }
            public string msgtype { get; set; }
            public string topic { get; set; }
            /// <summary>
            /// count is set independently of message; nothing here keeps it equal to message.Count,
            /// so the caller must fill both consistently.
            /// </summary>
            public int count { get; set; }
            public List<Datas> message { get; set; }
        }
        /// <summary>
        /// One deleted in-park record; every field is text except entering_type and car_type, which
        /// are serialized as numbers.
        /// </summary>
        public class Datas
        {
            public string car_park_id { get; set; }
            public string car_park_name
            {
                get; set;
            }
            public string cashier_id { get; set; }
            public string cashier_name { get; set; }
            public string data_source { get; set; }
            public string data_type { get; set; }
            public string event_time { get; set; }
            public string parking_space_no { get; set; }
            public string reservation { get; set; }
            public string record_id { get; set; }
            public string source_id { get; set; }
            public string entering_datetime { get; set; }
            public string plate_no { get; set; }
            public string image_path { get; set; }
            public string lane_id { get; set; }
            public string lane_name { get; set; }
            public string remarks { get; set; }
            public int entering_type { get; set; }
            public int car_type { get; set; }
            public string car_type_name
            {
                get; set;
            }
        }

        #endregion
    }
}

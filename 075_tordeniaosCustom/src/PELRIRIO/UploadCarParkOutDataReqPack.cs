/*
 * Builds the outgoing MQ package for car-exit records. Callers fill ReqData with one park's counts
 * and a list of exit entries; PackBody serializes it to JSON, passes it through
 * BJNetComm.encString_RC4_2 and returns UTF-8 bytes. The JSON from before that step is kept in
 * ReqPackText so ToXml can print a readable summary, and SetBody is empty, so incoming bodies are
 * ignored.
 */
using System;
using System.Collections.Generic;
using System.Text;

using tordenia.os.Util;
using tordenia.os.Pub;
using tordenia.os.Park.Car;
using tordenia.os.Communicator.Packages;

using Newtonsoft.Json;




namespace tordenia.os.Custom.PELRIRIO
{
    public class UploadCarParkOutDataReqPack : ClientReqPackageMq
    {

        /// <summary>
        /// Filled only as a side effect of PackData, so it stays empty until the package has been
        /// packed.
        /// </summary>
        public string ReqPackText { get; set; }
        public string SendMsgId { get; set; }
        public CarParkOutDataReqData ReqData { get; set; }

        /// <summary>
        /// Outer envelope of the JSON body. Property names are serialized exactly as written, so
        /// their casing must match what the receiver expects.
        /// </summary>
        public class CarParkOutDataReqData
        {
            public string biz_type { get; set; }
            public string group_id { get; set; }
            public int park_id { get; set; }
            public string request_time { get; set; }
            public string request_key { get; set; }
            public RequestData request_data { get; set; }
        }

        public class RequestData
        {
            public int totalParkingNumer { get; set; }
            public int remainParkingNumber { get; set; }
            public int parkId { get; set; }
            public int count { get; set; }
            public List<Datas> data { get; set; }
        }

        public class Datas
        {
            public int record_id { get; set; }
            public int inRecordId { get; set; }
            public string outTime { get; set; }
            public string licensePlateNumber { get; set; }
            public string imgName { get; set; }
            public int outType { get; set; }
            public int Amount { get; set; }
            public string parkingNo { get; set; }
            public int channelId { get; set; }
            public string channelName { get; set; }
            public string remarks1 { get; set; }
            public int carType { get; set; }
            public string carTypeName { get; set; }
            public string enter_datetime { get; set; }
            public int discount_amount { get; set; }
            public string guid { get; set; }
            public string reliability { get; set; }
            public string userName { get; set; }
            public string Eigenvalue { get; set; }
            public string open_type { get; set; }

        }

        public override void SetBody(byte[] body)
        {
        }

        protected override byte[] PackBody()
        {
            return PackData(ReqData);
        }

        private byte[] PackData(CarParkOutDataReqData model)
        {
            string postdata = JsonConvert.SerializeObject(model);
            // Removes leading '[' and trailing ']' characters so the body is sent as bare object
            // text rather than as an array.
            string result = postdata.TrimStart(new char[] { '[' }).TrimEnd(new char[] { ']' });
            ReqPackText = result;
            result = BJNetComm.encString_RC4_2(result);
            // Logged after encoding but shows the saved plain JSON.
            Logger.GetRoot().Debug(string.Format("发送出场记录请求报文-加密前内容:......[{0}]", ReqPackText));
            return System.Text.Encoding.UTF8.GetBytes(result);
        }

        public override string GetPackageName()
        {
            return "出场记录请求报文";
        }

        /// <summary>
        /// Despite its name, returns plain text lines, and the time shown is when ToXml is called,
        /// not when the package was sent.
        /// </summary>
        public override string ToXml()
        {
            string str = string.Empty;

            str += string.Format("{0}: \r\n", GetPackageName());
            str += string.Format("{0} = {1}\r\n", "请求消息Id:", SendMsgId);
            str += string.Format("{0} = {1}\r\n", "请求内容:", ReqPackText);
            str += string.Format("{0} = {1}\r\n", "请求时间:", DateTime.Now);
            return str;
        }
    }
}

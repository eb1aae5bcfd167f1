/*
 * Wraps a pass-record upload as a websocket request package. The communicator fills ReqData with a
 * head holding the function and message ids and a list of records. PackBody serializes ReqData
 * with Json.NET into UTF-8 bytes, and ToXml shows the same text for logging. Response and SetBody
 * do nothing, so no reply is read through this package.
 */
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;

namespace tordenia.os.Custom.SYVENEX
{
    /// <summary>
    /// 通行记录上传 (function 8005; written for this build from ClientCommunicatorWebSocketSYVENEX, which fills it, on the pattern of SYVENEXMonthCardInfoUploadPackage)
    /// </summary>
    public class SYVENEXInOutDataUploadPackage : ClientReqPackageWebsocket
    {
        /// <summary>
        /// Json.NET writes these nested classes with their property names unchanged, so the
        /// lower-case names are the JSON keys.
        /// </summary>
        public class CarInOutRecordUploadData
        {
            public CarInOutUploadHead head { get; set; }
            public CarInOutUploadHeadParameter parameter { get; set; }
        }

        public class CarInOutUploadHead
        {
            public string functionId { get; set; }
            public string msgId { get; set; }
        }

        public class CarInOutUploadHeadParameter
        {
            public List<CarInOutRecordList> list { get; set; }
        }

        public class CarInOutRecordList
        {
            public int id { get; set; }
            public string parkNo { get; set; }
            public string plate { get; set; }
            public string cardNo { get; set; }
            public string accDate { get; set; }
            public string accName { get; set; }
            public int carType { get; set; }
            /// <summary>0 entry, 1 exit</summary>
            public int accType { get; set; }
        }

        public CarInOutRecordUploadData ReqData { get; set; }
        /// <summary>
        /// Only PackBody sets this. ToXml reads it, so if ToXml is called before packing, its
        /// content line is empty.
        /// </summary>
        string SendStr { get; set; }

        public override void Response(ClientCommunicatorWebSocket clientCommunicator)
        {
        }

        protected override byte[] PackBody()
        {
            SendStr = JsonConvert.SerializeObject(ReqData);
            return Encoding.UTF8.GetBytes(SendStr);
        }

        public override void SetBody(byte[] body)
        {
        }

        public override string GetPackageName()
        {
            return "通行记录上传报文";
        }

        public override string ToXml()
        {
            // ReqData and its head must be set before ToXml is called, because it reads head.msgId
            // directly.
            string sMsg = String.Empty;
            sMsg += string.Format("{0}: \r\n", GetPackageName());
            sMsg += string.Format("{0} = {1}\r\n", "请求消息Id:", ReqData.head.msgId);
            sMsg += string.Format("{0} = {1}\r\n", "通行记录上传请求内容:", SendStr);
            return sMsg;
        }
    }
}

/*
 * Packs an invoice-collection record upload as a WebSocket client request whose body is the UTF-8
 * JSON of ReqData. PackBody delegates to PackData, which also stores the JSON it produced so that
 * ToXml can log it. Until the body has been packed, ToXml shows an empty content value. Response
 * and SetBody return at once, so no reply content is parsed or stored.
 */
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text;

namespace tordenia.os.Custom.SYVENEX
{
    /// <summary>
    /// 发票领取记录上传报文
    /// </summary>
    public class SYVENEXInvoiceUploadPackage : ClientReqPackageWebsocket
    {
        public SYVENEXInvoiceInfoUploadData ReqData { get; set; }

        /// <summary>
        /// Holds the last packed JSON for ToXml logging only; it stays null until PackBody has run.
        /// </summary>
        private string SendStr { get; set; }

        public override void Response(Communicator.Communicate.ClientCommunicatorWebSocket clientCommunicator)
        {
            return;
        }

        protected override byte[] PackBody()
        {
            return PackData(ReqData);
        }

        public override void SetBody(byte[] body)
        {
            return;
        }

        private byte[] PackData(SYVENEXInvoiceInfoUploadData model)
        {
            // Default JsonConvert settings write unset properties as null instead of omitting
            // them.
            string json = JsonConvert.SerializeObject(model);
            string sendStr = json.TrimStart('[').TrimEnd(']');
            SendStr = sendStr;
            // The bytes returned here become the request body sent by the WebSocket base class.
            return Encoding.UTF8.GetBytes(sendStr);
        }

        public override string GetPackageName()
        {
            return "发票领取记录上传报文";
        }

        public override string ToXml()
        {
            string reStr = string.Empty;
            reStr += string.Format("{0}: \r\n", this.GetPackageName());
            // Reads ReqData.head directly, so ToXml throws NullReferenceException if ReqData or
            // its head is unset.
            reStr += string.Format("{0} = {1}\r\n", "请求消息Id:", this.ReqData.head.msgId);
            reStr += string.Format("{0} = {1}\r\n", "发票领取记录请求内容:", this.SendStr);
            // Logs the moment ToXml is called, which can differ from the moment the body was
            // packed.
            reStr += string.Format("{0} = {1}\r\n", "请求时间:", DateTime.Now);
            return reStr;
        }

        /// <summary>
        /// 发票领取记录上传报文data字段
        /// </summary>
        public class SYVENEXInvoiceInfoUploadData
        {
            /// <summary>
            /// data中的head
            /// </summary>
            public SYVENEXInvoiceInfoUploadHead head { get; set; }
            /// <summary>
            /// data中的parameter
            /// </summary>
            public SYVENEXInvoiceInfoUploadParameter parameter { get; set; }
        }

        /// <summary>
        /// 发票领取记录上传头节点
        /// </summary>
        public class SYVENEXInvoiceInfoUploadHead
        {
            public string functionId { get; set; }

            public string msgId { get; set; }
        }

        /// <summary>
        /// 发票领取记录上传主体节点
        /// </summary>
        public class SYVENEXInvoiceInfoUploadParameter
        {
            /// <summary>
            /// Several invoice records can go in one upload, and each gives an order ID, plate and
            /// integer type.
            /// </summary>
            public List<SYVENEXInvoiceInfo> list { get; set; }
        }

        public class SYVENEXInvoiceInfo
        {
            public string orderID { get; set; }

            public string plate { get; set; }

            public int type { get; set; }
        }
    }
}

/*
 * Builds the month-card upload message sent through the WebSocket client. Callers fill ReqData,
 * PackBody serializes it to JSON with Json.NET and encodes it as UTF-8, and the JSON text is kept
 * so ToXml can log exactly what was sent. The nested classes give the JSON shape: an object with
 * head (functionId, msgId) and parameter holding the card list, with the C# property names used as
 * the JSON names. Response and SetBody are empty, so a reply is not processed.
 */
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;

namespace tordenia.os.Custom.SYVENEX
{
    /// <summary>
    /// 月卡信息上传 
    /// </summary>
    public class SYVENEXMonthCardInfoUploadPackage : ClientReqPackageWebsocket
    {
        /// <summary>
        /// 定制：月卡信息上传 
        /// </summary>
        public class MonthCardInfoUploadData
        {
            /// <summary>
            /// 报文头
            /// </summary>
            public MonthCardInfoUploadHead head { get; set; }
            /// <summary>
            /// 报文Parameter
            /// </summary>
            public MonthCardInfoHeadParameter parameter { get; set; }
        }

        /// <summary>
        /// 报文头
        /// </summary>
        public class MonthCardInfoUploadHead
        {
            /// <summary>
            ///  功能Id
            /// </summary>
            public string functionId { get; set; }
            /// <summary>
            /// 消息Id
            /// </summary>
            public string msgId { get; set; }
        }

        /// <summary>
        /// 报文头parameter
        /// </summary>
        public class MonthCardInfoHeadParameter
        {
            /// <summary>
            /// 报文头 list
            /// </summary>
            public List<MonthCardRecordList> list { get; set; }
        }

        /// <summary>
        /// 报文头对应list
        /// </summary>
        public class MonthCardRecordList
        {
            /// <summary>
            /// plate
            /// </summary>
            public string plate { get; set; }
            /// <summary>
            /// parkNo
            /// </summary>
            public string parkNo { get; set; }
            /// <summary>
            /// 卡券号
            /// </summary>
            public string cardNo { get; set; }
            /// <summary>
            /// 卡券购买日期
            /// </summary>
            public string startDate { get; set; }
            /// <summary>
            /// 卡券到期日期
            /// </summary>
            public string endDate { get; set; }
            /// <summary>
            /// 服务员名字
            /// </summary>
            public string empName { get; set; }
            /// <summary>
            /// 停车场名
            /// </summary>
            public string parkName { get; set; }
            /// <summary>
            /// 为发行或续费失败者，全部上传0。
            /// </summary>
            public int cardState { get; set; }
        }


        /// <summary>
        /// 月卡信息上传请求内容
        /// </summary>
        public MonthCardInfoUploadData ReqData { get; set; }
        /// <summary>
        /// 月卡信息上传报文
        /// </summary>
        string SendStr { get; set; }
        public override void Response(ClientCommunicatorWebSocket clientCommunicator)
        {
        }

        protected override byte[] PackBody()
        {
            // ReqData must be set before packing; a null ReqData serializes as the JSON text null.
            return PackData(ReqData);
        }

        public override void SetBody(byte[] body)
        {

        }

        private byte[] PackData(MonthCardInfoUploadData model)
        {
            // Under Json.NET's default settings, unset members are written as JSON null, so an
            // unassigned list gives "list":null.
            string s = JsonConvert.SerializeObject(model);
            // Strips any '[' characters at the start and ']' characters at the end of the JSON
            // text. The result is stored in SendStr so the logged text is the same text that gets
            // encoded.
            SendStr = s.TrimStart('[').TrimEnd(']');

            return Encoding.UTF8.GetBytes(SendStr);
        }

        public override string GetPackageName()
        {
            return "月卡信息上传报文";
        }

        public override string ToXml()
        {
            string sMsg = String.Empty;
            sMsg += string.Format("{0}: \r\n", GetPackageName());
            // Throws NullReferenceException if ReqData or its head is null. SendStr prints as
            // empty until PackBody has run.
            sMsg += string.Format("{0} = {1}\r\n", "请求消息Id:", ReqData.head.msgId);
            sMsg += string.Format("{0} = {1}\r\n", "月卡信息上传请求内容:", SendStr);
            // This is the time the log text is built, not the time the message was sent.
            sMsg += string.Format("{0} = {1}\r\n", "请求时间:", DateTime.Now);
            return sMsg;
        }
    }
}

/*
 * Builds the reply to a payment-confirmation message as UTF-8 JSON holding only a head with the
 * message Id, result code, description and server time. PackBody fills the private ResData and,
 * through PackData, keeps the sent text in SendStr so that ToXml can report it. ToXml therefore
 * shows these values only after PackBody has run.
 */
using tordenia.os.Util;
using Newtonsoft.Json;
using System;
using System.Text;

namespace tordenia.os.Custom.SYVENEX
{
    public class SYVENEXConFirmOrderPayResPackage : SYVENEXConFirmOrderPayReqPackage
    {
        /// <summary>
        /// 处理点订单编号 平台处理点收费后生成的订单信息
        /// </summary>
        public string OrderId { get; set; }

        /// <summary>
        /// 响应码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 响应详情
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// 应答内容
        /// </summary>
        private string SendStr { get; set; }

        /// <summary>
        /// 应答消息Id
        /// </summary>
        public string MsgId { get; set; }


        private SYVENEXConFirmOrderPayResPackResData ResData { get; set; }
        /// <summary>
        /// Returns null when Code is blank, so no body is built; Code and MsgId must be set first.
        /// </summary>
        protected override byte[] PackBody()
        {
            byte[] packData = null;
            ResData = new SYVENEXConFirmOrderPayResPackResData();
            try
            {
                if (!string.IsNullOrWhiteSpace(Code))
                {
                    ResData.head = new SYVENEXConFirmOrderPayResPackResHead();
                    ResData.head.msgId = MsgId;
                    ResData.head.code = Code;
                    ResData.head.describle = Message;
                    // serverDate is the local-time timestamp from DateUtil, rendered as text.
                    ResData.head.serverDate = DateUtil.GetTimestampFromLocal(DateTime.Now).ToString();
                    packData = PackData(ResData);
                }
            }
            catch (Exception ex)
            {
                // Any error while packing is answered with a Failed head that carries the same
                // MsgId, and serverDate stays null in this reply. If PackData throws again here,
                // that exception propagates.
                ResData.head = new SYVENEXConFirmOrderPayResPackResHead();
                ResData.head.msgId = MsgId;
                ResData.head.describle = "应答确定缴费信息报文时接口程序出错";
                ResData.head.code = SYVENEXServerResCode.Failed;
                packData = PackData(ResData);
                Logger.GetRoot().Info(string.Format("应答确定缴费信息报文时出错:......[{0}]", ex.Message));
            }
            return packData;
        }

        private byte[] PackData(SYVENEXConFirmOrderPayResPackResData model)
        {
            // Trims a leading '[' and a trailing ']' so that a top-level array would come out as
            // its contents. The head object serializes as {"head":{...}}, which these trims leave
            // unchanged.
            var bodyStr = JsonConvert.SerializeObject(model);
            var bodystr = bodyStr.TrimStart('[').TrimEnd(']');
            // Stored for the log line that ToXml writes.
            SendStr = bodystr;
            return Encoding.UTF8.GetBytes(bodystr);
        }

        public override string GetPackageName()
        {
            return "确定缴费信息应答报文";
        }
        public override string ToXml()
        {
            string str = string.Empty;
            str += string.Format("{0}: \r\n", this.GetPackageName());
            // ResData is only set by PackBody, so calling this before PackBody, or after it
            // skipped an empty Code, logs an empty Id for the null head.
            str += string.Format("{0} = {1}\r\n", "应答消息Id:", ResData?.head?.msgId);
            str += string.Format("{0} = {1}\r\n", "应答内容:", SendStr);
            str += string.Format("{0} = {1}\r\n", "应答时间:", (DateTime.Now));
            return str;
        }
        /// <summary>
        /// Newtonsoft writes the property names as declared, so the wire keys are head, msgId,
        /// serverDate, code and describle.
        /// </summary>
        private class SYVENEXConFirmOrderPayResPackResData
        {
            public SYVENEXConFirmOrderPayResPackResHead head { get; set; }
        }
        private class SYVENEXConFirmOrderPayResPackResHead
        {
            /// <summary>
            /// 消息Id
            /// </summary>
            public string msgId { get; set; }
            /// <summary>
            /// 下发时间
            /// </summary>
            public string serverDate { get; set; }
            /// <summary>
            /// 受理结果编码
            /// </summary>
            public string code { get; set; }
            /// <summary>
            /// 受理结果描述
            /// </summary>
            public string describle { get; set; }
        }
    }
}

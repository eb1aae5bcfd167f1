/*
 * Builds the websocket request that confirms an order payment: the caller sets ReqOrderId and
 * ReqComeFrom, then PackBody assembles a head with function id 8008 and the configured message id,
 * plus a parameter block with the configured park number and the RSA-encrypted order id. PackData
 * serializes this with Newtonsoft.Json, keeps the text in SendStr and returns its UTF-8 bytes.
 * ToXml reads SendStr and ReqData for logging, so it shows empty values until PackBody has run.
 */
using Newtonsoft.Json;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
using System;
using System.Text;

namespace tordenia.os.Custom.SYVENEX
{
    public class SYVENEXConFirmOrderBackReqPackage : ClientReqPackageWebsocket
    {
        /// <summary>
        /// Private; holds the payload from the last PackBody call so that ToXml can report its
        /// message id.
        /// </summary>
        SYVENEXConFirmOrderBackReqPackageReqData ReqData { get; set; }
        public string ReqOrderId { get; set; }
        public string ReqComeFrom { get; set; }
        public string SendStr { get; set; }
        /// <summary>
        /// These nested types are serialized by property name, so the lowercase names parameter,
        /// head, parkNo, orderId, comeFrom, functionId and msgId become the JSON keys.
        /// </summary>
        private class SYVENEXConFirmOrderBackReqPackageReqData
        {
            ConFirmOrderPayPackReqParameter _parameter;
            public ConFirmOrderPayPackReqParameter parameter
            {
                get { return _parameter; }
                set { _parameter = value; }
            }
            ConFirmOrderPayPackReqHead _head;
            public ConFirmOrderPayPackReqHead head
            {
                get { return _head; }
                set { _head = value; }
            }
        }
        private class ConFirmOrderPayPackReqParameter
        {
            string _parkNo;
            public string parkNo
            {
                get { return _parkNo; }
                set { _parkNo = value; }
            }
            string _orderId;
            public string orderId
            {
                get { return _orderId; }
                set { _orderId = value; }
            }
            string _comeFrom;
            public string comeFrom
            {
                get { return _comeFrom; }
                set { _comeFrom = value; }
            }
        }
        private class ConFirmOrderPayPackReqHead
        {
            string _functionId;
            public string functionId
            {
                get { return _functionId; }
                set { _functionId = value; }
            }
            string _msgId;
            public string msgId
            {
                get { return _msgId; }
                set { _msgId = value; }
            }
        }

        public override void Response(ClientCommunicatorWebSocket clientCommunicator)
        {

        }

        public override void SetBody(byte[] body)
        {

        }
        protected override byte[] PackBody()
        {
            byte[] buff = null;
            try
            {
                // A null, empty or whitespace order id skips packing, and the method returns null.
                if (!string.IsNullOrWhiteSpace(ReqOrderId))
                {
                    ReqData = new SYVENEXConFirmOrderBackReqPackageReqData();
                    ReqData.head = new ConFirmOrderPayPackReqHead();
                    ReqData.parameter = new ConFirmOrderPayPackReqParameter();
                    ReqData.head.functionId = "8008";
                    ReqData.head.msgId = SYVENEXConfig.MsgSendId;
                    ReqData.parameter.parkNo = SYVENEXConfig.ParkId;
                    // Only the order id is encrypted; the park number and comeFrom go as plain
                    // text.
                    ReqData.parameter.orderId = SecurityUtil.RsaEncryptToStringUTF8(ReqOrderId);
                    ReqData.parameter.comeFrom = ReqComeFrom;
                    buff = PackData(ReqData);
                }
            }
            catch (Exception e)
            {
                // If anything in the try block throws, the payload is rebuilt with a fixed order
                // id string, still encrypted, in place of the caller's, so a body is still
                // produced; the error message is then logged.
                ReqData = new SYVENEXConFirmOrderBackReqPackageReqData();
                ReqData.head = new ConFirmOrderPayPackReqHead();
                ReqData.parameter = new ConFirmOrderPayPackReqParameter();
                ReqData.head.functionId = "8008";
                ReqData.head.msgId = SYVENEXConfig.MsgSendId;
                ReqData.parameter.parkNo = SYVENEXConfig.ParkId;
                ReqData.parameter.orderId = SecurityUtil.RsaEncryptToStringUTF8("00000000000000000");
                ReqData.parameter.comeFrom = ReqComeFrom;
                buff = PackData(ReqData);
                Logger.GetRoot().Error(String.Format("确定缴费车场回调通知时发生错误:......[{0}]", e.Message));
            }
            return buff;
        }

        private byte[] PackData(SYVENEXConFirmOrderBackReqPackageReqData model)
        {
            var json = JsonConvert.SerializeObject(model);
            // TrimStart and TrimEnd remove every leading '[' and trailing ']' character; an object
            // serialized as {...} passes through unchanged.
            string sendStr = json.TrimStart('[').TrimEnd(']');
            SendStr = sendStr;
            return Encoding.UTF8.GetBytes(sendStr);
        }

        public override string GetPackageName()
        {
            return "确定缴费车场回调通知请求报文";
        }
        /// <summary>
        /// The message Id is left empty if ReqData is null, meaning PackBody has not built it or
        /// was given a blank ReqOrderId.
        /// </summary>
        public override string ToXml()
        {
            String outputInfo = string.Empty;
            outputInfo += string.Format("{0}: \r\n", GetPackageName());
            outputInfo += string.Format("{0} = {1}\r\n", "请求消息Id:", ReqData?.head?.msgId);
            outputInfo += string.Format("{0} = {1}\r\n", "请求内容:", SendStr);
            outputInfo += string.Format("{0} = {1}\r\n", "请求时间:", DateTime.Now);
            return outputInfo;
        }
    }
}

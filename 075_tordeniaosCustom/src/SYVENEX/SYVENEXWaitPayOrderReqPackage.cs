/*
 * Handles a WebSocket request for a plate's pending parking fee. SetBody decodes the UTF-8 JSON
 * body, checks it, asks the charge center to calculate the fee and keeps the outcome in private
 * fields. Response then copies that outcome into a SYVENEXWaitPayOrderResPackage and sends it back
 * over the same connection, so SetBody has to run first. The request never serializes itself, and
 * ToXml summarizes the raw request text for logging.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;
using System;
using System.Text;
namespace tordenia.os.Custom.SYVENEX

{
    public class SYVENEXWaitPayOrderReqPackage : ServerReqPackageWebSocket
    {
        /// <summary>
        /// JSON shape of the incoming request: a head carrying functionId and msgId, and a
        /// parameter carrying plate and parkNo, matched to the JSON keys by these property names.
        /// </summary>
        private class SYVENEXConFirmOrderPayReqData
        {
            private ConFirmOrderPayPackReqParameter _parameter;
            public ConFirmOrderPayPackReqParameter parameter
            {
                get { return _parameter; }
                set { _parameter = value; }
            }
            private ConFirmOrderPayPackReqHead _head;
            public ConFirmOrderPayPackReqHead head
            {
                get { return _head; }
                set { _head = value; }
            }
        }
        private class ConFirmOrderPayPackReqParameter
        {
            private string _plate;
            public string plate
            {
                get { return _plate; }
                set { _plate = value; }
            }
            private string _parkNo;
            public string parkNo
            {
                get { return _parkNo; }
                set { _parkNo = value; }
            }
        }
        private class ConFirmOrderPayPackReqHead
        {
            private string _functionId;
            public string functionId
            {
                get { return _functionId; }
                set { _functionId = value; }
            }
            private string _msgId;
            public string msgId
            {
                get { return _msgId; }
                set { _msgId = value; }
            }
        }
        private SYVENEXConFirmOrderPayReqData ReqData { get; set; }
        private string ServerReqPackText { get; set; }
        private string Code { get; set; }
        private string RevPlate { get; set; }
        private string Message { get; set; }
        public string MsgId { get; set; }
        private JToken ResJosnData { get; set; }
        /// <summary>
        /// Builds the reply only from the state left by SetBody; if SetBody never ran, Code is null
        /// and the reply's PackBody returns no bytes.
        /// </summary>
        public override void Response(ClientCommunicatorWebSocket clientCommunicator)
        {
            SYVENEXWaitPayOrderResPackage resPackage = new SYVENEXWaitPayOrderResPackage();
            resPackage.Code = Code;
            resPackage.Message = Message;
            resPackage.RevPlate = RevPlate;
            resPackage.ResJosnData = ResJosnData;
            resPackage.MsgId = MsgId;
            clientCommunicator.Send(resPackage);
        }      
        public override void SetBody(byte[] body)
        {
            try
            {
                ServerReqPackText = System.Text.Encoding.GetEncoding("UTF-8").GetString(body);
                ReqData = JsonConvert.DeserializeObject<SYVENEXConFirmOrderPayReqData>(ServerReqPackText);
                // Both head and parameter must be present and the plate must be non-blank; parkNo
                // is not checked, so a request carrying only a plate still goes on to the fee
                // calculation.
                if (ReqData.parameter != null && ReqData.head != null && !string.IsNullOrWhiteSpace(ReqData.parameter.plate))
                {
                    // The checked values are copied into a fresh object, and MsgId and RevPlate
                    // are kept so the reply can echo the message id and fall back to the requested
                    // plate.
                    SYVENEXConFirmOrderPayReqData reqData = new SYVENEXConFirmOrderPayReqData();
                    reqData.head = new ConFirmOrderPayPackReqHead();
                    reqData.parameter = new ConFirmOrderPayPackReqParameter();
                    reqData.head.functionId = ReqData.head.functionId;
                    reqData.head.msgId = ReqData.head.msgId;
                    MsgId = ReqData.head.msgId;
                    reqData.parameter.parkNo = ReqData.parameter.parkNo;
                    reqData.parameter.plate = ReqData.parameter.plate;
                    RevPlate = reqData.parameter.plate;
                    // The park key comes from the center.pk setting and not from the request's
                    // parkNo; the plate is the only request value passed on.
                    ResJsonPacket resPacket = CaCenterUtil.CalcParkChargeInfo(CaCenterUtil.ServerAddress, Config.Get("center.pk"), 1, reqData.parameter.plate, "", 0, 0, 0);
                    if (resPacket != null && resPacket.Status)
                    {
                        Code = SYVENEXServerResCode.Success;
                        Message = string.Empty;
                        // On success the raw Data token is kept as it is; the reply package reads
                        // its fields only when it packs the body.
                        ResJosnData = resPacket.Data;
                    }
                    else
                    {
                        Code = SYVENEXServerResCode.Failed;
                        Message = resPacket.Message;
                    }
                }
                else
                {
                    Code = SYVENEXServerResCode.Failed;
                    Message = "获取车牌缴费信息数据验证不通过!...(原因:传入的停车场Id无效,或传入的车牌号无效)";
                }
            }
            catch (Exception ex)
            {
                // Invalid JSON, or a body that deserializes to null, ends up here: the reply
                // reports a failure with a format message, and the exception text is only logged.
                Code = SYVENEXServerResCode.Failed;
                Message = "获取车牌缴费信息数据验证不通过!...(原因:获取车牌缴费信息请求报文格式不正确)";
                Logger.GetRoot().Info(string.Format("获取车牌缴费信息请求报文格式不正确:......[{0}]", ex.Message));
                return;
            }
        }
        protected override byte[] PackBody()
        {
            // Returning null means this request object contributes no bytes of its own; the
            // outgoing bytes come from the reply package.
            return null;
        }
        public override string GetPackageName()
        {
            return "获取车牌缴费信息";
        }
        public override string ToXml()
        {
            string result = string.Empty;
            result += string.Format("{0}: {1}", (object)this.GetPackageName(), Environment.NewLine);
            // The message id is left blank when no request with a head was parsed.
            result += string.Format("{0} = {1}{2}", (object)"请求消息Id:", ReqData?.head?.msgId, Environment.NewLine);
            result += string.Format("{0} = {1}{2}", (object)"请求内容:", ServerReqPackText, Environment.NewLine);
            result += string.Format("{0} = {1}{2}", (object)"请求时间:", DateTime.Now, Environment.NewLine);
            return result;
        }
    }
}

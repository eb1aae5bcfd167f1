/*
 * Builds the JSON reply to the pending-fee request from the values the request's Response method
 * copies in. The reply has a head with msgId, code, describle and serverDate. When fee data is
 * present it also has a data block, whose money, plate and order fields are RSA-encrypted through
 * SecurityUtil. PackBody assembles this model, and PackData serializes it to UTF-8 and records the
 * text in SendStr for ToXml. Because it extends the request package, it inherits the WebSocket
 * package behaviour while replacing PackBody, GetPackageName and ToXml.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
using System;
namespace tordenia.os.Custom.SYVENEX
{
    public class SYVENEXWaitPayOrderResPackage : SYVENEXWaitPayOrderReqPackage
    {
        public string OrderId { get; set; }
        public string Code { get; set; }
        public string RevPlate { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// Top-level reply shape whose head and data are serialized under these property names;
        /// data stays null when there is no fee token.
        /// </summary>
        private class SYVENEXWaitPayOrderResPackageData
        {
            private SYVENEXWaitPayOrderResPackageHead _head;
            public SYVENEXWaitPayOrderResPackageHead head
            {
                get { return _head; }
                set { _head = value; }
            }
            private SYVENEXWaitPayOrderResPackageHeadData _data;
            public SYVENEXWaitPayOrderResPackageHeadData data
            {
                get { return _data; }
                set { _data = value; }
            }
        }
        private class SYVENEXWaitPayOrderResPackageHead
        {
            private string _msgId;
            public string msgId
            {
                get { return _msgId; }
                set { _msgId = value; }
            }
            private string _serverDate;
            public string serverDate
            {
                get { return _serverDate; }
                set { _serverDate = value; }
            }
            private string _code;
            public string code
            {
                get { return _code; }
                set { _code = value; }
            }
            private string _describle;
            public string describle
            {
                get { return _describle; }
                set { _describle = value; }
            }
        }
        private class SYVENEXWaitPayOrderResPackageHeadData
        {
            private string _orderID;
            public string orderID
            {
                get { return _orderID; }
                set { _orderID = value; }
            }
            private string _plate;
            public string plate
            {
                get { return _plate; }
                set { _plate = value; }
            }
            private string _startDate;
            public string startDate
            {
                get { return _startDate; }
                set { _startDate = value; }
            }
            private string _endDate;
            public string endDate
            {
                get { return _endDate; }
                set { _endDate = value; }
            }
            private string _fee;
            public string fee
            {
                get { return _fee; }
                set { _fee = value; }
            }
            private string _discountMoney;
            public string discountMoney
            {
                get { return _discountMoney; }
                set { _discountMoney = value; }
            }
            private string _receivableMoney;
            public string receivableMoney
            {
                get { return _receivableMoney; }
                set { _receivableMoney = value; }
            }
            private string _remark;
            public string remark
            {
                get { return _remark; }
                set { _remark = value; }
            }
        }
        private string SendStr { set; get; }
        public string MsgId { get; set; }
        public JToken ResJosnData { get; set; }
        /// <summary>
        /// Holds the last model built by PackBody so that ToXml can show its message id.
        /// </summary>
        private SYVENEXWaitPayOrderResPackageData ResData { get; set; }
        protected override byte[] PackBody()
        {
            byte[] bytes = null;
            ResData = new SYVENEXWaitPayOrderResPackageData();
            try
            {
                // A blank Code means no outcome was set, so no body is built and PackBody returns
                // null.
                if (!string.IsNullOrWhiteSpace(Code))
                {
                    ResData.head = new SYVENEXWaitPayOrderResPackageHead();
                    ResData.head.msgId = MsgId;
                    ResData.head.code = Code;
                    ResData.head.describle = Message;
                    // serverDate is the DateUtil timestamp for the current local time, turned into
                    // a string.
                    ResData.head.serverDate = DateUtil.GetTimestampFromLocal(DateTime.Now).ToString();
                    // The data block is added only when the charge center returned a token; a
                    // failure reply carries just the head.
                    if (ResJosnData != null)
                    {
                        ResData.data = new SYVENEXWaitPayOrderResPackageHeadData();
                        // A missing calcstarttime or calcendtime field makes ToString throw, which
                        // sends the reply through the catch as a failure.
                        ResData.data.startDate = ResJosnData["calcstarttime"].ToString();
                        ResData.data.endDate = ResJosnData["calcendtime"].ToString();
                        //未支付
                        if (ResJosnData["orderNo"] != null)
                        {
                            ResData.data.orderID = SecurityUtil.RsaEncryptToStringUTF8(ResJosnData["orderNo"].ToString());
                            ResData.data.plate = SecurityUtil.RsaEncryptToStringUTF8(ResJosnData["carno"].ToString());
                            ResData.data.remark = ResJosnData["feeDetail"].ToString();
                            ResData.data.receivableMoney = SecurityUtil.RsaEncryptToStringUTF8(ResJosnData["parkcost"].ToString());
                            ResData.data.fee = SecurityUtil.RsaEncryptToStringUTF8(ResJosnData["amount"].ToString());
                            // The discount is parkcost minus amount, computed as decimals before
                            // encryption: a parkcost of 10.00 and an amount of 8.00 give 2.00.
                            ResData.data.discountMoney = SecurityUtil.RsaEncryptToStringUTF8((Convert.ToDecimal(ResJosnData["parkcost"].ToString()) - Convert.ToDecimal(ResJosnData["amount"].ToString())).ToString());
                        }
                        else
                        {
                            //金额为0，已支付
                            ResData.data.receivableMoney = SecurityUtil.RsaEncryptToStringUTF8("0.00");
                            ResData.data.fee = SecurityUtil.RsaEncryptToStringUTF8("0.00");
                            ResData.data.discountMoney = SecurityUtil.RsaEncryptToStringUTF8("0.00");
                            // Without an orderNo the reply reports zero money and an order id made
                            // of zeros, and the plate is taken from RevPlate, the plate sent in
                            // the request.
                            ResData.data.orderID = SecurityUtil.RsaEncryptToStringUTF8("00000000000000000");
                            ResData.data.plate = SecurityUtil.RsaEncryptToStringUTF8(RevPlate);
                            ResData.data.remark = "缴费后十五分钟内未出场,费用为零";
                        }
                    }
                    bytes = PackData(ResData);
                }
            }
            catch (Exception ex)
            {
                // Any exception while building the body becomes a failure head with the same
                // msgId, so the client still gets a reply; any data block already set is
                // serialized along with it.
                ResData.head = new SYVENEXWaitPayOrderResPackageHead();
                ResData.head.msgId = MsgId;
                ResData.head.code = SYVENEXServerResCode.Failed;
                ResData.head.describle = "应答获取车牌缴费信息应答报文时接口程序出错";
                bytes = PackData(ResData);
                Logger.GetRoot().Info(string.Format("应答获取车牌缴费信息应答报文时出错:......[{0}]", ex.Message));
            }
            return bytes;
        }
        private byte[] PackData(SYVENEXWaitPayOrderResPackageData model)
        {
            // TrimStart and TrimEnd drop any leading '[' and trailing ']' characters before the
            // text is stored in SendStr and encoded as UTF-8.
            string json = JsonConvert.SerializeObject(model).TrimStart('[').TrimEnd(']');
            SendStr = json;
            return System.Text.Encoding.UTF8.GetBytes(SendStr);
        }
        public override string GetPackageName()
        {
            return "获取车牌缴费信息应答报文";
        }
        public override string ToXml()
        {
            string summary = string.Empty;
            summary += string.Format("{0}: {1}", (object)this.GetPackageName(), Environment.NewLine);
            // Before PackBody has run, or with a blank Code, the message Id is left empty.
            summary += string.Format("{0} = {1}{2}", (object)"应答消息Id:", ResData?.head?.msgId, Environment.NewLine);
            // SendStr is empty until PackData has run, so a summary taken before packing shows no
            // content.
            summary += string.Format("{0} = {1}{2}", (object)"应答内容:", SendStr, Environment.NewLine);
            summary += string.Format("{0} = {1}{2}", (object)"应答时间:", DateTime.Now, Environment.NewLine);
            return summary;
        }
    }
}

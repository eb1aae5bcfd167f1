/*
 * Base reply for the POS C2B interface. PosC2BTradeBusiness deserializes it from JSON, also builds
 * it locally for failures, and its Sign method uses it to carry a computed hash. Every field is a
 * string, including the timestamp and bill date, so nothing is parsed or validated on read.
 * Callers test ErrCode: GetQrcode logs any value other than "SUCCESS", and local failures use
 * "NET_ERROR".
 */
namespace tordenia.UmsService.PosC2B
{
    using System;
    using System.Runtime.Serialization;

    [Serializable, DataContract]
    public class PosC2BResponse
    {
        private string errCode;
        private string errMsg;
        private string msgId;
        private string msgSrc;
        private string msgType;
        private string responseTimeStamp;
        private string srcReserve;
        private string mid;
        private string tid;
        private string instMid;
        private string billNo;
        /// <summary>
        /// Kept as the text the service returns.
        /// </summary>
        private string billDate;
        private string signType;
        private string sign;

        public PosC2BResponse()
        {
        }

        /// <summary>
        /// Used for failures built locally, such as "NET_ERROR" with a fixed or exception message;
        /// all other fields stay null.
        /// </summary>
        public PosC2BResponse(string errCode, string errMsg)
        {
            this.ErrCode = errCode;
            this.ErrMsg = errMsg;
        }

        [DataMember(Name="errCode")]
        public string ErrCode
        {
            get { return this.errCode; }
            set { this.errCode = value; }
        }

        /// <summary>
        /// PosC2BTradeBusiness.Sign stores the computed signature here rather than an error text.
        /// </summary>
        [DataMember(Name="errMsg")]
        public string ErrMsg
        {
            get { return this.errMsg; }
            set { this.errMsg = value; }
        }

        [DataMember(Name="msgId")]
        public string MsgId
        {
            get { return this.msgId; }
            set { this.msgId = value; }
        }

        /// <summary>
        /// EmitDefaultValue false drops msgSrc from serialized output when it is null. msgType,
        /// signType and sign behave the same way, while the other members are written even when
        /// null.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Name="msgSrc")]
        public string MsgSrc
        {
            get { return this.msgSrc; }
            set { this.msgSrc = value; }
        }

        [DataMember(EmitDefaultValue=false, Name="msgType")]
        public string MsgType
        {
            get { return this.msgType; }
            set { this.msgType = value; }
        }

        [DataMember(Name="responseTimeStamp")]
        public string ResponseTimeStamp
        {
            get { return this.responseTimeStamp; }
            set { this.responseTimeStamp = value; }
        }

        [DataMember(Name="srcReserve")]
        public string SrcReserve
        {
            get { return this.srcReserve; }
            set { this.srcReserve = value; }
        }

        [DataMember(Name="mid")]
        public string Mid
        {
            get { return this.mid; }
            set { this.mid = value; }
        }

        [DataMember(Name="tid")]
        public string Tid
        {
            get { return this.tid; }
            set { this.tid = value; }
        }

        [DataMember(Name="instMid")]
        public string InstMid
        {
            get { return this.instMid; }
            set { this.instMid = value; }
        }

        [DataMember(Name="billNo")]
        public string BillNo
        {
            get { return this.billNo; }
            set { this.billNo = value; }
        }

        [DataMember(Name="billDate")]
        public string BillDate
        {
            get { return this.billDate; }
            set { this.billDate = value; }
        }

        [DataMember(EmitDefaultValue=false, Name="signType")]
        public string SignType
        {
            get { return this.signType; }
            set { this.signType = value; }
        }

        [DataMember(EmitDefaultValue=false, Name="sign")]
        public string Sign
        {
            get { return this.sign; }
            set { this.sign = value; }
        }
    }
}

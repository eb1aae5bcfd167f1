/*
 * Models a refund request for a parking payment, keyed by the merchant code, the merchant serial
 * number and the car park. It extends UmsNoPswPayRequestBase, which receives the plate number. The
 * full constructor turns DateTime values into strings through DateUtil.Format, and turns a decimal
 * amount into an integer count of hundredths. The parameterless constructor leaves every field at
 * its default for deserializers or callers that set properties one by one. TRANS_ID is declared as
 * a constant here, but neither shown constructor assigns it.
 */
using System;
using System.Xml.Serialization;
using tordenia.Util;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Ums
{
    /// <summary>
    /// 无感支付退款申请
    /// </summary>
    [Serializable]
    [DataContract]
    public class UmsNoPswPayRefundRequest : UmsNoPswPayRequestBase
    {
        //交易代码
        public const string TRANS_ID = "40301";

        //商户号
        private string merCode;

        //商户流水号
        private string outTradeNo;

        //停车场ID
        private string parkCode;

        //停车场name
        private string parkName;

        //退款原因
        private string refundReason;

        //支付金额
        private int payAmount;

        //入场时间
        private string inTime;

        //出场时间
        private string outTime;

        /// <summary>
        /// 商户号
        /// </summary>
        [DataMember(Name = "buss_cd")]
        public string MerCode
        {
            // MerCode, OutTradeNo and ParkCode have only DataMember names (buss_cd, bill_no,
            // park_no). If XmlSerializer is used, their elements take the property names instead.
            get { return this.merCode; }
            set { this.merCode = value; }
        }

        /// <summary>
        /// 商户流水号
        /// </summary>
        [DataMember(Name = "bill_no")]
        public string OutTradeNo
        {
            get { return this.outTradeNo; }
            set { this.outTradeNo = value; }
        }

        /// <summary>
        /// 停车场ID
        /// </summary>
        [DataMember(Name = "park_no")]
        public string ParkCode
        {
            get { return this.parkCode; }
            set { this.parkCode = value; }
        }

        /// <summary>
        /// 停车场名称
        /// </summary>
        [DataMember(Name = "park_name")]
        [XmlElement("park_name")]
        public string ParkName
        {
            get { return this.parkName; }
            set { this.parkName = value; }
        }

        /// <summary>
        /// 退款原因
        /// </summary>
        [DataMember(Name = "refund_reason")]
        [XmlElement("refund_reason")]
        public string RefundReason
        {
            get { return this.refundReason; }
            set { this.refundReason = value; }
        }

        /// <summary>
        /// 支付金额
        /// </summary>
        [DataMember(Name = "pay_at")]
        [XmlElement("pay_at")]
        public int PayAmount
        {
            // The value is held as an int in hundredths of the caller's decimal amount. A payload
            // without pay_at deserializes to 0.
            get { return this.payAmount; }
            set { this.payAmount = value; }
        }

        /// <summary>
        /// 入场时间
        /// </summary>
        [DataMember(Name = "start_time")]
        [XmlElement("start_time")]
        public string InTime
        {
            get { return this.inTime; }
            set { this.inTime = value; }
        }

        /// <summary>
        /// 出场时间
        /// </summary>
        [DataMember(Name = "pay_time")]
        [XmlElement("pay_time")]
        public string OutTime
        {
            get { return this.outTime; }
            set { this.outTime = value; }
        }

        /// <summary>
        /// 无参构造函数
        /// </summary>
        public UmsNoPswPayRefundRequest()
        {

        }

        /// <summary>
        /// 全参数构造函数
        /// </summary>
        /// <param name="merCode">商户号</param>
        /// <param name="parkCode">停车场ID</param>
        /// <param name="parkName">停车场名称</param>
        /// <param name="carNo">车牌号</param>
        /// <param name="outTradeNo">商户流水号</param>
        /// <param name="inTime">入场时间</param>
        /// <param name="outTime">出场时间</param>
        /// <param name="amount">支付金额</param>
        /// <param name="refundReason">退款原因</param>
        public UmsNoPswPayRefundRequest(string merCode, string parkCode, string parkName, string carNo, string outTradeNo, DateTime inTime, DateTime outTime, decimal amount, string refundReason) : base(carNo)
        {
            // The base constructor has already received carNo, and CarNo is set again below. The
            // remaining fields are copied as given without any null checks.
            this.MerCode = merCode;
            this.ParkCode = parkCode;
            this.ParkName = parkName;
            this.OutTradeNo = outTradeNo;
            this.CarNo = carNo;
            // Both times pass through DateUtil.Format, so the wire text follows that helper's
            // format rather than the DateTime's own ToString.
            this.InTime = DateUtil.Format(inTime);
            this.OutTime = DateUtil.Format(outTime);
            // For example, 12.34 × 100 = 1234. Convert.ToInt32 on a decimal rounds half to even,
            // so 0.125 becomes 12.5, which becomes 12. An amount of about 21,474,836.48 or more
            // overflows int and throws OverflowException.
            this.PayAmount = Convert.ToInt32(amount * 100);
            this.RefundReason = refundReason;
        }
    }
}

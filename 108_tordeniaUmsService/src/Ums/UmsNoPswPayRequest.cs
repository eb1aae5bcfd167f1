/*
 * Models the UMS request for a no-password deduction at parking exit, identified by the
 * transaction id constant 40001. The full constructor turns the caller's values into wire form:
 * DateTime values become strings through DateUtil.Format, and a decimal yuan amount becomes
 * integer cents. Both the bill amount and the paid amount get the same value. The empty
 * constructor lets serializers create an instance and fill it property by property.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Web;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.Serialization;
using tordenia.Util;

namespace tordenia.UmsService.Ums
{
    // 临停无密代扣请求
    [DataContract]
    public class UmsNoPswPayRequest : UmsNoPswPayRequestBase
    {
        /// <summary>
        /// Fixed transaction id for this request type.
        /// </summary>
        public const string TRANS_ID = "40001";

        /// <summary>
        /// UMS分配的唯一标记车场的编码
        /// </summary>
        [DataMember(Name = "buss_cd")]
        public string MerCode
        {
            get;
            set;
        }

        /// <summary>
        /// 传给UMS的交易号
        /// </summary>
        [DataMember(Name = "bill_no")]
        [XmlElement("bill_no")]
        public string OutTradeNo
        {
            get;
            set;
        }

        /// <summary>
        /// 车场编号
        /// </summary>
        [DataMember(Name = "park_no")]
        public string ParkCode
        {
            get;
            set;
        }

        /// <summary>
        /// 车场名称
        /// </summary>
        [DataMember(Name = "park_name")]
        [XmlElement("park_name")]
        public string ParkName
        {
            get;
            set;
        }

        /// <summary>
        /// 入场时间
        /// </summary>
        [XmlElement("start_time")]
        [DataMember(Name = "start_time")]
        public string InTime
        {
            get;
            set;
        }

        /// <summary>
        /// 出场时间
        /// </summary>
        [DataMember(Name = "pay_time")]
        [XmlElement("pay_time")]
        public string OutTime
        {
            get;
            set;
        }

        /// <summary>
        /// 账单金额（以分为单位）
        /// </summary>
        [XmlElement("bill_at")]
        [DataMember(Name = "bill_at")]
        public int Amount
        {
            get;
            set;
        }

        /// <summary>
        /// 支付金额（以分为单位）
        /// </summary>
        [DataMember(Name = "pay_at")]
        [XmlElement("pay_at")]
        public int PayAmount
        {
            get;
            set;
        }

        /// <summary>
        /// Leaves every property at its default: strings null and both amounts 0.
        /// </summary>
        public UmsNoPswPayRequest()
        {
        }

        /// <summary>
        /// CarNo is given to the base constructor and then assigned again below, so it ends up
        /// holding carNo whichever of the two runs last.
        /// </summary>
        public UmsNoPswPayRequest(string merCode, string parkCode, string parkName, string carNo, string outTradeNo, DateTime inTime, DateTime outTime, decimal amount)
            : base(carNo)
        {
            this.MerCode = merCode;
            this.ParkCode = parkCode;
            this.ParkName = parkName;
            this.OutTradeNo = outTradeNo;
            this.CarNo = carNo;
            this.InTime = DateUtil.Format(inTime);
            this.OutTime = DateUtil.Format(outTime);
            // Yuan are turned into cents, and Convert.ToInt32 rounds halves to the even neighbour:
            // 12.34 gives 1234, and 0.125 gives 12.5 and then 12. A value that does not fit in an
            // int throws OverflowException.
            this.Amount = Convert.ToInt32(amount * 100);
            // The paid amount always equals the bill amount here, so a discount has to be applied
            // by setting PayAmount afterwards.
            this.PayAmount = this.Amount;
        }
    }
}

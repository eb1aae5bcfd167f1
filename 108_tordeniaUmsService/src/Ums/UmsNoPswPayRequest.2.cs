/*
 * Payment request for a no-password parking charge, tagged with the transaction interface number
 * held in TRANS_ID. It extends UmsNoPswPayRequestBase, which receives the car number. It maps
 * merchant, park, order, time and amount values to wire names such as buss_cd, bill_no and pay_at.
 * The full constructor formats both times with DateUtil.Format and turns a decimal amount into an
 * integer count of hundredths.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using tordenia.Util;

namespace tordenia.UmsService.Ums
{
    [DataContract]
    public class UmsNoPswPayRequest : UmsNoPswPayRequestBase
    {
        /// <summary>
        /// 交易接口号
        /// </summary>
        public const string TRANS_ID = "40001";
        
        /// <summary>
        /// 商户代码
        /// </summary>
        private string merCode;

        /// <summary>
        /// 唯一订单号
        /// </summary>
        private string outTradeNo;

        /// <summary>
        /// 停车场编码
        /// </summary>
        private string parkCode;

        /// <summary>
        /// 停车场名称
        /// </summary>
        private string parkName;

        /// <summary>
        /// 停车开始时间
        /// </summary>
        private string inTime;

        /// <summary>
        /// 结算时间
        /// </summary>
        private string outTime;

        /// <summary>
        /// 账单金额
        /// </summary>
        private int amount;

        /// <summary>
        /// 扣款金额
        /// </summary>
        private int payAmount;

        [DataMember(Name = "buss_cd")]
        public string MerCode
        {
            get { return this.merCode; }
            set { this.merCode = value; }
        }

        [DataMember(Name = "bill_no")]
        [XmlElement("bill_no")]
        public string OutTradeNo
        {
            get { return this.outTradeNo; }
            set { this.outTradeNo = value; }
        }

        [DataMember(Name = "park_no")]
        public string ParkCode
        {
            get { return this.parkCode; }
            set { this.parkCode = value; }
        }

        [DataMember(Name = "park_name")]
        [XmlElement("park_name")]
        public string ParkName
        {
            get { return this.parkName; }
            set { this.parkName = value; }
        }

        [DataMember(Name = "start_time")]
        [XmlElement("start_time")]
        public string InTime
        {
            get { return this.inTime; }
            set { this.inTime = value; }
        }


        [DataMember(Name = "pay_time")]
        [XmlElement("pay_time")]
        public string OutTime
        {
            get { return this.outTime; }
            set { this.outTime = value; }
        }

        /// <summary>
        /// 账单金额
        /// </summary>
        [DataMember(Name = "bill_at")]
        [XmlElement("bill_at")]
        public int Amount
        {
            get { return this.amount; }
            set { this.amount = value; }
        }
        
        /// <summary>
        /// 扣款金额
        /// </summary>
        [DataMember(Name = "pay_at")]
        [XmlElement("pay_at")]
        public int PayAmount
        {
            get { return this.payAmount; }
            set { this.payAmount = value; }
        }

        /// <summary>
        /// Leaves both amounts at zero and all strings null, for deserialization or manual filling.
        /// </summary>
        public UmsNoPswPayRequest()
        {
        }

        public UmsNoPswPayRequest(string merCode,string parkCode, string parkName,  string carNo, string outTradeNo,DateTime inTime,DateTime outTime,decimal amount)
            :base(carNo)
        {
            this.MerCode = merCode;
            this.ParkCode = parkCode;
            this.ParkName = parkName;
            this.OutTradeNo = outTradeNo;
            this.CarNo = carNo;
            this.InTime = DateUtil.Format(inTime);
            this.OutTime = DateUtil.Format(outTime);
            // Convert.ToInt32 rounds a decimal to the nearest whole number, with halves going to
            // the even neighbour, and throws OverflowException beyond the Int32 range. For
            // example, 12.34 gives 1234, and 0.125 gives 12.5, which rounds to 12.
            this.Amount = Convert.ToInt32(amount * 100M);
            // In this constructor the charged amount always equals the billed amount; a partial
            // charge has to set PayAmount afterwards.
            this.PayAmount = this.Amount;
        }
    }
}

/*
 * Request contract for a no-password payment on an order whose car has already exited, trade code
 * 40001 in the Shenzhen UnionPay flow. It adds parking, order, car, time, amount, callback and
 * version fields to the base's TransId, MerCode, Remark and Sign. The full constructor converts
 * caller-friendly values into wire form: dates become text through DateUtil, and a yuan amount
 * becomes integer fen. Sign is not computed here.
 */
using tordenia.Util;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.UmsService.UmsSz
{
    /// <summary>
    /// 深圳银联无感支付已出场订单信息请求
    /// </summary>
    [DataContract]
    public class UmsSzNoPswPayRequest : UmsSzNoPswPayRequestBase
    {
        /// <summary>
        /// 深圳银联移动支付交易类型：
        /// 40001-无感支付已出场订单信息请求。
        /// </summary>
        public new const string TRANS_ID = "40001";

        /// <summary>
        /// 停车场编码
        /// </summary>
        private string _parkCode;
        /// <summary>
        /// 停车场名称
        /// </summary>
        private string _parkName;
        /// <summary>
        /// 商户日期（格式：yyyyMMdd）
        /// </summary>
        private string _merDate;
        /// <summary>
        /// 订单号：停车场系统唯一订单编号
        /// </summary>
        private string _outTradeNo;
        /// <summary>
        /// 车牌号
        /// </summary>
        private string _carNo;
        /// <summary>
        /// 入场时间（格式：yyyyMMddHHmmss）
        /// </summary>
        private string _inTime;
        /// <summary>
        /// 出场时间（格式：yyyyMMddHHmmss）
        /// </summary>
        private string _outTime;
        /// <summary>
        /// 订单金额
        /// </summary>
        private int _amount;
        /// <summary>
        /// 支付金额
        /// </summary>
        private int _payAmount;
        /// <summary>
        /// 异步通知url
        /// </summary>
        private string _noticeUrl;
        /// <summary>
        /// 版本号：固定为V1.0
        /// </summary>
        private string _version;
        
        /// <summary>
        /// 停车场编码
        /// </summary>
        [DataMember(Name = "ParkCode")]
        [XmlElement("ParkCode")]
        public string ParkCode
        {
            // Properties serialize under the same names through DataContract and XmlSerializer.
            get { return this._parkCode; }
            set { this._parkCode = value; }
        }

        /// <summary>
        /// 停车场名称
        /// </summary>
        [DataMember(Name = "ParkName")]
        [XmlElement("ParkName")]
        public string ParkName
        {
            get { return this._parkName; }
            set { this._parkName = value; }
        }

        /// <summary>
        /// 商户日期（格式：yyyyMMdd）
        /// </summary>
        [DataMember(Name = "MerDate")]
        [XmlElement("MerDate")]
        public string MerDate
        {
            get { return this._merDate; }
            set { this._merDate = value; }
        }

        /// <summary>
        /// 订单号：停车场系统唯一订单编号
        /// </summary>
        [DataMember(Name = "OutTradeNo")]
        [XmlElement("OutTradeNo")]
        public string OutTradeNo
        {
            get { return this._outTradeNo; }
            set { this._outTradeNo = value; }
        }

        /// <summary>
        /// 车牌号。
        /// </summary>
        [XmlElement("CarNo")]
        [DataMember(Name = "CarNo")]
        public string CarNo
        {
            get { return this._carNo; }
            set { this._carNo = value; }
        }

        /// <summary>
        /// 入场时间（格式：yyyyMMddHHmmss）
        /// </summary>
        [XmlElement("InTime")]
        [DataMember(Name = "InTime")]
        public string InTime
        {
            get { return this._inTime; }
            set { this._inTime = value; }
        }
        
        /// <summary>
        ///  出场时间（格式：yyyyMMddHHmmss）
        /// </summary>
        [DataMember(Name = "OutTime")]
        [XmlElement("OutTime")]
        public string OutTime
        {
            get { return this._outTime; }
            set { this._outTime = value; }
        }

        /// <summary>
        /// 订单金额
        /// </summary>
        [DataMember(Name = "Amount")]
        [XmlElement("Amount")]
        public int Amount
        {
            // Amount and PayAmount are integers. Given the constructor's ×100 scaling, they hold
            // fen.
            get { return this._amount; }
            set { this._amount = value; }
        }

        /// <summary>
        /// 支付金额
        /// </summary>
        [DataMember(Name = "PayAmount")]
        [XmlElement("PayAmount")]
        public int PayAmount
        {
            get { return this._payAmount; }
            set { this._payAmount = value; }
        }

        /// <summary>
        /// 异步通知url
        /// </summary>
        [DataMember(Name = "NoticeUrl")]
        [XmlElement("NoticeUrl")]
        public string NoticeUrl
        {
            get { return this._noticeUrl; }
            set { this._noticeUrl = value; }
        }

        /// <summary>
        /// 版本号：固定为V1.0
        /// </summary>
        [DataMember(Name = "Version")]
        [XmlElement("Version")]
        public string Version
        {
            get { return this._version; }
            set { this._version = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public UmsSzNoPswPayRequest()
        {
            // The empty constructor sets only TransId and Version, leaving every other field for
            // the caller or deserializer.
            this.TransId = UmsSzNoPswPayRequest.TRANS_ID;
            this.Version = "V1.0";
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="merCode">商户编码</param>
        /// <param name="parkCode">停车场编码</param>
        /// <param name="parkName">停车场名称</param>
        /// <param name="merDate">商户日期（格式：yyyyMMdd）</param>
        /// <param name="outTradeNo">订单号</param>
        /// <param name="carNo">车牌号</param>
        /// <param name="inTime">入场时间（格式：yyyyMMddHHmmss）</param>
        /// <param name="outTime">出场时间（格式：yyyyMMddHHmmss）</param>
        /// <param name="amount">金额（单位：元）</param>
        /// <param name="noticeUrl">异步通知url</param>
        public UmsSzNoPswPayRequest(
            string merCode
            , string parkCode, string parkName, DateTime merDate
            , string outTradeNo, string carNo, DateTime inTime, DateTime outTime
            , decimal amount, string noticeUrl)
            : base(UmsSzNoPswPayRequest.TRANS_ID, merCode)
        {
            this.ParkCode = parkCode;
            this.ParkName = parkName;
            // DateUtil formats the dates; the field comments give yyyyMMdd for MerDate and
            // yyyyMMddHHmmss for InTime and OutTime.
            this.MerDate = DateUtil.ToShortText(merDate);
            this.OutTradeNo = outTradeNo;
            this.CarNo = carNo;
            this.InTime = DateUtil.Format(inTime);
            this.OutTime = DateUtil.Format(outTime);
            // Yuan is turned into fen, and Convert.ToInt32 rounds half to even. For example 12.34
            // gives 1234, 12.345 gives 1234.5 and rounds to 1234, and 12.355 gives 1236. An amount
            // over about 21.47 million yuan exceeds int and throws OverflowException.
            this.Amount = Convert.ToInt32(amount * 100);
            // The amount paid is always the full order amount; no discount is applied.
            this.PayAmount = this.Amount;
            this.Version = "V1.0";
            // Version is set again here because this path chains to the base constructor, not
            // this().
            this.NoticeUrl = noticeUrl;
        }
    }
}

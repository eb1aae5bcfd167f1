/*
 * Holds one parking-card payment record, either a monthly rent or a top-up, as a data contract,
 * and converts it into a general deal record. Each property is a plain get/set pair over its own
 * private field with no validation, so whatever a caller stores is kept and serialized as is. The
 * serialized shape is the members marked DataMember here plus those inherited from
 * MonthlyPaymentBase. ToPaymentModel reads the payer, station, card, amount and time values and
 * builds a new DealModel fixed as a monthly-rent deal. Instances share no state, and the only
 * ordering needed is filling the properties before converting.
 */
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Deal
{
    /// <summary>
    /// DataContract makes serialization opt-in, so a member added without DataMember is silently
    /// left out of the contract. The private backing fields carry no attribute and are not
    /// serialized directly.
    /// </summary>
    [DataContract]
    public class MonthlyPaymentModel : MonthlyPaymentBase
    {
        #region 实体成员
        /// <summary>
        /// ToPaymentModel copies this value into DealModel.PaySiteID, so changing its type or
        /// meaning also affects that mapping.
        /// </summary>
        private int chargeSiteID;
        /// <summary>
        /// 收费点ID
        /// </summary>
        [DataMember]
        public int ChargeSiteID
        {
            get { return chargeSiteID; }
            set { chargeSiteID = value; }
        }
        /// <summary>
        /// ToPaymentModel copies this string as is, including null when it was never set.
        /// </summary>
        private string workStationName;
        /// <summary>
        /// 收费点名称
        /// </summary>
        [DataMember]
        public string WorkStationName
        {
            get { return workStationName; }
            set { workStationName = value; }
        }

        /// <summary>
        /// PayerPerNo, PayerDeptID and PayerDeptName map to AccPerNo, AccDeptID and AccDeptName in
        /// the converted deal.
        /// </summary>
        private string payerPerNo;
        /// <summary>
        /// 付款人员工编号
        /// </summary>
        [DataMember]
        public string PayerPerNo
        {
            get { return payerPerNo; }
            set { payerPerNo = value; }
        }
        private int payerDeptID;
        /// <summary>
        /// 付款人部门ID
        /// </summary>
        [DataMember]
        public int PayerDeptID
        {
            get { return payerDeptID; }
            set { payerDeptID = value; }
        }
        private string payerDeptName;
        /// <summary>
        /// 付款人部门名称
        /// </summary>
        [DataMember]
        public string PayerDeptName
        {
            get { return payerDeptName; }
            set { payerDeptName = value; }
        }
        /// <summary>
        /// CardSiteID and ParkCardTypeID pass unchanged into the deal record. An unset value is 0,
        /// not null.
        /// </summary>
        private int cardSiteID;
        /// <summary>
        /// 发卡点ID
        /// </summary>
        [DataMember]
        public int CardSiteID
        {
            get { return cardSiteID; }
            set { cardSiteID = value; }
        }
        private int parkCardTypeID;
        /// <summary>
        /// 卡片类型ID
        /// </summary>
        [DataMember]
        public int ParkCardTypeID
        {
            get { return parkCardTypeID; }
            set { parkCardTypeID = value; }
        }
        /// <summary>
        /// The codes are numeric, but the property is a string. Code that branches on it must
        /// compare text such as "1", and any other text is stored without complaint.
        /// </summary>
        private string chargeType;
        /// <summary>
        /// 充值类型：
        /// 0:充值
        /// 1:月租
        /// </summary>
        [DataMember]
        public string ChargeType
        {
            get { return chargeType; }
            set { chargeType = value; }
        }
        /// <summary>
        /// PayDate becomes both DealTime and RecTime of the converted deal. If it is never set, it
        /// is DateTime.MinValue, and that value is carried over unchanged.
        /// </summary>
        private DateTime payDate;
        /// <summary>
        /// 充值交易时间
        /// </summary>
        [DataMember]
        public DateTime PayDate
        {
            get { return payDate; }
            set { payDate = value; }
        }
        /// <summary>
        /// Discount, ReceivableAmount and RealAmount are whole-number ints, while the per-month
        /// rates below are decimals. Storing a decimal result here needs an explicit cast, which
        /// truncates toward zero. For example, 3 months at 99.9 is 299.7 and would be stored as
        /// 299.
        /// </summary>
        private int discount;
        /// <summary>
        /// 折扣金额
        /// </summary>
        [DataMember]
        public int Discount
        {
            get { return discount; }
            set { discount = value; }
        }
        private int receivableAmount;
        /// <summary>
        /// 应收金额
        /// </summary>
        [DataMember]
        public int ReceivableAmount
        {
            get { return receivableAmount; }
            set { receivableAmount = value; }
        }
        /// <summary>
        /// ToPaymentModel passes on RealAmount as DealAmount, not ReceivableAmount. The deal amount
        /// therefore reflects a discount only if the caller set RealAmount that way.
        /// </summary>
        private int realAmount;
        /// <summary>
        /// 实收金额
        /// </summary>
        [DataMember]
        public int RealAmount
        {
            get { return realAmount; }
            set { realAmount = value; }
        }
        /// <summary>
        /// The decimal type allows a part month such as 1.5, unlike the int counts PresentMonth and
        /// GiftMonth.
        /// </summary>
        private decimal payMonth;
        /// <summary>
        /// 充值月份
        /// </summary>
        [DataMember]
        public decimal PayMonth
        {
            get { return payMonth; }
            set { payMonth = value; }
        }
        /// <summary>
        /// Because the type is nullable, an unset start time stays null and can be told apart from
        /// a real date. The non-nullable expiry fields instead default to DateTime.MinValue.
        /// </summary>
        private DateTime? startDateTime;
        /// <summary>
        /// 开始时间
        /// </summary>
        [DataMember]
        public DateTime? StartDateTime
        {
            get { return startDateTime; }
            set { startDateTime = value; }
        }
        /// <summary>
        /// ToPaymentModel copies neither this value nor PreExpiry into the deal record.
        /// </summary>
        private DateTime curExpiry;
        /// <summary>
        /// 当前有效期
        /// </summary>
        [DataMember]
        public DateTime CurExpiry
        {
            get { return curExpiry; }
            set { curExpiry = value; }
        }
        private int preferential;
        /// <summary>
        /// 优惠类型
        /// </summary>
        [DataMember]
        public int Preferential
        {
            get { return preferential; }
            set { preferential = value; }
        }
        private DateTime preExpiry;
        /// <summary>
        /// 原有效期
        /// </summary>
        [DataMember]
        public DateTime PreExpiry
        {
            get { return preExpiry; }
            set { preExpiry = value; }
        }
        /// <summary>
        /// This is kept as free text, and this class does not parse it.
        /// </summary>
        private string effectiveTimes;
        /// <summary>
        /// 自动延长时间
        /// </summary>
        [DataMember]
        public string EffectiveTimes
        {
            get { return effectiveTimes; }
            set { effectiveTimes = value; }
        }
        /// <summary>
        /// CurrencyID and BankID are plain ints with no lookup here. An unset value reads as 0.
        /// </summary>
        private int currencyID;
        /// <summary>
        /// 币种ID
        /// </summary>
        [DataMember]
        public int CurrencyID
        {
            get { return currencyID; }
            set { currencyID = value; }
        }
        private int bankID;
        /// <summary>
        /// 银行ID
        /// </summary>
        [DataMember]
        public int BankID
        {
            get { return bankID; }
            set { bankID = value; }
        }
        private int presentMonth;
        /// <summary>
        /// 赠送月份
        /// </summary>
        [DataMember]
        public int PresentMonth
        {
            get { return presentMonth; }
            set { presentMonth = value; }
        }

        /// <summary>
        /// Together with PrvBasementExpiry, this holds the fee validity pair, which mirrors
        /// CurExpiry and PreExpiry. Neither is converted.
        /// </summary>
        private DateTime curBasementExpiry;
        /// <summary>
        /// 物管费有效期
        /// </summary>
        [DataMember]
        public DateTime CurBasementExpiry
        {
            get { return curBasementExpiry; }
            set { curBasementExpiry = value; }
        }
        /// <summary>
        /// CustCode and CustName are stored independently, so nothing keeps the two consistent.
        /// </summary>
        private string custCode;
        /// <summary>
        /// 公司编码
        /// </summary>
        [DataMember]
        public string CustCode
        {
            get { return custCode; }
            set { custCode = value; }
        }

        private string custName;
        /// <summary>
        /// 公司名称
        /// </summary>
        [DataMember]
        public string CustName
        {
            get { return custName; }
            set { custName = value; }
        }

        /// <summary>
        /// The type id is held as a string while MonthTypeName holds its text, and nothing here
        /// links the two.
        /// </summary>
        private string monthTypeId;
        /// <summary>
        /// 月租类型
        /// </summary>
        [DataMember]
        public string MonthTypeId
        {
            get { return monthTypeId; }
            set { monthTypeId = value; }
        }

        private string monthTypeName;
        /// <summary>
        /// 月租类型名称
        /// </summary>
        [DataMember]
        public string MonthTypeName
        {
            get { return monthTypeName; }
            set { monthTypeName = value; }
        }
        /// <summary>
        /// Receivable, Paicl and Price are decimal rates. ToPaymentModel uses none of them and
        /// takes only the int RealAmount total.
        /// </summary>
        private decimal receivable;
        /// <summary>
        /// 每月应收金额
        /// </summary>
        [DataMember]
        public decimal Receivable
        {
            get { return receivable; }
            set { receivable = value; }
        }
        private decimal paicl;
        /// <summary>
        /// 每月实收金额
        /// </summary>
        [DataMember]
        public decimal Paicl
        {
            get { return paicl; }
            set { paicl = value; }
        }

        private decimal price;
        /// <summary>
        /// 月租费
        /// </summary>
        [DataMember]
        public decimal Price
        {
            get { return price; }
            set { price = value; }
        }

        private DateTime payDateTime;
        /// <summary>
        /// 交易时间转换类型
        /// </summary>
        [DataMember]
        public DateTime PayDateTime
        {
            get { return payDateTime;}
            set { payDateTime=value; }
        }

        /// <summary>
        /// MonthCount, PayDay and Berth are separate fields, and none of them is derived from
        /// PayMonth here.
        /// </summary>
        private int monthCount;
        /// <summary>
        /// 月租折扣月数
        /// </summary>
        [DataMember]
        public int MonthCount
        {
            get { return monthCount; }
            set { monthCount = value; }
        }

        private string propertyCode;
        /// <summary>
        /// 物业编码
        /// </summary>
        [DataMember]
        public string PropertyCode
        {
            get { return propertyCode; }
            set { propertyCode = value; }
        }

        private string propertyName;
        /// <summary>
        /// 物业名称
        /// </summary>
        [DataMember]
        public string PropertyName
        {
            get { return propertyName; }
            set { propertyName = value; }
        }
        private DateTime prvBasementExpiry;
        /// <summary>
        /// 物管费有效期之前日期
        /// </summary>
        [DataMember]
        public DateTime PrvBasementExpiry
        {
            get { return prvBasementExpiry; }
            set { prvBasementExpiry = value; }
        }

        /// <summary>
        /// GiftMonth and PresentMonth are both int counts, and this class does not relate the two.
        /// </summary>
        private int giftMonth;
        /// <summary>
        /// 赠送的月份数
        /// </summary>
        [DataMember]
        public int GiftMonth
        {
            get { return giftMonth; }
            set { giftMonth = value; }
        }
        private int invoice;
        /// <summary>
        /// 发票张数
        /// </summary>
        [DataMember]
        public int Invoice
        {
            get { return invoice;}
            set { invoice =value;}
        }

        /// <summary>
        /// HasSend is an int rather than a bool, so any integer is accepted. This class never reads
        /// or changes it.
        /// </summary>
        private int hasSend;
        /// <summary>
        /// 是否传输
        /// </summary>
        [DataMember]
        public int HasSend
        {
            get { return hasSend; }
            set { hasSend = value; }
        }
        private decimal payDay;
        /// <summary>
        /// 月租折扣天数
        /// </summary>
        [DataMember]
        public decimal PayDay
        {
            get { return payDay; }
            set { payDay = value; }
        }
        private int berth;
        /// <summary>
        /// 月租操作月数
        /// </summary>
        [DataMember]
        public int Berth
        {
            get { return berth; }
            set { berth = value; }
        }
        /// <summary>
        /// GroupID and GroupName are set separately, as with the other id/name pairs.
        /// </summary>
        private int groupID;
        /// <summary>
        /// 组ID
        /// </summary>
        [DataMember]
        public int GroupID
        {
            get { return groupID; }
            set { groupID = value; }
        }

        private string groupName;
        /// <summary>
        /// 组名称
        /// </summary>
        [DataMember]
        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }

        private string source;
        /// <summary>
        /// 来源
        /// </summary>
        [DataMember]
        public string Source
        {
            get { return source; }
            set { source = value; }
        }

        /// <summary>
        /// PayTypeId is an int. Source and BillSN beside it are unvalidated strings.
        /// </summary>
        private int payTypeId;
        /// <summary>
        /// 支付类型
        /// </summary>
        [DataMember]
        public int PayTypeId
        {
            get { return payTypeId; }
            set { payTypeId = value; }
        }

        private string billSN;
        /// <summary>
        /// 小票号
        /// </summary>
        [DataMember]
        public string BillSN
        {
            get { return billSN; }
            set { billSN = value; }
        }

        private string remark;
        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }

        /// <summary>
        /// IsBack has no summary. As a nullable bool it has three states, and null means it was
        /// never set.
        /// </summary>
        private bool? isback;

        [DataMember]
        public bool? IsBack
        {
            get { return isback; }
            set { isback = value; }
        }


        #endregion

        #region 实体转换相关

        /// <summary>
        /// Each call builds a new DealModel, so the caller owns the result, and later edits to this
        /// payment do not reach it. Members without a counterpart, such as months, expiries,
        /// discounts, rates and groups, are dropped.
        /// </summary>
        public DealModel ToPaymentModel()
        {
            // SeqNo, WorkStationNo, OperID, OperName, PayerID, PayerName and CardNo are not
            // declared in this class and come from MonthlyPaymentBase. Payer fields are renamed to
            // account fields, so PayerID becomes AccID. DealTypeID is 2 whatever ChargeType holds.
            DealModel model = new DealModel()
            {
                SeqNo = this.SeqNo,
                PaySiteID = this.ChargeSiteID,
                WorkStationNo = this.WorkStationNo,
                WorkStationName = this.WorkStationName,
                CardSiteID = this.CardSiteID,
                OperID = this.OperID,
                OperName = this.OperName,
                AccID = this.PayerID,
                AccName = this.PayerName,
                AccPerNo = this.PayerPerNo,
                AccDeptID = this.PayerDeptID,
                AccDeptName = this.PayerDeptName,
                CardNo = this.CardNo,
                ParkCardTypeID = this.ParkCardTypeID,
                DealTypeID = 2,//表示月租充值交易
                DealAmount = this.RealAmount,
                CardBalance = 0,
                DealTime = this.PayDate,
                RecTime = this.PayDate
            };
            // The returned deal always has CardBalance 0, and its DealTime and RecTime are always
            // the same PayDate value.
            return model;
        }
        #endregion
    }
}

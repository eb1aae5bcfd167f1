/*
 * Defines the full parking order, built on SimpleOrderModel as a DataContract whose members cross
 * service boundaries through DataContractSerializer. Every property except the auto-implemented
 * NextOpenEInvoiceTime is a plain get/set over its own private field, with no validation,
 * defaulting or cross-field logic. Amounts, times and codes therefore hold whatever the caller
 * last set. Members marked DataMember are written and read under their property names.
 * NoticeParkTimes, AutoRefundTime, AutoRefundTimes and NextOpenEInvoiceTime carry no DataMember,
 * so they live in memory only. The nullable NextOpenEInvoiceTime stays null until assigned, which
 * lets callers tell an unset time from a real one.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using tordenia.os.Common;
using tordenia.os.Park.Area;

namespace tordenia.os.Park.Order
{
    /// <summary>
    /// 车辆订单
    /// </summary>
    [DataContract]
    public class OrderModel : SimpleOrderModel
    {
        #region 属性定义
        private int _voucherType;
        /// <summary>
        /// DataMember with no Name uses the property name as the element name, so renaming any
        /// serialized property here changes the wire contract seen by the other side.
        /// </summary>
        [DataMember()]
        public int VoucherType
        {
            get { return _voucherType; }
            set { _voucherType = value; }
        }

        private long _cardInId;
        [DataMember()]
        public long CardInId
        {
            get { return _cardInId; }
            set { _cardInId = value; }
        }

        private int _carType;
        /// <summary>
        /// IsRequired = false is the DataMember default, so this behaves exactly like a bare
        /// DataMember. A payload without CarType leaves it at 0, because the serializer does not
        /// run constructors or field initializers.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int CarType
        {
            get { return _carType; }
            set { _carType = value; }
        }

        /// <summary>
        /// Money is kept as decimal with no rounding or scale applied here. Any rounding to cents
        /// must happen before the value is set.
        /// </summary>
        private decimal _receivable;
        [DataMember()]
        public decimal Receivable
        {
            get { return _receivable; }
            set { _receivable = value; }
        }

        private int _sourceFlag;
        [DataMember()]
        public int SourceFlag
        {
            get { return _sourceFlag; }
            set { _sourceFlag = value; }
        }

        /// <summary>
        /// DateTime members are non-nullable, so an order whose InDate was never set carries
        /// DateTime.MinValue. That value is serialized like any other, so receivers see MinValue
        /// rather than a missing element.
        /// </summary>
        private DateTime _inDate;
        [DataMember()]
        public DateTime InDate
        {
            get { return _inDate; }
            set { _inDate = value; }
        }

        private DateTime _currInDate;
        /// <summary>
        /// Optional on input: when the element is absent, CurrInDate keeps its default of
        /// DateTime.MinValue instead of causing a deserialization error.
        /// </summary>
        [DataMember(IsRequired = false)]
        public DateTime CurrInDate
        {
            get { return _currInDate; }
            set { _currInDate = value; }
        }

        private DateTime _outDate;
        [DataMember()]
        public DateTime OutDate
        {
            get { return _outDate; }
            set { _outDate = value; }
        }

        private int _payMonth;
        [DataMember()]
        public int PayMonth
        {
            get { return _payMonth; }
            set { _payMonth = value; }
        }

        /// <summary>
        /// String members start as null. Without EmitDefaultValue = false, a null value is still
        /// written, as a nil element, so the other side receives an explicit null.
        /// </summary>
        private string _workStationNo;
        [DataMember()]
        public string WorkStationNo
        {
            get { return _workStationNo; }
            set { _workStationNo = value; }
        }

        private int _operID;
        [DataMember()]
        public int OperID
        {
            get { return _operID; }
            set { _operID = value; }
        }

        private int _chargeSeqNo;
        [DataMember()]
        public int ChargeSeqNo
        {
            get { return _chargeSeqNo; }
            set { _chargeSeqNo = value; }
        }

        private string _cardID;
        [DataMember()]
        public string CardID
        {
            get { return _cardID; }
            set { _cardID = value; }
        }

        private int _cardMaterial;
        [DataMember()]
        public int CardMaterial
        {
            get { return _cardMaterial; }
            set { _cardMaterial = value; }
        }

        private string _cardNo;
        [DataMember()]
        public string CardNo
        {
            get { return _cardNo; }
            set { _cardNo = value; }
        }

        private decimal _scoreMoney;
        [DataMember()]
        public decimal ScoreMoney
        {
            get { return _scoreMoney; }
            set { _scoreMoney = value; }
        }

        private decimal _shoppingMoney;
        [DataMember()]
        public decimal ShoppingMoney
        {
            get { return _shoppingMoney; }
            set { _shoppingMoney = value; }
        }

        private decimal _discountMoney;
        [DataMember()]
        public decimal DiscountMoney
        {
            get { return _discountMoney; }
            set { _discountMoney = value; }
        }

        private decimal _paymentPlatformDiscountMoney;
        [DataMember()]
        public decimal PaymentPlatformDiscountMoney
        {
            get { return _paymentPlatformDiscountMoney; }
            set { _paymentPlatformDiscountMoney = value; }
        }

        private string _tradeNo;
        [DataMember()]
        public string TradeNo
        {
            get { return _tradeNo; }
            set { _tradeNo = value; }
        }

        private string _alipay;
        [DataMember()]
        public string Alipay
        {
            get { return _alipay; }
            set { _alipay = value; }
        }

        private string _licensePlate;
        [DataMember()]
        public string LicensePlate
        {
            get { return _licensePlate; }
            set { _licensePlate = value; }
        }

        private string _licenseColor;
        [DataMember()]
        public string LicenseColor
        {
            get { return _licenseColor; }
            set { _licenseColor = value; }
        }

        private DateTime _chargeStartTime;
        [DataMember()]
        public DateTime ChargeStartTime
        {
            get { return _chargeStartTime; }
            set { _chargeStartTime = value; }
        }

        private DateTime _cDateTime;
        [DataMember()]
        public DateTime CDateTime
        {
            get { return _cDateTime; }
            set { _cDateTime = value; }
        }

        private int _payRequestSource;
        [DataMember()]
        public int PayRequestSource
        {
            get { return _payRequestSource; }
            set { _payRequestSource = value; }
        }

        private decimal _settlementRate;
        [DataMember()]
        public decimal SettlementRate
        {
            get { return _settlementRate; }
            set { _settlementRate = value; }
        }

        private decimal _settlementFee;
        [DataMember()]
        public decimal SettlementFee
        {
            get { return _settlementFee; }
            set { _settlementFee = value; }
        }

        /// <summary>
        /// Unlike the numeric code fields, the charge type is typed as the ChargeType enum, so the
        /// serializer carries it as an enum value rather than a bare int.
        /// </summary>
        private ChargeType _chargeType;
        [DataMember()]
        public ChargeType ChargeType
        {
            get { return _chargeType; }
            set { _chargeType = value; }
        }

        private bool _isGroupCharge;
        [DataMember()]
        public bool IsGroupCharge
        {
            get { return _isGroupCharge; }
            set { _isGroupCharge = value; }
        }

        private string _remark;
        [DataMember()]
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        /// <summary>
        /// Because CalcID is virtual, a derived order type can override the accessors. In that case
        /// _calcID is touched only if the override calls this base implementation.
        /// </summary>
        private int _calcID;
        /// <summary>
        /// pserver上写入停车记录的计算ID
        /// </summary>
        [DataMember(IsRequired = false)]
        public virtual int CalcID
        {
            get { return _calcID; }
            set { _calcID = value; }
        }

        /// <summary>
        /// Defaults to false, both for new objects and when the element is missing from an incoming
        /// payload.
        /// </summary>
        private bool _refundOnSubmitFailed;
        /// <summary>
        /// true：提交失败时发起退款
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool RefundOnSubmitFailed
        {
            get { return _refundOnSubmitFailed; }
            set { _refundOnSubmitFailed = value; }
        }

        private DateTime _tradeTimeStart;
        /// <summary>
        /// [DataMember] and [DataMember()] are the same attribute usage; both serialize under the
        /// property name with default options.
        /// </summary>
        [DataMember]
        public DateTime TradeTimeStart
        {
            get { return _tradeTimeStart; }
            set { _tradeTimeStart = value; }
        }

        private DateTime _tradeTimeEnd;
        [DataMember]
        public DateTime TradeTimeEnd
        {
            get { return _tradeTimeEnd; }
            set { _tradeTimeEnd = value; }
        }

        /// <summary>
        /// 折扣
        /// </summary>
        private List<BillOrderModel> _billDiscounts;
        /// <summary>
        /// 折扣
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public List<BillOrderModel> BillDiscounts
        {
            // The getter hands back the stored list reference itself, so adding to or removing
            // from the returned list changes this order. EmitDefaultValue = false omits a null
            // list from output, and a payload without it leaves the property null, so readers must
            // null-check before iterating.
            get { return _billDiscounts; }
            set { _billDiscounts = value; }
        }

        /// <summary>
        /// 优惠劵明细
        /// </summary>
        private List<ShoppingBillOrderModel> _shoppingBills;
        /// <summary>
        /// 优惠劵明细
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public List<ShoppingBillOrderModel> ShoppingBills
        {
            // Same rules as BillDiscounts: the shared list reference is returned, a null list is
            // omitted when serializing, and it stays null when absent on input.
            get { return _shoppingBills; }
            set { _shoppingBills = value; }
        }

        /// <summary>
        /// 销帐分组ID
        /// </summary>
        private int _groupID;
        /// <summary>
        /// 销帐分组ID
        /// </summary>
        [DataMember()]
        public int GroupID
        {
            // A plain int; 0 is both the default and what an order outside any group would carry,
            // since nothing here distinguishes the two.
            get { return _groupID; }
            set { _groupID = value; }
        }

        /// <summary>
        /// 分组卡组成的全部卡
        /// </summary>
        private int _groupCardNum;
        /// <summary>
        /// 分组卡组成的全部卡
        /// </summary>
        [DataMember]
        public int GroupCardNum
        {
            get { return _groupCardNum; }
            set { _groupCardNum = value; }
        }

        /// <summary>
        /// 泊位ID
        /// </summary>
        private int _berth;
        /// <summary>
        /// 泊位ID
        /// </summary>
        [DataMember()]
        public int Berth
        {
            get { return _berth; }
            set { _berth = value; }
        }

        /// <summary>
        /// Stored as a bare int, not an enum, so any integer is accepted. The code meanings in the
        /// summary are not enforced anywhere in this class.
        /// </summary>
        private int _chargeBy;
        /// <summary>
        /// 0不确定，1现场，2无牌，3微信,4支付宝
        /// </summary>
        [DataMember]
        public int ChargeBy
        {
            get { return _chargeBy; }
            set { _chargeBy = value; }
        }

        private bool _includeInBarcode;
        /// <summary>
        /// IncludeInBarcode
        /// </summary>
        [DataMember]
        public bool IncludeInBarcode
        {
            get { return _includeInBarcode; }
            set { _includeInBarcode = value; }
        }

        /// <summary>
        /// Holds the policy as a raw int; nothing here checks that it matches a value
        /// ShoppingBillModel actually defines.
        /// </summary>
        private int _shoppingBillPolicy;
        /// <summary>
        /// 选择者ShoppingBillModel.SelectPolicy
        /// </summary>
        [DataMember]
        public int ShoppingBillPolicy
        {
            get { return _shoppingBillPolicy; }
            set { _shoppingBillPolicy = value; }
        }

        /// <summary>
        /// Several order numbers are packed into one string. Splitting and joining are left to
        /// callers, and a null value is left out of serialized output.
        /// </summary>
        private string _orderNos;
        /// <summary>
        /// 联合多卡扣费带出来的多个订单
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string OrderNos
        {
            get { return _orderNos; }
            set { _orderNos = value; }
        }

        /// <summary>
        /// 改订单所有经过的道闸ID
        /// </summary>
        private string _areaIDs;
        /// <summary>
        /// 改订单所有经过的道闸ID
        /// </summary>
        [DataMember()]
        public string AreaIDs
        {
            get { return _areaIDs; }
            set { _areaIDs = value; }
        }

        /// <summary>
        /// 计算金额请求次数,当第一次进入计算金额方法时才会加一
        /// </summary>
        private int _payRequestNum;
        /// <summary>
        /// 计算金额请求次数,当第一次进入计算金额方法时才会加一
        /// </summary>
        [DataMember()]
        public int PayRequestNum
        {
            // The setter stores any value as-is; the increment described above is not performed by
            // this class.
            get { return _payRequestNum; }
            set { _payRequestNum = value; }
        }

        /// <summary>
        /// Kept as a raw int status. Readers compare against the documented codes, and a value
        /// outside them is stored without complaint.
        /// </summary>
        private int _noticeParkResult;
        /// <summary>
        /// 0默认，-1通知车场失败，1已经通知
        /// </summary>
        [DataMember(IsRequired = false)]
        public int NoticeParkResult
        {
            get { return _noticeParkResult; }
            set { _noticeParkResult = value; }
        }

        private DateTime _noticeParkTime;
        [DataMember(IsRequired = false)]
        public DateTime NoticeParkTime
        {
            get { return _noticeParkTime; }
            set { _noticeParkTime = value; }
        }

        /// <summary>
        /// No DataMember: this counter is dropped by DataContractSerializer and comes back as 0
        /// after any serialize and deserialize round trip.
        /// </summary>
        private int _noticeParkTimes;
        public int NoticeParkTimes
        {
            get { return _noticeParkTimes; }
            set { _noticeParkTimes = value; }
        }

        /// <summary>
        /// Also not a DataMember, so it is lost across serialization and reads back as
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _autoRefundTime;
        public DateTime AutoRefundTime
        {
            get { return _autoRefundTime; }
            set { _autoRefundTime = value; }
        }

        /// <summary>
        /// Not serialized either; the retry count reads back as 0 after a round trip.
        /// </summary>
        private int _autoRefundTimes;
        public int AutoRefundTimes
        {
            get { return _autoRefundTimes; }
            set { _autoRefundTimes = value; }
        }


        /// <summary>
        /// BeforeAmount, AfterAmount and PresentAmount are independent fields. None is computed
        /// from the others here, so keeping them consistent is the caller's job.
        /// </summary>
        private decimal _beforeAmount;
        [DataMember]
        public decimal BeforeAmount
        {
            get { return _beforeAmount; }
            set { _beforeAmount = value; }
        }

        private decimal _afterAmount;
        [DataMember]
        public decimal AfterAmount
        {
            get { return _afterAmount; }
            set { _afterAmount = value; }
        }

        private decimal _presentAmount;
        [DataMember]
        public decimal PresentAmount
        {
            get { return _presentAmount; }
            set { _presentAmount = value; }
        }

        private int _purposeType;
        [DataMember]
        public int PurposeType
        {
            get { return _purposeType; }
            set { _purposeType = value; }
        }

        private bool _disabledChargeJump;
        [DataMember(IsRequired = false)]
        public bool DisabledChargeJump
        {
            get { return _disabledChargeJump; }
            set { _disabledChargeJump = value; }
        }

        // AdInfoList
        private List<AdModel> _adInfoList;
        /// <summary>
        /// Unlike BillDiscounts, this list has no EmitDefaultValue = false, so a null list is still
        /// written as an explicit nil element.
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<AdModel> AdInfoList
        {
            get { return _adInfoList; }
            set { _adInfoList = value; }
        }

        /// <summary>
        /// 下次自动开票时间 (set by the auto-invoice manager when it re-queues the order)
        /// </summary>
        public DateTime? NextOpenEInvoiceTime { get; set; }
        #endregion
    }
}

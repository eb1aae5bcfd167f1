using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace tordenia.CATone.WSModel
{
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "OrderModel",
        Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Park.Order")]
    [Serializable]
    public class OrderModel : SimpleOrderModel
    {
        [OptionalField] private string AlipayField;
        [OptionalField] private int BerthField;

        [OptionalField] private BillOrderModel[] BillDiscountsField;

        [OptionalField] private DateTime CDateTimeField;
        [OptionalField] private int CalcIDField;
        [OptionalField] private int CarTypeField;
        [OptionalField] private string CardIDField;
        [OptionalField] private long CardInIdField;
        [OptionalField] private int CardMaterialField;
        [OptionalField] private string CardNoField;
        [OptionalField] private int ChargeByField;
        [OptionalField] private int ChargeSeqNoField;
        [OptionalField] private DateTime ChargeStartTimeField;
        [OptionalField] private ChargeType ChargeTypeField;
        [OptionalField] private decimal DiscountMoneyField;
        [OptionalField] private int GroupCardNumField;
        [OptionalField] private int GroupIDField;
        [OptionalField] private DateTime InDateField;
        [OptionalField] private PayType PayTypeField;
        [OptionalField] private DateTime CurrInDateField;
        [OptionalField] private int PayMonthField;
        [OptionalField] private bool IncludeInBarcodeField;
        [OptionalField] private bool IsGroupChargeField;
        [OptionalField] private string LicensePlateField;
        [OptionalField] private int OperIDField;
        [OptionalField] private string OrderNosField;
        [OptionalField] private DateTime OutDateField;
        [OptionalField] private int PayRequestSourceField;
        [OptionalField] private decimal PaymentPlatformDiscountMoneyField;
        [OptionalField] private decimal ReceivableField;
        [OptionalField] private string RemarkField;
        [OptionalField] private decimal ScoreMoneyField;
        [OptionalField] private decimal SettlementFeeField;
        [OptionalField] private decimal SettlementRateField;
        [OptionalField] private int ShoppingBillPolicyField;

        [OptionalField] private ShoppingBillOrderModel[] ShoppingBillsField;

        [OptionalField] private decimal ShoppingMoneyField;
        [OptionalField] private int SourceFlagField;
        [OptionalField] private string TradeNoField;
        [OptionalField] private DateTime TradeTimeEndField;
        [OptionalField] private DateTime TradeTimeStartField;
        [OptionalField] private int VoucherTypeField;
        [OptionalField] private string WorkStationNoField;
        [OptionalField] private string AreaIDsField;
        [OptionalField] private int PayRequestNumField;
        [OptionalField] private int NoticeParkResultField;
        [OptionalField] private DateTime NoticeParkTimeField;
        [OptionalField] private decimal BeforeAmountField;
        [OptionalField] private decimal AfterAmountField;
        [OptionalField] private decimal PresentAmountField;
        [OptionalField] private int PurposeTypeField;
        [OptionalField] private AdModel[] AdInfoListField;

        [DataMember]
        public string Alipay
        {
            get { return AlipayField; }
            set
            {
                if (!ReferenceEquals(AlipayField, value))
                {
                    AlipayField = value;
                    RaisePropertyChanged("Alipay");
                }
            }
        }

        [DataMember]
        public int Berth
        {
            get { return BerthField; }
            set
            {
                if (!BerthField.Equals(value))
                {
                    BerthField = value;
                    RaisePropertyChanged("Berth");
                }
            }
        }

        [DataMember(EmitDefaultValue = false)]
        public BillOrderModel[] BillDiscounts
        {
            get { return BillDiscountsField; }
            set
            {
                if (!ReferenceEquals(BillDiscountsField, value))
                {
                    BillDiscountsField = value;
                    RaisePropertyChanged("BillDiscounts");
                }
            }
        }

        [DataMember]
        public DateTime CDateTime
        {
            get { return CDateTimeField; }
            set
            {
                if (!CDateTimeField.Equals(value))
                {
                    CDateTimeField = value;
                    RaisePropertyChanged("CDateTime");
                }
            }
        }

        [DataMember]
        public int CalcID
        {
            get { return CalcIDField; }
            set
            {
                if (!CalcIDField.Equals(value))
                {
                    CalcIDField = value;
                    RaisePropertyChanged("CalcID");
                }
            }
        }

        [DataMember]
        public int CarType
        {
            get { return CarTypeField; }
            set
            {
                if (!CarTypeField.Equals(value))
                {
                    CarTypeField = value;
                    RaisePropertyChanged("CarType");
                }
            }
        }

        [DataMember]
        public string CardID
        {
            get { return CardIDField; }
            set
            {
                if (!ReferenceEquals(CardIDField, value))
                {
                    CardIDField = value;
                    RaisePropertyChanged("CardID");
                }
            }
        }

        [DataMember]
        public long CardInId
        {
            get { return CardInIdField; }
            set
            {
                if (!CardInIdField.Equals(value))
                {
                    CardInIdField = value;
                    RaisePropertyChanged("CardInId");
                }
            }
        }

        [DataMember]
        public int CardMaterial
        {
            get { return CardMaterialField; }
            set
            {
                if (!CardMaterialField.Equals(value))
                {
                    CardMaterialField = value;
                    RaisePropertyChanged("CardMaterial");
                }
            }
        }

        [DataMember]
        public string CardNo
        {
            get { return CardNoField; }
            set
            {
                if (!ReferenceEquals(CardNoField, value))
                {
                    CardNoField = value;
                    RaisePropertyChanged("CardNo");
                }
            }
        }

        [DataMember]
        public int ChargeBy
        {
            get { return ChargeByField; }
            set
            {
                if (!ChargeByField.Equals(value))
                {
                    ChargeByField = value;
                    RaisePropertyChanged("ChargeBy");
                }
            }
        }

        [DataMember]
        public int ChargeSeqNo
        {
            get { return ChargeSeqNoField; }
            set
            {
                if (!ChargeSeqNoField.Equals(value))
                {
                    ChargeSeqNoField = value;
                    RaisePropertyChanged("ChargeSeqNo");
                }
            }
        }

        [DataMember]
        public DateTime ChargeStartTime
        {
            get { return ChargeStartTimeField; }
            set
            {
                if (!ChargeStartTimeField.Equals(value))
                {
                    ChargeStartTimeField = value;
                    RaisePropertyChanged("ChargeStartTime");
                }
            }
        }

        [DataMember]
        public ChargeType ChargeType
        {
            get { return ChargeTypeField; }
            set
            {
                if (!ChargeTypeField.Equals((object) value))
                {
                    ChargeTypeField = value;
                    RaisePropertyChanged("ChargeType");
                }
            }
        }

        [DataMember]
        public decimal DiscountMoney
        {
            get { return DiscountMoneyField; }
            set
            {
                if (!DiscountMoneyField.Equals(value))
                {
                    DiscountMoneyField = value;
                    RaisePropertyChanged("DiscountMoney");
                }
            }
        }

        [DataMember]
        public int GroupCardNum
        {
            get { return GroupCardNumField; }
            set
            {
                if (!GroupCardNumField.Equals(value))
                {
                    GroupCardNumField = value;
                    RaisePropertyChanged("GroupCardNum");
                }
            }
        }

        [DataMember]
        public int GroupID
        {
            get { return GroupIDField; }
            set
            {
                if (!GroupIDField.Equals(value))
                {
                    GroupIDField = value;
                    RaisePropertyChanged("GroupID");
                }
            }
        }

        [DataMember]
        public DateTime InDate
        {
            get { return InDateField; }
            set
            {
                if (!InDateField.Equals(value))
                {
                    InDateField = value;
                    RaisePropertyChanged("InDate");
                }
            }
        }

        [DataMember]
        public DateTime CurrInDate
        {
            get { return CurrInDateField; }
            set
            {
                if (!CurrInDateField.Equals(value))
                {
                    CurrInDateField = value;
                    RaisePropertyChanged("CurrInDate");
                }
            }
        }

        [DataMember]
        public int PayMonth
        {
            get { return PayMonthField; }
            set
            {
                if (!PayMonthField.Equals(value))
                {
                    PayMonthField = value;
                    RaisePropertyChanged("PayMonth");
                }
            }
        }

        [DataMember]
        public bool IncludeInBarcode
        {
            get { return IncludeInBarcodeField; }
            set
            {
                if (!IncludeInBarcodeField.Equals(value))
                {
                    IncludeInBarcodeField = value;
                    RaisePropertyChanged("IncludeInBarcode");
                }
            }
        }

        [DataMember]
        public bool IsGroupCharge
        {
            get { return IsGroupChargeField; }
            set
            {
                if (!IsGroupChargeField.Equals(value))
                {
                    IsGroupChargeField = value;
                    RaisePropertyChanged("IsGroupCharge");
                }
            }
        }

        [DataMember]
        public string LicensePlate
        {
            get { return LicensePlateField; }
            set
            {
                if (!ReferenceEquals(LicensePlateField, value))
                {
                    LicensePlateField = value;
                    RaisePropertyChanged("LicensePlate");
                }
            }
        }

        [DataMember]
        public int OperID
        {
            get { return OperIDField; }
            set
            {
                if (!OperIDField.Equals(value))
                {
                    OperIDField = value;
                    RaisePropertyChanged("OperID");
                }
            }
        }

        [DataMember]
        public string OrderNos
        {
            get { return OrderNosField; }
            set
            {
                if (!ReferenceEquals(OrderNosField, value))
                {
                    OrderNosField = value;
                    RaisePropertyChanged("OrderNos");
                }
            }
        }

        [DataMember]
        public DateTime OutDate
        {
            get { return OutDateField; }
            set
            {
                if (!OutDateField.Equals(value))
                {
                    OutDateField = value;
                    RaisePropertyChanged("OutDate");
                }
            }
        }

        [DataMember]
        public int PayRequestSource
        {
            get { return PayRequestSourceField; }
            set
            {
                if (!PayRequestSourceField.Equals(value))
                {
                    PayRequestSourceField = value;
                    RaisePropertyChanged("PayRequestSource");
                }
            }
        }

        [DataMember]
        public decimal PaymentPlatformDiscountMoney
        {
            get { return PaymentPlatformDiscountMoneyField; }
            set
            {
                if (!PaymentPlatformDiscountMoneyField.Equals(value))
                {
                    PaymentPlatformDiscountMoneyField = value;
                    RaisePropertyChanged("PaymentPlatformDiscountMoney");
                }
            }
        }

        [DataMember]
        public decimal Receivable
        {
            get { return ReceivableField; }
            set
            {
                if (!ReceivableField.Equals(value))
                {
                    ReceivableField = value;
                    RaisePropertyChanged("Receivable");
                }
            }
        }

        [DataMember]
        public string Remark
        {
            get { return RemarkField; }
            set
            {
                if (!ReferenceEquals(RemarkField, value))
                {
                    RemarkField = value;
                    RaisePropertyChanged("Remark");
                }
            }
        }

        [DataMember]
        public decimal ScoreMoney
        {
            get { return ScoreMoneyField; }
            set
            {
                if (!ScoreMoneyField.Equals(value))
                {
                    ScoreMoneyField = value;
                    RaisePropertyChanged("ScoreMoney");
                }
            }
        }

        [DataMember]
        public decimal SettlementFee
        {
            get { return SettlementFeeField; }
            set
            {
                if (!SettlementFeeField.Equals(value))
                {
                    SettlementFeeField = value;
                    RaisePropertyChanged("SettlementFee");
                }
            }
        }

        [DataMember]
        public decimal SettlementRate
        {
            get { return SettlementRateField; }
            set
            {
                if (!SettlementRateField.Equals(value))
                {
                    SettlementRateField = value;
                    RaisePropertyChanged("SettlementRate");
                }
            }
        }

        [DataMember]
        public int ShoppingBillPolicy
        {
            get { return ShoppingBillPolicyField; }
            set
            {
                if (!ShoppingBillPolicyField.Equals(value))
                {
                    ShoppingBillPolicyField = value;
                    RaisePropertyChanged("ShoppingBillPolicy");
                }
            }
        }

        [DataMember(EmitDefaultValue = false)]
        public ShoppingBillOrderModel[] ShoppingBills
        {
            get { return ShoppingBillsField; }
            set
            {
                if (!ReferenceEquals(ShoppingBillsField, value))
                {
                    ShoppingBillsField = value;
                    RaisePropertyChanged("ShoppingBills");
                }
            }
        }

        [DataMember]
        public decimal ShoppingMoney
        {
            get { return ShoppingMoneyField; }
            set
            {
                if (!ShoppingMoneyField.Equals(value))
                {
                    ShoppingMoneyField = value;
                    RaisePropertyChanged("ShoppingMoney");
                }
            }
        }

        [DataMember]
        public int SourceFlag
        {
            get { return SourceFlagField; }
            set
            {
                if (!SourceFlagField.Equals(value))
                {
                    SourceFlagField = value;
                    RaisePropertyChanged("SourceFlag");
                }
            }
        }

        [DataMember]
        public string TradeNo
        {
            get { return TradeNoField; }
            set
            {
                if (!ReferenceEquals(TradeNoField, value))
                {
                    TradeNoField = value;
                    RaisePropertyChanged("TradeNo");
                }
            }
        }

        [DataMember]
        public DateTime TradeTimeEnd
        {
            get { return TradeTimeEndField; }
            set
            {
                if (!TradeTimeEndField.Equals(value))
                {
                    TradeTimeEndField = value;
                    RaisePropertyChanged("TradeTimeEnd");
                }
            }
        }

        [DataMember]
        public DateTime TradeTimeStart
        {
            get { return TradeTimeStartField; }
            set
            {
                if (!TradeTimeStartField.Equals(value))
                {
                    TradeTimeStartField = value;
                    RaisePropertyChanged("TradeTimeStart");
                }
            }
        }

        [DataMember]
        public int VoucherType
        {
            get { return VoucherTypeField; }
            set
            {
                if (!VoucherTypeField.Equals(value))
                {
                    VoucherTypeField = value;
                    RaisePropertyChanged("VoucherType");
                }
            }
        }

        [DataMember]
        public string WorkStationNo
        {
            get { return WorkStationNoField; }
            set
            {
                if (!ReferenceEquals(WorkStationNoField, value))
                {
                    WorkStationNoField = value;
                    RaisePropertyChanged("WorkStationNo");
                }
            }
        }

        [DataMember]
        public string AreaIDs
        {
            get { return AreaIDsField; }
            set
            {
                if (!ReferenceEquals(AreaIDsField, value))
                {
                    AreaIDsField = value;
                    RaisePropertyChanged("AreaIDs");
                }
            }
        }

        [DataMember]
        public int PayRequestNum
        {
            get { return PayRequestNumField; }
            set
            {
                if (!PayRequestNumField.Equals(value))
                {
                    PayRequestNumField = value;
                    RaisePropertyChanged("PayRequestNum");
                }
            }
        }



        [DataMember(IsRequired = false)]
        public int NoticeParkResult
        {
            get { return NoticeParkResultField; }
            set
            {
                if (!NoticeParkResultField.Equals(value))
                {
                    NoticeParkResultField = value;
                    RaisePropertyChanged("NoticeParkResult");
                }
            }
        }

        [DataMember(IsRequired = false)]
        public DateTime NoticeParkTime
        {
            get { return NoticeParkTimeField; }
            set
            {
                if (!NoticeParkTimeField.Equals(value))
                {
                    NoticeParkTimeField = value;
                    RaisePropertyChanged("NoticeParkTime");
                }
            }
        }

        [DataMember]
        public decimal BeforeAmount
        {
            get { return BeforeAmountField; }
            set
            {
                if (!BeforeAmountField.Equals(value))
                {
                    BeforeAmountField = value;
                    RaisePropertyChanged("BeforeAmount");
                }
            }
        }

        [DataMember]
        public decimal PresentAmount
        {
            get { return PresentAmountField; }
            set
            {
                if (!PresentAmountField.Equals(value))
                {
                    PresentAmountField = value;
                    RaisePropertyChanged("PresentAmount");
                }
            }
        }

        [DataMember]
        public decimal AfterAmount
        {
            get { return AfterAmountField; }
            set
            {
                if (!AfterAmountField.Equals(value))
                {
                    AfterAmountField = value;
                    RaisePropertyChanged("AfterAmount");
                }
            }
        }

        [DataMember]
        public int PurposeType
        {
            get { return PurposeTypeField; }
            set
            {
                if (!PurposeTypeField.Equals(value))
                {
                    PurposeTypeField = value;
                    RaisePropertyChanged("PurposeType");
                }
            }
        }

        [DataMember]
        public AdModel[] AdInfoList
        {
            get { return AdInfoListField; }
            set
            {
                if (!ReferenceEquals(AdInfoListField, value))
                {
                    AdInfoListField = value;
                    RaisePropertyChanged("AdInfoList");
                }
            }
        }
        private string areaName;
        [DataMember]
        public string AreaName
        {
            get { return areaName; }

            set
            {
                areaName = value;
            }
        }

        [DataMember]
        public string GiveParkTime
        {
            get
            {
                var timeSpan = ((TimeSpan)(OutDate - ChargeStartTime));
                return timeSpan.Days+"天"+timeSpan.Hours+"小时"+timeSpan.Minutes+"分"+timeSpan.Seconds+"秒";
            }
            set
            {

            }
        }

        public long ParkSeconds => (long)(OutDate - ChargeStartTime).TotalSeconds;

        private bool isWxPayEnabled;
        [DataMember]
        public bool IsWxPayEnabled
        {
            get
            {
                return isWxPayEnabled;
            }

            set
            {
                isWxPayEnabled = value;
            }
        }

        private bool isAlipayEnabled;

        [DataMember]
        public bool IsAlipayEnabled
        {
            get
            {
                return isAlipayEnabled;
            }

            set
            {
                isAlipayEnabled = value;
            }
        }

        private bool isUmsOnlinePayEnabled;

        [DataMember]
        public bool IsUmsOnlinePayEnabled
        {
            get
            {
                return isUmsOnlinePayEnabled;
            }

            set
            {
                isUmsOnlinePayEnabled = value;
            }
        }

        private bool isPosC2BPayEnabled;

        [DataMember]
        public bool IsPosC2BPayEnabled
        {
            get
            {
                return isPosC2BPayEnabled;
            }

            set
            {
                isPosC2BPayEnabled = value;
            }
        }

        private bool isUmsMopC2BPayEnabled;

        [DataMember]
        public bool IsUmsMopC2BPayEnabled
        {
            get
            {
                return isUmsMopC2BPayEnabled;
            }
            set
            {
                isUmsMopC2BPayEnabled = value;
            }
        }

        private bool isCcbPayEnabled;

        [DataMember]
        public bool IsCcbPayEnabled
        {
            get
            {
                return isCcbPayEnabled;
            }

            set
            {
                isCcbPayEnabled = value;
            }
        }

        private bool isOtherPayEnabled;

        [DataMember]
        public bool IsOtherPayEnabled
        {
            get
            {
                return isOtherPayEnabled;
            }

            set
            {
                isOtherPayEnabled = value;
            }
        }

        private bool isEInvoiceEnabled;

        [DataMember]
        public bool IsEInvoiceEnabled
        {
            get
            {
                return isEInvoiceEnabled;
            }

            set
            {
                isEInvoiceEnabled = value;
            }
        }

        private string redirectUrl;
        [DataMember]
        public string RedirectUrl
        {
            get
            {
                return redirectUrl;
            }

            set
            {
                redirectUrl = value;
            }
        }

        private bool isAbcPayEnabled;

        [DataMember]
        public bool IsAbcPayEnabled
        {
            get
            {
                return isAbcPayEnabled;
            }

            set
            {
                isAbcPayEnabled = value;
            }
        }

        private bool isAbcC2BPayEnabled;

        [DataMember]
        public bool IsAbcC2BPayEnabled
        {
            get
            {
                return isAbcC2BPayEnabled;
            }

            set
            {
                isAbcC2BPayEnabled = value;
            }
        }

        private bool isHzBnakC2bPayEnabled;

        [DataMember]
        public bool IsHzBnakC2bPayEnabled
        {
            get
            {
                return isHzBnakC2bPayEnabled;
            }

            set
            {
                isHzBnakC2bPayEnabled = value;
            }
        }

        private bool isBcmBnakC2BPayEnabled;

        [DataMember]
        public bool IsBcmBnakC2BPayEnabled
        {
            get { return isBcmBnakC2BPayEnabled; }

            set { isBcmBnakC2BPayEnabled = value; }
        }

        private bool isBocPayEnabled;

        [DataMember]
        public bool IsBocPayEnabled
        {
            get
            {
                return isBocPayEnabled;
            }

            set
            {
                isBocPayEnabled = value;
            }
        }
        private bool isCmbPayEnabled;

        [DataMember]
        public bool IsCmbPayEnabled
        {
            get
            {
                return isCmbPayEnabled;
            }

            set
            {
                isCmbPayEnabled = value;
            }
        }

        private bool isSwiftpassPayEnabled;

        [DataMember]
        public bool IsSwiftpassPayEnabled
        {
            get { return isSwiftpassPayEnabled; }

            set { isSwiftpassPayEnabled = value; }
        }

        private bool isSandPayEnabled;

        [DataMember]
        public bool IsSandPayEnabled
        {
            get { return isSandPayEnabled; }
            set { isSandPayEnabled = value; }
        }

        private bool isCmbMchordersPayEnabled;

        [DataMember]
        public bool IsCmbMchordersPayEnabled
        {
            get { return isCmbMchordersPayEnabled; }
            set { isCmbMchordersPayEnabled = value; }
        }

        private bool isAllinPayUnitorderPayEnabled;

        [DataMember]
        public bool IsAllinPayUnitorderPayEnabled
        {
            get { return isAllinPayUnitorderPayEnabled; }
            set { isAllinPayUnitorderPayEnabled = value; }
        }

        private bool isICBCPayEnabled;

        [DataMember]
        public bool IsICBCPayEnabled
        {
            get { return isICBCPayEnabled; }
            set { isICBCPayEnabled = value; }
        }

        private int countdown4Pay;

        [DataMember]
        public int Countdown4Pay
        {
            get { return countdown4Pay; }
            set { countdown4Pay = value; }
        }

        private bool disablePayOnZero;

        [DataMember]
        public bool DisablePayOnZero
        {
            get { return disablePayOnZero; }
            set { disablePayOnZero = value; }
        }

        [DataMember]
        public string TradeTimeStr2
        {
            get { return TradeTime.ToString("yyyy-MM-dd HH:mm:ss"); }
            set
            {

            }
        }
    }
}

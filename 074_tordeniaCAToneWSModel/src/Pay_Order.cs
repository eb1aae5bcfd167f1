using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace tordenia.CATone.WSModel
{
    /// <summary>
    /// 收费订单表
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "Pay_Order", Namespace = "http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThrough]
    public class Pay_Order : EntityBaseOfPay_Order
    {
        [OptionalField]
        private string OrderNoField;
        /// <summary>
        /// 订单编码
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string OrderNo
        {
            get
            {
                return this.OrderNoField;
            }
            set
            {
                if ((object.ReferenceEquals(this.OrderNoField, value) != true))
                {
                    this.OrderNoField = value;
                    this.RaisePropertyChanged("OrderNo");
                }
            }
        }
        
        [OptionalField]
        private string BarCodeField;

        /// <summary>
        /// 条码号
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 1)]
        public string BarCode
        {
            get
            {
                return this.BarCodeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.BarCodeField, value) != true))
                {
                    this.BarCodeField = value;
                    this.RaisePropertyChanged("BarCode");
                }
            }
        }
        
        private int VoucherTypeField;

        /// <summary>
        /// 订单类型
        /// </summary>
        [DataMember(IsRequired = true, Order = 2)]
        public int VoucherType
        {
            get
            {
                return this.VoucherTypeField;
            }
            set
            {
                if ((this.VoucherTypeField.Equals(value) != true))
                {
                    this.VoucherTypeField = value;
                    this.RaisePropertyChanged("VoucherType");
                }
            }
        }
        
        private long CardInIdField;

        /// <summary>
        /// 入场单号
        /// </summary>
        [DataMember(IsRequired = true, Order = 3)]
        public long CardInId
        {
            get
            {
                return this.CardInIdField;
            }
            set
            {
                if ((this.CardInIdField.Equals(value) != true))
                {
                    this.CardInIdField = value;
                    this.RaisePropertyChanged("CardInId");
                }
            }
        }
        
        private int PayTypeField;

        /// <summary>
        /// 收费方式
        /// </summary>
        [DataMember(IsRequired = true, Order = 4)]
        public int PayType
        {
            get
            {
                return this.PayTypeField;
            }
            set
            {
                if ((this.PayTypeField.Equals(value) != true))
                {
                    this.PayTypeField = value;
                    this.RaisePropertyChanged("PayType");
                }
            }
        }
        
        private double AeceivableField;

        /// <summary>
        /// 应收费
        /// </summary>
        [DataMember(IsRequired = true, Order = 5)]
        public double Aeceivable
        {
            get
            {
                return this.AeceivableField;
            }
            set
            {
                if ((this.AeceivableField.Equals(value) != true))
                {
                    this.AeceivableField = value;
                    this.RaisePropertyChanged("Aeceivable");
                }
            }
        }
        
        private double AmountField;

        /// <summary>
        /// 实收费
        /// </summary>
        [DataMember(IsRequired = true, Order = 6)]
        public double Amount
        {
            get
            {
                return this.AmountField;
            }
            set
            {
                if ((this.AmountField.Equals(value) != true))
                {
                    this.AmountField = value;
                    this.RaisePropertyChanged("Amount");
                }
            }
        }
        
        private int StatusField;

        /// <summary>
        /// 记录状态：1-正常，2-删除
        /// </summary>
        [DataMember(IsRequired = true, Order = 7)]
        public int Status
        {
            get
            {
                return this.StatusField;
            }
            set
            {
                if ((this.StatusField.Equals(value) != true))
                {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }
        
        private int SourceFlagField;

        /// <summary>
        /// 记录来源：1-本地，2-上传
        /// </summary>
        [DataMember(IsRequired = true, Order = 8)]
        public int SourceFlag
        {
            get
            {
                return this.SourceFlagField;
            }
            set
            {
                if ((this.SourceFlagField.Equals(value) != true))
                {
                    this.SourceFlagField = value;
                    this.RaisePropertyChanged("SourceFlag");
                }
            }
        }
        
        private System.DateTime InDateField;

        /// <summary>
        /// 记录新增时间
        /// </summary>
        [DataMember(IsRequired = true, Order = 9)]
        public System.DateTime InDate
        {
            get
            {
                return this.InDateField;
            }
            set
            {
                if ((this.InDateField.Equals(value) != true))
                {
                    this.InDateField = value;
                    this.RaisePropertyChanged("InDate");
                }
            }
        }
        
        [OptionalField]
        private string WorkstationNoField;

        /// <summary>
        /// 工作站编码
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 10)]
        public string WorkstationNo
        {
            get
            {
                return this.WorkstationNoField;
            }
            set
            {
                if ((object.ReferenceEquals(this.WorkstationNoField, value) != true))
                {
                    this.WorkstationNoField = value;
                    this.RaisePropertyChanged("WorkstationNo");
                }
            }
        }
        
        private int OperIDField;

        /// <summary>
        /// 收费员ID
        /// </summary>
        [DataMember(IsRequired = true, Order = 11)]
        public int OperID
        {
            get
            {
                return this.OperIDField;
            }
            set
            {
                if ((this.OperIDField.Equals(value) != true))
                {
                    this.OperIDField = value;
                    this.RaisePropertyChanged("OperID");
                }
            }
        }

        [OptionalField]
        private string CardIDField;
        /// <summary>
        /// 会员ID
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 12)]
        public string CardID
        {
            get
            {
                return this.CardIDField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CardIDField, value) != true))
                {
                    this.CardIDField = value;
                    this.RaisePropertyChanged("CardID");
                }
            }
        }
       
        private int CardMaterialField;

        /// <summary>
        /// 卡类：1-IC，2-M1.。。
        /// </summary>
        [DataMember(IsRequired = true, Order = 13)]
        public int CardMaterial
        {
            get
            {
                return this.CardMaterialField;
            }
            set
            {
                if ((this.CardMaterialField.Equals(value) != true))
                {
                    this.CardMaterialField = value;
                    this.RaisePropertyChanged("CardMaterial");
                }
            }
        }
        
        [OptionalField]
        private string CardNoField;

        /// <summary>
        /// 税控单/优惠券编码
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 14)]
        public string CardNo
        {
            get
            {
                return this.CardNoField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CardNoField, value) != true))
                {
                    this.CardNoField = value;
                    this.RaisePropertyChanged("CardNo");
                }
            }
        }
        
        [OptionalField]
        private string AlipayField;

        /// <summary>
        /// 支付宝号
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 15)]
        public string Alipay
        {
            get
            {
                return this.AlipayField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AlipayField, value) != true))
                {
                    this.AlipayField = value;
                    this.RaisePropertyChanged("Alipay");
                }
            }
        }
        
        private System.DateTime OutDateField;

        /// <summary>
        /// 出场时间
        /// </summary>
        [DataMember(IsRequired = true, Order = 16)]
        public System.DateTime OutDate
        {
            get
            {
                return this.OutDateField;
            }
            set
            {
                if ((this.OutDateField.Equals(value) != true))
                {
                    this.OutDateField = value;
                    this.RaisePropertyChanged("OutDate");
                }
            }
        }
        
        private int ChargeSeqNoField;

        /// <summary>
        /// 收费费率序号
        /// </summary>
        [DataMember(IsRequired = true, Order = 17)]
        public int ChargeSeqNo
        {
            get
            {
                return this.ChargeSeqNoField;
            }
            set
            {
                if ((this.ChargeSeqNoField.Equals(value) != true))
                {
                    this.ChargeSeqNoField = value;
                    this.RaisePropertyChanged("ChargeSeqNo");
                }
            }
        }
        
        private double ScoreMoneyField;

        /// <summary>
        /// 积分抵扣金额
        /// </summary>
        [DataMember(IsRequired = true, Order = 18)]
        public double ScoreMoney
        {
            get
            {
                return this.ScoreMoneyField;
            }
            set
            {
                if ((this.ScoreMoneyField.Equals(value) != true))
                {
                    this.ScoreMoneyField = value;
                    this.RaisePropertyChanged("ScoreMoney");
                }
            }
        }
        
        private double ShoppingMoneyField;

        /// <summary>
        /// 消费金额
        /// </summary>
        [DataMember(IsRequired = true, Order = 19)]
        public double ShoppingMoney
        {
            get
            {
                return this.ShoppingMoneyField;
            }
            set
            {
                if ((this.ShoppingMoneyField.Equals(value) != true))
                {
                    this.ShoppingMoneyField = value;
                    this.RaisePropertyChanged("ShoppingMoney");
                }
            }
        }
        
        private double DiscountMoneyField;

        /// <summary>
        /// 优惠金额
        /// </summary>
        [DataMember(IsRequired = true, Order = 20)]
        public double DiscountMoney
        {
            get
            {
                return this.DiscountMoneyField;
            }
            set
            {
                if ((this.DiscountMoneyField.Equals(value) != true))
                {
                    this.DiscountMoneyField = value;
                    this.RaisePropertyChanged("DiscountMoney");
                }
            }
        }
        
        private System.DateTime ChargeStartTimeField;

        /// <summary>
        /// 停车开始计费时间
        /// </summary>
        [DataMember(IsRequired = true, Order = 21)]
        public System.DateTime ChargeStartTime
        {
            get
            {
                return this.ChargeStartTimeField;
            }
            set
            {
                if ((this.ChargeStartTimeField.Equals(value) != true))
                {
                    this.ChargeStartTimeField = value;
                    this.RaisePropertyChanged("ChargeStartTime");
                }
            }
        }
        
        [OptionalField]
        private string Trade_NoField;

        /// <summary>
        /// 在线支付交易号
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 22)]
        public string Trade_No
        {
            get
            {
                return this.Trade_NoField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Trade_NoField, value) != true))
                {
                    this.Trade_NoField = value;
                    this.RaisePropertyChanged("Trade_No");
                }
            }
        }
        
        private System.Nullable<System.DateTime> Trade_TimeField;

        /// <summary>
        /// 在线支付交易时间
        /// </summary>
        [DataMember(IsRequired = true, Order = 23)]
        public System.Nullable<System.DateTime> Trade_Time
        {
            get
            {
                return this.Trade_TimeField;
            }
            set
            {
                if ((this.Trade_TimeField.Equals(value) != true))
                {
                    this.Trade_TimeField = value;
                    this.RaisePropertyChanged("Trade_Time");
                }
            }
        }
        //以下属性在数据库中不存，用于WebService传数据单向处理
        [OptionalField]
        private string StatusNameField;
        //记录状态：1-正常，2-删除
        [DataMember(EmitDefaultValue = false, Order = 24)]
        public string StatusName
        {
            get {
                return StatusNameField;
            }
            set
            {
                if (!object.ReferenceEquals(StatusNameField, value))
                {
                    StatusNameField = value;
                    RaisePropertyChanged("StatusName");
                }
            }
        }
        [OptionalField]
        private string LicensePlateField;
        //车牌号码，入场记录里面的TCardInInfo.LicensePlate
        [DataMember(EmitDefaultValue = false, Order = 25)]
        public string LicensePlate
        {
            get
            {
                return this.LicensePlateField;
            }
            set
            {
                if ((object.ReferenceEquals(this.LicensePlateField, value) != true))
                {
                    this.LicensePlateField = value;
                    this.RaisePropertyChanged("LicensePlate");
                }
            }
        }
        [OptionalField]
        private string InDate_StrField;
        //入场时间,如果IndDate="2013-08-13 16:39:15.661"则赋值为 "前天16:39:15"
        [DataMember(EmitDefaultValue = false, Order = 26)]
        public string InDate_Str
        {
            get
            {
                return this.InDate_StrField;
            }
            set
            {
                if ((object.ReferenceEquals(this.InDate_StrField, value) != true))
                {
                    this.InDate_StrField = value;
                    this.RaisePropertyChanged("InDate_Str");
                }
            }
        }
        [OptionalField]
         private string GiveParkTimeStrField;
        //停车时长
        [DataMember(EmitDefaultValue = false, Order = 27)]
        public string GiveParkTimeStr
        {
            get
            {
                return this.GiveParkTimeStrField;
            }
            set
            {
                if ((object.ReferenceEquals(this.GiveParkTimeStrField, value) != true))
                {
                    this.GiveParkTimeStrField = value;
                    this.RaisePropertyChanged("GiveParkTimeStr");
                }
            }
        }
        [OptionalField]
         private string OutDateStrField;
        //出场时间
        [DataMember(EmitDefaultValue = false,Order=28)]
        public string OutDateStr
        {
            get
            {
                return this.OutDateStrField;
            }
            set
            {
                if ((object.ReferenceEquals(this.OutDateStrField, value) != true))
                {
                    this.OutDateStrField = value;
                    this.RaisePropertyChanged("OutDateStr");
                }
            }
        }
        [OptionalField]
        private string ChargeStartTimeStrField;
        //停车开始计费时间
        [DataMember(EmitDefaultValue = false,Order=29)]
        public string ChargeStartTimeStr
        {
            get
            {
                return this.ChargeStartTimeStrField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ChargeStartTimeStrField, value) != true))
                {
                    this.ChargeStartTimeStrField = value;
                    this.RaisePropertyChanged("ChargeStartTimeStr");
                }
            }
        }

    }
}

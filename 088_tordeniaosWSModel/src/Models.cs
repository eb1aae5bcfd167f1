using System;

namespace tordenia.os.WSModel
{
    /// <summary>
    /// 停车系统_响应状态
    /// </summary>
    public class CalreRioResponseStatus
    {
        /// <summary>
        /// 成功
        /// </summary>
        public const int Success = 0;

        /// <summary>
        /// 参数格式不正确
        /// </summary>
        public const int ParamFormatError = 1;

        /// <summary>
        /// 必须的参数未传递
        /// </summary>
        public const int HasUndefinedParam = 2;

        /// <summary>
        /// 方法内部执行报错
        /// </summary>
        public const int ExecuteError = 3;

        /// <summary>
        /// 访问权限不足
        /// </summary>
        public const int NoRight = 4;

        /// <summary>
        /// 0:成功 1:参数格式不正确 2:必须的参数未传递 3:方法内部执行报错 4:访问权限不足
        /// </summary>
        public static string ToString( int status )
        {
            string statusString = String.Empty;

            switch (status)
            {
                case CalreRioResponseStatus.Success:
                    statusString = "成功";
                    break;
                case CalreRioResponseStatus.ParamFormatError:
                    statusString = "参数格式不正确";
                    break;
                case CalreRioResponseStatus.HasUndefinedParam:
                    statusString = "必须的参数未传递";
                    break;
                case CalreRioResponseStatus.ExecuteError:
                    statusString = "方法内部执行报错";
                    break;
                case CalreRioResponseStatus.NoRight:
                    statusString = "访问权限不足";
                    break;
                default:
                    break;
            }
            return statusString;
        }
    }
    /// <summary>
    /// 交易类型
    /// </summary>
    public class CalreRioPayType
    {
        /// <summary>
        /// 其他
        /// </summary>
        public const int Other = 0;
        /// <summary>
        /// 人民币
        /// </summary>
        public const int RMB = 1;
        /// <summary>
        /// 在线直接支付
        /// </summary>
        public const int OnlinePayment = 2;
        /// <summary>
        /// 收费处兑换券
        /// </summary>
        public const int CashierExchange = 3;
        /// <summary>
        /// 积分兑换券
        /// </summary>
        public const int IntegralExchange = 4;

    }
    [System.Runtime.Serialization.KnownType(typeof(Park_ShoppingBill))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityBaseOfPark_ShoppingBill", Namespace="http://tempuri.org/")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    public partial class EntityBaseOfPark_ShoppingBill : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
    
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Park_ShoppingBill", Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThrough()]
    public partial class Park_ShoppingBill : EntityBaseOfPark_ShoppingBill {
        
        private long ShoppingBillIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BarCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ShoppingBillNumberField;
        
        private System.DateTime ShoppingDateTimeField;
        
        private decimal ShoppingMoneyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CardIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CardNoField;
        
        private int BusinessIDField;
        
        private int DiscountIDField;
        
        private int ShoppingDevIDField;
        
        private int RecordTypeField;
        
        private decimal CalcAmountField;
        
        private decimal RealAmountField;
        
        private int UsedTypeField;
        
        private System.DateTime CalcDatetimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WorkstationNoField;
        
        private int ChargeSeqNoField;
        
        private bool UsedField;
        
        private System.DateTime UseDatetimeField;
        
        private int SourceFlagField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrderNoField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long ShoppingBillID {
            get {
                return this.ShoppingBillIDField;
            }
            set {
                if ((this.ShoppingBillIDField.Equals(value) != true)) {
                    this.ShoppingBillIDField = value;
                    this.RaisePropertyChanged("ShoppingBillID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string BarCode {
            get {
                return this.BarCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.BarCodeField, value) != true)) {
                    this.BarCodeField = value;
                    this.RaisePropertyChanged("BarCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string ShoppingBillNumber {
            get {
                return this.ShoppingBillNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.ShoppingBillNumberField, value) != true)) {
                    this.ShoppingBillNumberField = value;
                    this.RaisePropertyChanged("ShoppingBillNumber");
                }
            }
        }

        /// <summary>
        /// 用户付款时间
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public System.DateTime ShoppingDateTime {
            get {
                return this.ShoppingDateTimeField;
            }
            set {
                if ((this.ShoppingDateTimeField.Equals(value) != true)) {
                    this.ShoppingDateTimeField = value;
                    this.RaisePropertyChanged("ShoppingDateTime");
                }
            }
        }
        
        /// <summary>
        /// 缴费实付金额
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public decimal ShoppingMoney {
            get {
                return this.ShoppingMoneyField;
            }
            set {
                if ((this.ShoppingMoneyField.Equals(value) != true)) {
                    this.ShoppingMoneyField = value;
                    this.RaisePropertyChanged("ShoppingMoney");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string CardID {
            get {
                return this.CardIDField;
            }
            set {
                if ((object.ReferenceEquals(this.CardIDField, value) != true)) {
                    this.CardIDField = value;
                    this.RaisePropertyChanged("CardID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string CardNo {
            get {
                return this.CardNoField;
            }
            set {
                if ((object.ReferenceEquals(this.CardNoField, value) != true)) {
                    this.CardNoField = value;
                    this.RaisePropertyChanged("CardNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public int BusinessID {
            get {
                return this.BusinessIDField;
            }
            set {
                if ((this.BusinessIDField.Equals(value) != true)) {
                    this.BusinessIDField = value;
                    this.RaisePropertyChanged("BusinessID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public int DiscountID {
            get {
                return this.DiscountIDField;
            }
            set {
                if ((this.DiscountIDField.Equals(value) != true)) {
                    this.DiscountIDField = value;
                    this.RaisePropertyChanged("DiscountID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public int ShoppingDevID {
            get {
                return this.ShoppingDevIDField;
            }
            set {
                if ((this.ShoppingDevIDField.Equals(value) != true)) {
                    this.ShoppingDevIDField = value;
                    this.RaisePropertyChanged("ShoppingDevID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public int RecordType {
            get {
                return this.RecordTypeField;
            }
            set {
                if ((this.RecordTypeField.Equals(value) != true)) {
                    this.RecordTypeField = value;
                    this.RaisePropertyChanged("RecordType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public decimal CalcAmount {
            get {
                return this.CalcAmountField;
            }
            set {
                if ((this.CalcAmountField.Equals(value) != true)) {
                    this.CalcAmountField = value;
                    this.RaisePropertyChanged("CalcAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public decimal RealAmount {
            get {
                return this.RealAmountField;
            }
            set {
                if ((this.RealAmountField.Equals(value) != true)) {
                    this.RealAmountField = value;
                    this.RaisePropertyChanged("RealAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public int UsedType {
            get {
                return this.UsedTypeField;
            }
            set {
                if ((this.UsedTypeField.Equals(value) != true)) {
                    this.UsedTypeField = value;
                    this.RaisePropertyChanged("UsedType");
                }
            }
        }
        
        /// <summary>
        /// 资费计算时间
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public System.DateTime CalcDatetime {
            get {
                return this.CalcDatetimeField;
            }
            set {
                if ((this.CalcDatetimeField.Equals(value) != true)) {
                    this.CalcDatetimeField = value;
                    this.RaisePropertyChanged("CalcDatetime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
        public string WorkstationNo {
            get {
                return this.WorkstationNoField;
            }
            set {
                if ((object.ReferenceEquals(this.WorkstationNoField, value) != true)) {
                    this.WorkstationNoField = value;
                    this.RaisePropertyChanged("WorkstationNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
        public int ChargeSeqNo {
            get {
                return this.ChargeSeqNoField;
            }
            set {
                if ((this.ChargeSeqNoField.Equals(value) != true)) {
                    this.ChargeSeqNoField = value;
                    this.RaisePropertyChanged("ChargeSeqNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=17)]
        public bool Used {
            get {
                return this.UsedField;
            }
            set {
                if ((this.UsedField.Equals(value) != true)) {
                    this.UsedField = value;
                    this.RaisePropertyChanged("Used");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=18)]
        public System.DateTime UseDatetime {
            get {
                return this.UseDatetimeField;
            }
            set {
                if ((this.UseDatetimeField.Equals(value) != true)) {
                    this.UseDatetimeField = value;
                    this.RaisePropertyChanged("UseDatetime");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=19)]
        public int SourceFlag {
            get {
                return this.SourceFlagField;
            }
            set {
                if ((this.SourceFlagField.Equals(value) != true)) {
                    this.SourceFlagField = value;
                    this.RaisePropertyChanged("SourceFlag");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=20)]
        public string OrderNo {
            get {
                return this.OrderNoField;
            }
            set {
                if ((object.ReferenceEquals(this.OrderNoField, value) != true)) {
                    this.OrderNoField = value;
                    this.RaisePropertyChanged("OrderNo");
                }
            }
        }
    }
}

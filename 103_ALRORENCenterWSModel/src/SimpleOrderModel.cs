namespace ALROREN.Center.WSModel
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// 简单订单
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "SimpleOrderModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Park.Order")]
    [KnownType(typeof(OrderModel))]
    public class SimpleOrderModel : ResultData
    {
        [OptionalField()]
        private decimal AmountField;

        [OptionalField()]
        private int AreaIDField;

        [OptionalField()]
        private string AreaNameField;

        [OptionalField()]
        private string BarCodeField;

        [OptionalField()]
        private bool CanOpenEInvoiceField;

        [OptionalField()]
        private long EInvoiceIDField;

        [OptionalField()]
        private int EInvoiceStatusField;
      
        [OptionalField()]
        private string OrderNoField;

        [OptionalField()]
        private OrderStatus StatusField;

        /// <summary>
        /// 交易时间
        /// </summary>
        [OptionalField()]
        private System.DateTime TradeTimeField;

        /// <summary>
        /// 支付方式
        /// </summary>
        [OptionalField()]
        private PayType PayTypeField;

        /// <summary>
        /// 总金额
        /// </summary>
        [DataMember]
        public decimal Amount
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

        /// <summary>
        /// 停车场编号
        /// </summary>
        [DataMember]
        public int AreaID
        {
            get
            {
                return this.AreaIDField;
            }
            set
            {
                if ((this.AreaIDField.Equals(value) != true))
                {
                    this.AreaIDField = value;
                    this.RaisePropertyChanged("AreaID");
                }
            }
        }

        /// <summary>
        /// 停车场名称
        /// </summary>
        [DataMember(IsRequired = false)]
        public string AreaName
        {
            get
            {
                return this.AreaNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AreaNameField, value) != true))
                {
                    this.AreaNameField = value;
                    this.RaisePropertyChanged("AreaName");
                }
            }
        }

        /// <summary>
        /// 订单编号
        /// </summary>
        [DataMember]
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

        /// <summary>
        /// 是否可以开具电子发票
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool CanOpenEInvoice
        {
            get { return this.CanOpenEInvoiceField; }
            set
            {
                if ((this.CanOpenEInvoiceField.Equals(value) != true))
                {
                    this.CanOpenEInvoiceField = value;
                    this.RaisePropertyChanged("CanOpenEInvoice");
                }
            }
        }

        /// <summary>
        /// 电子发票ID
        /// </summary>
        [DataMember(IsRequired = false)]
        public long EInvoiceID
        {
            get { return this.EInvoiceIDField; }
            set
            {
                if ((this.EInvoiceIDField.Equals(value) != true))
                {
                    this.EInvoiceIDField = value;
                    this.RaisePropertyChanged("EInvoiceID");
                }
            }
        }

        /// <summary>
        /// 电子发票状态
        /// </summary>
        [DataMember(IsRequired = false)]
        public int EInvoiceStatus
        {
            get { return this.EInvoiceStatusField; }
            set
            {
                if ((this.EInvoiceStatusField.Equals(value) != true))
                {
                    this.EInvoiceStatusField = value;
                    this.RaisePropertyChanged("EInvoiceStatus");
                }
            }
        }


        /// <summary>
        /// 电子发票状态名称
        /// </summary>
        [DataMember]
        public string EInvoiceStatusName
        {
            get
            {
                string Name = "未知";
                switch (this.EInvoiceStatus)
                {
                    case 0:
                        Name = "待开票";
                        break;
                    case 1:
                        Name = "已开票";
                        break;
                    case 2:
                        Name = "开票超时";
                        break;
                    case 3:
                        Name = "已红冲";
                        break;
                    default:
                        break; 
                }
                return Name;
            }
            set
            {

            }
        }

        /// <summary>
        /// 系统订单号
        /// </summary>
        [DataMember]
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

        /// <summary>
        /// 订单状态
        /// </summary>
        [DataMember]
        public OrderStatus Status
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

        /// <summary>
        /// 交易时间
        /// </summary>
        [DataMember]
        public System.DateTime TradeTime
        {
            get
            {
                return this.TradeTimeField;
            }
            set
            {
                if ((this.TradeTimeField.Equals(value) != true))
                {
                    this.TradeTimeField = value;
                    this.RaisePropertyChanged("TradeTime");
                }
            }
        }

        /// <summary>
        /// 交易时间
        /// </summary>
        [DataMember(Name = "TradeTimeStr", EmitDefaultValue = false)]
        public string TradeTimeStr
        {
            get
            {
                return TradeTime.ToString("yyyy.MM.dd HH:mm");
            }
            set
            {

            }
        }

        /// <summary>
        /// 支付方式
        /// </summary>
        [DataMember]
        public PayType PayType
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

    }
}

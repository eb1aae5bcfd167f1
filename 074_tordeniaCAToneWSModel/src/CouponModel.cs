using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Runtime.Serialization;
namespace tordenia.CATone.WSModel
{
    [Serializable]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [KnownType(typeof(CouponIssueResult))]
    [KnownType(typeof(CouponConditionModel))]
    [DebuggerStepThrough]
    [DataContract(Name = "CouponModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Park.Coupon")]
    public class CouponModel : ResultData, INotifyPropertyChanged
    {
        [OptionalField]
        private int AreaIDField;

        [OptionalField]
        private long AutoIDField;

        [OptionalField]
        private int BusinessIDField;

        [OptionalField]
        private string CouponNumberField;

        [OptionalField]
        private int CouponTypeField;

        [OptionalField]
        private string DiscountNameField;

        [OptionalField]
        private int EveryDayMaxNoField;

        [OptionalField]
        private System.DateTime ExpiryDateField;

        [OptionalField]
        private string FooterTextField;

        [OptionalField]
        private string HeadTextField;

        [OptionalField]
        private long MainIDField;

        [OptionalField]
        private int MaxNoField;

        [OptionalField]
        private int OperIDField;

        [OptionalField]
        private string PrintPCNameField;

        [OptionalField]
        private System.DateTime PrintTimeField;

        [OptionalField]
        private bool UsedField;

        [OptionalField]
        private decimal DiscountRateField;

        [OptionalField]
        private int MaxValueField;

        [OptionalField]
        private int PresentTypeField;

        [OptionalField]
        private int UsageCountField;

        /// <summary>
        /// 二级区域Id
        /// </summary>
        [DataMember]
        public int AreaID
        {
            get { return this.AreaIDField; }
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
        /// 自增索引值
        /// </summary>
        [DataMember]
        public long AutoID
        {
            get { return this.AutoIDField; }
            set
            {
                if ((this.AutoIDField.Equals(value) != true))
                {
                    this.AutoIDField = value;
                    this.RaisePropertyChanged("AutoID");
                }
            }
        }

        /// <summary>
        /// 商户Id
        /// </summary>
        [DataMember]
        public int BusinessID
        {
            get { return this.BusinessIDField; }
            set
            {
                if ((this.BusinessIDField.Equals(value) != true))
                {
                    this.BusinessIDField = value;
                    this.RaisePropertyChanged("BusinessID");
                }
            }
        }

        /// <summary>
        /// 优惠券号码
        /// </summary>
        [DataMember]
        public string CouponNumber
        {
            get { return this.CouponNumberField; }
            set
            {
                if ((object.ReferenceEquals(this.CouponNumberField, value) != true))
                {
                    this.CouponNumberField = value;
                    this.RaisePropertyChanged("CouponNumber");
                }
            }
        }

        /// <summary>
        /// 优惠类型
        /// </summary>
        [DataMember]
        public int CouponType
        {
            get { return this.CouponTypeField; }
            set
            {
                if ((this.CouponTypeField.Equals(value) != true))
                {
                    this.CouponTypeField = value;
                    this.RaisePropertyChanged("CouponType");
                }
            }
        }

        /// <summary>
        /// 优惠名称
        /// </summary>
        [DataMember]
        public string DiscountName
        {
            get { return this.DiscountNameField; }
            set
            {
                if ((object.ReferenceEquals(this.DiscountNameField, value) != true))
                {
                    this.DiscountNameField = value;
                    this.RaisePropertyChanged("DiscountName");
                }
            }
        }

        /// <summary>
        /// 充值折率
        /// </summary>
        [DataMember]
        public decimal DiscountRate
        {
            get { return this.DiscountRateField; }
            set
            {
                if ((this.DiscountRateField.Equals(value) != true))
                {
                    this.DiscountRateField = value;
                    this.RaisePropertyChanged("DiscountRate");
                }
            }
        }

        /// <summary>
        /// 每日使用上限
        /// </summary>
        [DataMember]
        public int EveryDayMaxNo
        {
            get { return this.EveryDayMaxNoField; }
            set
            {
                if ((this.EveryDayMaxNoField.Equals(value) != true))
                {
                    this.EveryDayMaxNoField = value;
                    this.RaisePropertyChanged("EveryDayMaxNo");
                }
            }
        }

        /// <summary>
        /// 有效日期
        /// </summary>
        [DataMember]
        public System.DateTime ExpiryDate
        {
            get { return this.ExpiryDateField; }
            set
            {
                if ((this.ExpiryDateField.Equals(value) != true))
                {
                    this.ExpiryDateField = value;
                    this.RaisePropertyChanged("ExpiryDate");
                }
            }
        }

        /// <summary>
        /// 底部文字
        /// </summary>
        [DataMember]
        public string FooterText
        {
            get { return this.FooterTextField; }
            set
            {
                if ((object.ReferenceEquals(this.FooterTextField, value) != true))
                {
                    this.FooterTextField = value;
                    this.RaisePropertyChanged("FooterText");
                }
            }
        }

        /// <summary>
        /// 头部文字
        /// </summary>
        [DataMember]
        public string HeadText
        {
            get { return this.HeadTextField; }
            set
            {
                if ((object.ReferenceEquals(this.HeadTextField, value) != true))
                {
                    this.HeadTextField = value;
                    this.RaisePropertyChanged("HeadText");
                }
            }
        }

        /// <summary>
        /// 主表自增索引
        /// </summary>
        [DataMember]
        public long MainID
        {
            get { return this.MainIDField; }
            set
            {
                if ((this.MainIDField.Equals(value) != true))
                {
                    this.MainIDField = value;
                    this.RaisePropertyChanged("MainID");
                }
            }
        }

        /// <summary>
        /// 最大打印份数
        /// </summary>
        [DataMember]
        public int MaxNo
        {
            get { return this.MaxNoField; }
            set
            {
                if ((this.MaxNoField.Equals(value) != true))
                {
                    this.MaxNoField = value;
                    this.RaisePropertyChanged("MaxNo");
                }
            }
        }

        /// <summary>
        /// 操作Id
        /// </summary>
        [DataMember]
        public int OperID
        {
            get { return this.OperIDField; }
            set
            {
                if ((this.OperIDField.Equals(value) != true))
                {
                    this.OperIDField = value;
                    this.RaisePropertyChanged("OperID");
                }
            }
        }

        /// <summary>
        /// 打印电脑名
        /// </summary>
        [DataMember]
        public string PrintPCName
        {
            get { return this.PrintPCNameField; }
            set
            {
                if ((object.ReferenceEquals(this.PrintPCNameField, value) != true))
                {
                    this.PrintPCNameField = value;
                    this.RaisePropertyChanged("PrintPCName");
                }
            }
        }

        /// <summary>
        /// 打印时间
        /// </summary>
        [DataMember]
        public System.DateTime PrintTime
        {
            get { return this.PrintTimeField; }
            set
            {
                if ((this.PrintTimeField.Equals(value) != true))
                {
                    this.PrintTimeField = value;
                    this.RaisePropertyChanged("PrintTime");
                }
            }
        }

        /// <summary>
        /// 是否使用
        /// </summary>
        [DataMember]
        public bool Used
        {
            get { return this.UsedField; }
            set
            {
                if ((this.UsedField.Equals(value) != true))
                {
                    this.UsedField = value;
                    this.RaisePropertyChanged("Used");
                }
            }
        }

        /// <summary>
        /// 优惠券使用次数
        /// </summary>
        [DataMember]
        public int UsageCount
        {
            get { return this.UsageCountField; }
            set
            {
                if ((this.UsageCountField.Equals(value) != true))
                {
                    this.UsageCountField = value;
                    this.RaisePropertyChanged("UsageCount");
                }
            }
        }

        /// <summary>
        /// 优惠现金上限
        /// </summary>
        [DataMember]
        public int MaxValue
        {
            get { return this.MaxValueField; }
            set
            {
                if ((this.MaxValueField.Equals(value) != true))
                {
                    this.MaxValueField = value;
                    this.RaisePropertyChanged("MaxValue");
                }
            }
        }

        [DataMember]
        public int PresentType
        {
            get { return this.PresentTypeField; }
            set
            {
                if ((this.PresentTypeField.Equals(value) != true))
                {
                    this.PresentTypeField = value;
                    this.RaisePropertyChanged("PresentType");
                }
            }
        }
    }

    [Serializable]
    [DataContract(Name = "CouponIssueResult", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Park.Coupon")]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [KnownType(typeof(CouponConditionModel))]
    public class CouponIssueResult : CouponModel
    {
        [OptionalField]
        private string CouponNumbersField;

        [OptionalField]
        private decimal DiscountAmountBalanceField;

        [OptionalField]
        private int DiscountTimeBalanceField;

        [OptionalField]
        private int IssueNumField;

        [DataMember]
        public string CouponNumbers
        {
            get
            {
                return this.CouponNumbersField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CouponNumbersField, value) != true))
                {
                    this.CouponNumbersField = value;
                    this.RaisePropertyChanged("CouponNumbers");
                }
            }
        }

        [DataMember]
        public decimal DiscountAmountBalance
        {
            get
            {
                return this.DiscountAmountBalanceField;
            }
            set
            {
                if ((this.DiscountAmountBalanceField.Equals(value) != true))
                {
                    this.DiscountAmountBalanceField = value;
                    this.RaisePropertyChanged("DiscountAmountBalance");
                }
            }
        }

        [DataMember]
        public int DiscountTimeBalance
        {
            get
            {
                return this.DiscountTimeBalanceField;
            }
            set
            {
                if ((this.DiscountTimeBalanceField.Equals(value) != true))
                {
                    this.DiscountTimeBalanceField = value;
                    this.RaisePropertyChanged("DiscountTimeBalance");
                }
            }
        }

        [DataMember]
        public int IssueNum
        {
            get
            {
                return this.IssueNumField;
            }
            set
            {
                if ((this.IssueNumField.Equals(value) != true))
                {
                    this.IssueNumField = value;
                    this.RaisePropertyChanged("IssueNum");
                }
            }
        }

        private List<CouponBarcode> BarcodesField;

        [DataMember]
        public List<CouponBarcode> Barcodes
        {
            get
            {
                return BarcodesField;
            }

            set
            {
                BarcodesField = value;
            }
        }
    }

    /// <summary>
    /// 优惠劵查询条件信息
    /// </summary>
    [Serializable]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThrough]
    [DataContract(Name = "CouponConditionModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Coupon")]
    public class CouponConditionModel : CouponIssueResult
    {

        [OptionalField]
        private System.DateTime ExpiryDateBeginField;

        [OptionalField]
        private System.DateTime ExpiryDateEndField;


        [OptionalField]
        private System.DateTime PrintTimeBeginField;

        [OptionalField]
        private System.DateTime PrintTimeEndField;

        [OptionalField]
        private string AutoIDsField;

        [DataMember]
        public string AutoIDs
        {
            get
            {
                return this.AutoIDsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AutoIDsField, value) != true))
                {
                    this.AutoIDsField = value;
                    this.RaisePropertyChanged("AutoIDs");
                }
            }
        }

        [DataMember]
        public System.DateTime ExpiryDateBegin
        {
            get
            {
                return this.ExpiryDateBeginField;
            }
            set
            {
                if ((this.ExpiryDateBeginField.Equals(value) != true))
                {
                    this.ExpiryDateBeginField = value;
                    this.RaisePropertyChanged("ExpiryDateBegin");
                }
            }
        }

        [DataMember]
        public System.DateTime ExpiryDateEnd
        {
            get
            {
                return this.ExpiryDateEndField;
            }
            set
            {
                if ((this.ExpiryDateEndField.Equals(value) != true))
                {
                    this.ExpiryDateEndField = value;
                    this.RaisePropertyChanged("ExpiryDateEnd");
                }
            }
        }

        [DataMember]
        public System.DateTime PrintTimeBegin
        {
            get
            {
                return this.PrintTimeBeginField;
            }
            set
            {
                if ((this.PrintTimeBeginField.Equals(value) != true))
                {
                    this.PrintTimeBeginField = value;
                    this.RaisePropertyChanged("PrintTimeBegin");
                }
            }
        }

        [DataMember]
        public System.DateTime PrintTimeEnd
        {
            get
            {
                return this.PrintTimeEndField;
            }
            set
            {
                if ((this.PrintTimeEndField.Equals(value) != true))
                {
                    this.PrintTimeEndField = value;
                    this.RaisePropertyChanged("PrintTimeEnd");
                }
            }
        }
    }
}

using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Runtime.Serialization;
namespace tordenia.CATone.WSModel
{
    [Serializable]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [KnownType(typeof(CardBindModel))]
    [DebuggerStepThrough]
    [DataContract(Name = "CardTypeInfo", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Card")]
    public class CardTypeInfo : ResultData
    {
        [OptionalField]
        private ParkCardType CardTypeField;

        [OptionalField]
        private string CardTypeDescField;

        [OptionalField]
        private string CardTypeNameField;

        [DataMember]
        public ParkCardType CardType
        {
            get { return CardTypeField; }
            set
            {
                if ((CardTypeField.Equals(value) != true))
                {
                    CardTypeField = value;
                    this.RaisePropertyChanged("CardType");
                }
            }
        }

        [DataMember]  
        public string CardTypeDesc
        {
            get { return this.CardTypeDescField; }
            set
            {
                if ((object.ReferenceEquals(this.CardTypeDescField, value) != true))
                {
                    this.CardTypeDescField = value;
                    this.RaisePropertyChanged("CardTypeDesc");
                }
            }
        }

        [DataMember]  
        public string CardTypeName
        {
            get { return this.CardTypeNameField; }
            set
            {
                if ((object.ReferenceEquals(this.CardTypeNameField, value) != true))
                {
                    this.CardTypeNameField = value;
                    this.RaisePropertyChanged("CardTypeName");
                }
            }
        }
    }

    /// <summary>
    /// 卡与第三方平台绑定
    /// </summary>
    [Serializable]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThrough]
    [DataContract(Name = "CardBindModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Card")]
    public class CardBindModel : CardTypeInfo
    {
        [OptionalField]
        private int AreaIdField;

        [OptionalField]
        private string AuthMobileField;

        [OptionalField]
        private string AuthPasswordField;

        [OptionalField]
        private CardAuthType AuthTypeField;

        [OptionalField]
        private CatCardFuncType CardFuncTypeField;

        [OptionalField]
        private string CardNoField;

        [OptionalField]
        private System.DateTime CreateDateField;

        [OptionalField]
        private string LicensePlateField;

        [OptionalField]
        private System.DateTime UpdateDateField;

        [OptionalField]
        private int UserIdField;

        /// <summary>
        /// 二级区域Id
        /// </summary>
        [DataMember]
        public int AreaId
        {
            get { return this.AreaIdField; }
            set
            {
                if ((this.AreaIdField.Equals(value) != true))
                {
                    this.AreaIdField = value;
                    this.RaisePropertyChanged("AreaId");
                }
            }
        }

        /// <summary>
        /// 关联手机
        /// </summary>
        [DataMember]
        public string AuthMobile
        {
            get { return this.AuthMobileField; }
            set
            {
                if ((object.ReferenceEquals(this.AuthMobileField, value) != true))
                {
                    this.AuthMobileField = value;
                    this.RaisePropertyChanged("AuthMobile");
                }
            }
        }

        /// <summary>
        /// 关联手机密码
        /// </summary>
        [DataMember]
        public string AuthPassword
        {
            get { return this.AuthPasswordField; }
            set
            {
                if ((object.ReferenceEquals(this.AuthPasswordField, value) != true))
                {
                    this.AuthPasswordField = value;
                    this.RaisePropertyChanged("AuthPassword");
                }
            }
        }

        /// <summary>
        /// 关联类型
        /// </summary>
        [DataMember]
        public CardAuthType AuthType
        {
            get { return this.AuthTypeField; }
            set
            {
                if ((this.AuthTypeField.Equals(value) != true))
                {
                    this.AuthTypeField = value;
                    this.RaisePropertyChanged("AuthType");
                }
            }
        }

        [DataMember]
        public CatCardFuncType CardFuncType
        {
            get { return this.CardFuncTypeField; }
            set
            {
                if ((this.CardFuncTypeField.Equals(value) != true))
                {
                    this.CardFuncTypeField = value;
                    this.RaisePropertyChanged("CardFuncType");
                }
            }
        }

        /// <summary>
        /// 内卡卡号
        /// </summary>
        [DataMember]
        public string CardNo
        {
            get { return this.CardNoField; }
            set
            {
                if ((object.ReferenceEquals(this.CardNoField, value) != true))
                {
                    this.CardNoField = value;
                    this.RaisePropertyChanged("CardNo");
                }
            }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        [DataMember]
        public System.DateTime CreateDate
        {
            get { return this.CreateDateField; }
            set
            {
                if ((this.CreateDateField.Equals(value) != true))
                {
                    this.CreateDateField = value;
                    this.RaisePropertyChanged("CreateDate");
                }
            }
        }

        [DataMember]
        public string BindKey
        {
            get { return AreaId + "-" + CardNo; }
            set {}
        }


        [DataMember]
        public string LicensePlate
        {
            get { return this.LicensePlateField; }
            set
            {
                if ((object.ReferenceEquals(this.LicensePlateField, value) != true))
                {
                    this.LicensePlateField = value;
                    this.RaisePropertyChanged("LicensePlate");
                }
            }
        }

        /// <summary>
        /// 更新时间
        /// </summary>
        [DataMember]
        public System.DateTime UpdateDate
        {
            get { return this.UpdateDateField; }
            set
            {
                if ((this.UpdateDateField.Equals(value) != true))
                {
                    this.UpdateDateField = value;
                    this.RaisePropertyChanged("UpdateDate");
                }
            }
        }

        /// <summary>
        /// 操作员Id
        /// </summary>
        [DataMember]
        public int UserId
        {
            get { return this.UserIdField; }
            set
            {
                if ((this.UserIdField.Equals(value) != true))
                {
                    this.UserIdField = value;
                    this.RaisePropertyChanged("UserId");
                }
            }
        }
    }  
}

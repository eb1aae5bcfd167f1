using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.IO;
using tordenia.Util;

namespace tordenia.CATone.WSModel
{
    [Serializable]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThrough]
    [DataContract(Name = "PaymentConfigModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Park.Area")]
    public class PaymentConfigModel : ResultData, INotifyPropertyChanged
    {
        [OptionalField]
        private int AreaIDField;

        [OptionalField]
        private System.DateTime CreateDateField;

        [OptionalField]
        private int CreateOperIDField;

        [OptionalField]
        private string PartnerIDField;

        [OptionalField]
        private string PartnerKeyField;

        [OptionalField]
        private string PayAccountField;

        [OptionalField]
        private PayAtType PayAtField;

        [OptionalField]
        private string PaySysPublicKeyField;

        [OptionalField]
        private PayType PaySystemField;

        [OptionalField]
        private string PrivateRsaKeyField;

        [OptionalField]
        private string PublicRsaKeyField;

        [OptionalField]
        private System.DateTime UpdateDateField;

        [OptionalField]
        private int UpdateOperIDField;

        [OptionalField]
        private bool Option1Field;

        [OptionalField]
        private bool Option2Field;

        [OptionalField]
        private string Option3Field;

        [OptionalField]
        private string Option4Field;

        [OptionalField]
        private string Option5Field;

        [OptionalField]
        private int Option6Field;

        [OptionalField]
        private int SignTypeField;

        [OptionalField]
        private int VersionField;

        [OptionalField]
        private bool IsEnabledField;

        [OptionalField]
        private decimal SettlementRateField;

        [OptionalField]
        private string AppIDField;

        [OptionalField]
        private string CertFileField;

        [OptionalField]
        private string CertFilePswField;

        [OptionalField]
        private int NopswPayPriorityField;

        /// <summary>
        /// 中行签名证书路径
        /// </summary>
        public string BocSignCertPath
        {
            get {
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BocCerts", AreaID.ToString(),PrivateRsaKey); 
            }
        }

        /// <summary>
        /// 中行验签证书路径
        /// </summary>
        public string BocVerifyCertPath
        {
            get
            {
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BocCerts", AreaID.ToString(), CertFile);
            }
        }


        public string AlipaySignType { 
            get 
            {
                string _signType = null;
                switch (SignType)
                {
                    default: _signType = Config.Get("alipay.SignType");
                            if (string.IsNullOrEmpty(_signType))
                                _signType = "RSA";
                            break;
                    case 1: _signType = "RSA2";
                            break;
                }
                return _signType;
            }
        }

        public string AlipayAppID
        {
            get 
            {
                return string.IsNullOrEmpty(AppID) ? Config.Get("alipay.fuwu.AppID") : AppID;
            }
        }

        [DataMember]
        public int NopswPayPriority
        {
            get
            {
                return this.NopswPayPriorityField;
            }
            set
            {
                if ((this.NopswPayPriorityField.Equals(value) != true))
                {
                    this.NopswPayPriorityField = value;
                    this.RaisePropertyChanged("NopswPayPriority");
                }
            }
        }

        /// <summary>
        /// 二级区域Id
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

        [DataMember]
        public System.DateTime CreateDate
        {
            get
            {
                return this.CreateDateField;
            }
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
        public int CreateOperID
        {
            get
            {
                return this.CreateOperIDField;
            }
            set
            {
                if ((this.CreateOperIDField.Equals(value) != true))
                {
                    this.CreateOperIDField = value;
                    this.RaisePropertyChanged("CreateOperID");
                }
            }
        }

        /// <summary>
        ///支付平台合作伙伴ID
        /// </summary>
        [DataMember]
        public string PartnerID
        {
            get
            {
                return this.PartnerIDField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PartnerIDField, value) != true))
                {
                    this.PartnerIDField = value;
                    this.RaisePropertyChanged("PartnerID");
                }
            }
        }

        /// <summary>
        /// 用于生成支付平台签名的key
        /// </summary>
        [DataMember]
        public string PartnerKey
        {
            get
            {
                return this.PartnerKeyField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PartnerKeyField, value) != true))
                {
                    this.PartnerKeyField = value;
                    this.RaisePropertyChanged("PartnerKey");
                }
            }
        }

        /// <summary>
        /// 收款账户
        /// </summary>
        [DataMember]
        public string PayAccount
        {
            get
            {
                return this.PayAccountField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PayAccountField, value) != true))
                {
                    this.PayAccountField = value;
                    this.RaisePropertyChanged("PayAccount");
                }
            }
        }

        [DataMember]
        public PayAtType PayAt
        {
            get
            {
                return this.PayAtField;
            }
            set
            {
                if ((this.PayAtField.Equals(value) != true))
                {
                    this.PayAtField = value;
                    this.RaisePropertyChanged("PayAt");
                }
            }
        }

        /// <summary>
        /// 支付平台公钥
        /// </summary>
        [DataMember]
        public string PaySysPublicKey
        {
            get
            {
                return this.PaySysPublicKeyField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PaySysPublicKeyField, value) != true))
                {
                    this.PaySysPublicKeyField = value;
                    this.RaisePropertyChanged("PaySysPublicKey");
                }
            }
        }

        [DataMember]
        public PayType PaySystem
        {
            get
            {
                return this.PaySystemField;
            }
            set
            {
                if ((this.PaySystemField.Equals(value) != true))
                {
                    this.PaySystemField = value;
                    this.RaisePropertyChanged("PaySystem");
                }
            }
        }

        /// <summary>
        /// 商户的RSA私钥
        /// </summary>
        [DataMember]
        public string PrivateRsaKey
        {
            get
            {
                return this.PrivateRsaKeyField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PrivateRsaKeyField, value) != true))
                {
                    this.PrivateRsaKeyField = value;
                    this.RaisePropertyChanged("PrivateRsaKey");
                }
            }
        }

        /// <summary>
        /// 商户的RSA公钥
        /// </summary>
        [DataMember]
        public string PublicRsaKey
        {
            get
            {
                return this.PublicRsaKeyField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PublicRsaKeyField, value) != true))
                {
                    this.PublicRsaKeyField = value;
                    this.RaisePropertyChanged("PublicRsaKey");
                }
            }
        }

        [DataMember]
        public System.DateTime UpdateDate
        {
            get
            {
                return this.UpdateDateField;
            }
            set
            {
                if ((this.UpdateDateField.Equals(value) != true))
                {
                    this.UpdateDateField = value;
                    this.RaisePropertyChanged("UpdateDate");
                }
            }
        }

        [DataMember]
        public int UpdateOperID
        {
            get
            {
                return this.UpdateOperIDField;
            }
            set
            {
                if ((this.UpdateOperIDField.Equals(value) != true))
                {
                    this.UpdateOperIDField = value;
                    this.RaisePropertyChanged("UpdateOperID");
                }
            }
        }

        [DataMember]
        public bool Option1
        {
            get
            {
                return this.Option1Field;
            }
            set
            {
                if ((this.Option1Field.Equals(value) != true))
                {
                    this.Option1Field = value;
                    this.RaisePropertyChanged("Option1");
                }
            }
        }

        [DataMember]
        public bool Option2
        {
            get
            {
                return this.Option2Field;
            }
            set
            {
                if ((this.Option2Field.Equals(value) != true))
                {
                    this.Option2Field = value;
                    this.RaisePropertyChanged("Option2");
                }
            }
        }

        [DataMember]
        public string Option3
        {
            get
            {
                return this.Option3Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.Option3Field, value) != true))
                {
                    this.Option3Field = value;
                    this.RaisePropertyChanged("Option3");
                }
            }
        }

        [DataMember]
        public string Option4
        {
            get
            {
                return this.Option4Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.Option4Field, value) != true))
                {
                    this.Option4Field = value;
                    this.RaisePropertyChanged("Option4");
                }
            }
        }

        [DataMember]
        public string Option5
        {
            get
            {
                return this.Option5Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.Option5Field, value) != true))
                {
                    this.Option5Field = value;
                    this.RaisePropertyChanged("Option5");
                }
            }
        }

        [DataMember]
        public int Option6
        {
            get
            {
                return this.Option6Field;
            }
            set
            {
                if ((this.Option6Field.Equals(value) != true))
                {
                    this.Option6Field = value;
                    this.RaisePropertyChanged("Option6");
                }
            }
        }

        [DataMember]
        public int SignType
        {
            get
            {
                return this.SignTypeField;
            }
            set
            {
                if ((this.SignTypeField.Equals(value) != true))
                {
                    this.SignTypeField = value;
                    this.RaisePropertyChanged("SignType");
                }
            }
        }

        [DataMember]
        public int Version
        {
            get
            {
                return this.VersionField;
            }
            set
            {
                if ((this.VersionField.Equals(value) != true))
                {
                    this.VersionField = value;
                    this.RaisePropertyChanged("Version");
                }
            }
        }

        [DataMember]
        public string AppID
        {
            get { return this.AppIDField; }
            set
            {
                if ((object.ReferenceEquals(this.AppIDField, value) != true))
                {
                    this.AppIDField = value;
                    this.RaisePropertyChanged("AppID");
                }
            }
        }

        [DataMember]
        public string CertFile
        {
            get { return this.CertFileField; }
            set
            {
                if ((object.ReferenceEquals(this.CertFileField, value) != true))
                {
                    this.CertFileField = value;
                    this.RaisePropertyChanged("CertFile");
                }
            }
        }

        [DataMember]
        public string CertFilePsw
        {
            get { return this.CertFilePswField; }
            set
            {
                if ((object.ReferenceEquals(this.CertFilePswField, value) != true))
                {
                    this.CertFilePswField = value;
                    this.RaisePropertyChanged("CertFilePsw");
                }
            }
        }

        [DataMember]
        public bool IsEnabled
        {
            get
            {
                return this.IsEnabledField;
            }
            set
            {
                if ((this.IsEnabledField.Equals(value) != true))
                {
                    this.IsEnabledField = value;
                    this.RaisePropertyChanged("IsEnabled");
                }
            }
        }

        [DataMember]
        public decimal SettlementRate
        {
            get
            {
                return this.SettlementRateField;
            }
            set
            {
                if ((this.SettlementRateField.Equals(value) != true))
                {
                    this.SettlementRateField = value;
                    this.RaisePropertyChanged("SettlementRate");
                }
            }
        }
    }
}

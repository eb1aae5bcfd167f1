using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace tordenia.CATone.WSModel
{
    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[DataContract(Name = "EInvoiceAccountModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Park.Area")]
    public class EInvoiceAccountModel : ResultData
    {
        [OptionalField]
        private string AccountField;
        [OptionalField]
        private int AreaIDField;
        [OptionalField]
        private decimal ParkTaxRateField;
        [OptionalField]
        private string ParkGoodsCodeField;
        [OptionalField]
        private string ParkGoodsNameField;
        [OptionalField]
        private string PasswordField;
        [OptionalField]
        private int PlatformTypeField;
        [OptionalField]
        private int TaxDiskTypeField;
        [OptionalField]
        private string TaxNoVersionField;
        [OptionalField]
        private string SoldNameField;
        [OptionalField]
        private string SoldAddressField;
        [OptionalField]
        private string SoldTelField;
        [OptionalField]
        private string SoldBankField;
        [OptionalField]
        private string SoldBankAccountField;
        [OptionalField]
        private string KprField;
        [OptionalField]
        private string SkrField;
        [OptionalField]
        private string FhrField;
        [OptionalField]
        private string TerminalCodeField;
        [OptionalField]
        private int EInvoicePollingTimesField;
        [OptionalField]
        private int EInvoicePollingIntervalField;
        [OptionalField]
        private string ServerCertFileField;
        [OptionalField]
        private string ServerCertFilePswField;
        [OptionalField]
        private string ClientCertFileField;
        [OptionalField]
        private string ClientCertFilePswField;
        [OptionalField]
        private bool EnableRemainRemindField;
        [OptionalField]
        private bool EnableInvoiceRedField;
        [OptionalField]
        private int RemainNumberField;
        [OptionalField]
        private int RemindNumberField;
        [OptionalField]
        private string RemindMobileField;
        [OptionalField]
        private string RemindUserIDField;
        [OptionalField]
        private string MsgSrcField;
        [OptionalField]
        private string NotifyUrlField;
        [OptionalField]
        private string RealPropertyAddressField;
        [OptionalField]
        private string DetailAddressField;
        [OptionalField]
        private int CrossCityFlagField;
        [OptionalField]
        private int UnitField;
        [OptionalField]
        private int FavouredPolicyFlagField;
        [OptionalField]
        private string AppKeyField;
        [OptionalField]
        private string AppSecretField;
        [OptionalField]
        private string AccessTokenField;
        [OptionalField]
        private int ExtensionNumberField;
        [OptionalField]
        private int BusinessModelField;
        [OptionalField]
        private int SpecificFactorField;
        [OptionalField]
        private int ZeroTaxFlagField;
        [OptionalField]
        private string AppPreField;
        [OptionalField]
        private string PublicKeyField;
        [OptionalField]
        private string PrivateKeyField;

        [DataMember]
        public string Account
        {
            get
            {
                return this.AccountField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AccountField, value) != true))
                {
                    this.AccountField = value;
                    this.RaisePropertyChanged("Account");
                }
            }
        }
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
        public decimal ParkTaxRate
        {
            get
            {
                return this.ParkTaxRateField;
            }
            set
            {
                if ((this.ParkTaxRateField.Equals(value) != true))
                {
                    this.ParkTaxRateField = value;
                    this.RaisePropertyChanged("ParkTaxRate");
                }
            }
        }

        [DataMember]
        public string ParkGoodsCode
        {
            get
            {
                return this.ParkGoodsCodeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ParkGoodsCodeField, value) != true))
                {
                    this.ParkGoodsCodeField = value;
                    this.RaisePropertyChanged("ParkGoodsCode");
                }
            }
        }

        [DataMember]
        public string ParkGoodsName
        {
            get
            {
                return this.ParkGoodsNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ParkGoodsNameField, value) != true))
                {
                    this.ParkGoodsNameField = value;
                    this.RaisePropertyChanged("ParkGoodsName");
                }
            }
        }

        [DataMember]
        public string Password
        {
            get
            {
                return this.PasswordField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PasswordField, value) != true))
                {
                    this.PasswordField = value;
                    this.RaisePropertyChanged("Password");
                }
            }
        }
        [DataMember]
        public int PlatformType
        {
            get
            {
                return this.PlatformTypeField;
            }
            set
            {
                if ((this.PlatformTypeField.Equals(value) != true))
                {
                    this.PlatformTypeField = value;
                    this.RaisePropertyChanged("PlatformType");
                }
            }
        }
        [DataMember]
        public int TaxDiskType
        {
            get
            {
                return this.TaxDiskTypeField;
            }
            set
            {
                if ((this.TaxDiskTypeField.Equals(value) != true))
                {
                    this.TaxDiskTypeField = value;
                    this.RaisePropertyChanged("TaxDiskType");
                }
            }
        }

        [DataMember]
        public string TaxNoVersion
        {
            get
            {
                return this.TaxNoVersionField;
            }

            set
            {
                if (value != this.TaxNoVersionField)
                {
                    this.TaxNoVersionField = value;
                    this.RaisePropertyChanged("TaxNoVersion");
                }
            }
        }

        [DataMember]
        public string SoldName
        {
            get
            {
                return this.SoldNameField;
            }

            set
            {
                if (value != this.SoldNameField)
                {
                    this.SoldNameField = value;
                    this.RaisePropertyChanged("SoldName");
                }
            }
        }
        [DataMember]
        public string SoldAddress
        {
            get
            {
                return this.SoldAddressField;
            }

            set
            {
                if (value != this.SoldAddressField)
                {
                    this.SoldAddressField = value;
                    this.RaisePropertyChanged("SoldAddress");
                }
            }
        }

        [DataMember]
        public string SoldTel
        {
            get
            {
                return this.SoldTelField;
            }

            set
            {
                if (value != this.SoldTelField)
                {
                    this.SoldTelField = value;
                    this.RaisePropertyChanged("SoldTel");
                }
            }
        }
        [DataMember]
        public string SoldBank
        {
            get
            {
                return this.SoldBankField;
            }

            set
            {
                if (value != this.SoldBankField)
                {
                    this.SoldBankField = value;
                    this.RaisePropertyChanged("SoldBank");
                }
            }
        }
        [DataMember]
        public string SoldBankAccount
        {
            get
            {
                return this.SoldBankAccountField;
            }

            set
            {
                if (value != this.SoldBankAccountField)
                {
                    this.SoldBankAccountField = value;
                    this.RaisePropertyChanged("SoldBankAccount");
                }
            }
        }
        [DataMember]
        public string Kpr
        {
            get
            {
                return this.KprField;
            }

            set
            {
                if (value != this.KprField)
                {
                    this.KprField = value;
                    this.RaisePropertyChanged("Kpr");
                }
            }
        }
        [DataMember]
        public string Skr
        {
            get
            {
                return this.SkrField;
            }

            set
            {
                if (value != this.SkrField)
                {
                    this.SkrField = value;
                    this.RaisePropertyChanged("Skr");
                }
            }
        }
        [DataMember]
        public string Fhr
        {
            get
            {
                return this.FhrField;
            }

            set
            {
                if (value != this.FhrField)
                {
                    this.FhrField = value;
                    this.RaisePropertyChanged("Fhr");
                }
            }
        }
        [DataMember]
        public string TerminalCode
        {
            get
            {
                return this.TerminalCodeField;
            }

            set
            {
                if (value != this.TerminalCodeField)
                {
                    this.TerminalCodeField = value;
                    this.RaisePropertyChanged("TerminalCode");
                }
            }
        }

        [DataMember]
        public string ServerCertFile
        {
            get
            {
                return this.ServerCertFileField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ServerCertFileField, value) != true))
                {
                    this.ServerCertFileField = value;
                    this.RaisePropertyChanged("ServerCertFile");
                }
            }
        }

        [DataMember]
        public string ServerCertFilePsw
        {
            get
            {
                return this.ServerCertFilePswField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ServerCertFilePswField, value) != true))
                {
                    this.ServerCertFilePswField = value;
                    this.RaisePropertyChanged("ServerCertFilePsw");
                }
            }
        }

        [DataMember]
        public string ClientCertFile
        {
            get
            {
                return this.ClientCertFileField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ClientCertFileField, value) != true))
                {
                    this.ClientCertFileField = value;
                    this.RaisePropertyChanged("ClientCertFile");
                }
            }
        }

        [DataMember]
        public string ClientCertFilePsw
        {
            get
            {
                return this.ClientCertFilePswField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ClientCertFilePswField, value) != true))
                {
                    this.ClientCertFilePswField = value;
                    this.RaisePropertyChanged("ClientCertFilePsw");
                }
            }
        }

        [DataMember]
        public bool EnableRemainRemind
        {
            get
            {
                return this.EnableRemainRemindField;
            }
            set
            {
                if ((this.EnableRemainRemindField.Equals(value) != true))
                {
                    this.EnableRemainRemindField = value;
                    this.RaisePropertyChanged("EnableRemainRemind");
                }
            }
        }

        [DataMember]
        public bool EnableInvoiceRed
        {
            get
            {
                return this.EnableInvoiceRedField;
            }
            set
            {
                if ((this.EnableInvoiceRedField.Equals(value) != true))
                {
                    this.EnableInvoiceRedField = value;
                    this.RaisePropertyChanged("EnableInvoiceRed");
                }
            }
        }

        [DataMember]
        public int RemainNumber
        {
            get
            {
                return this.RemainNumberField;
            }
            set
            {
                if ((this.RemainNumberField.Equals(value) != true))
                {
                    this.RemainNumberField = value;
                    this.RaisePropertyChanged("RemainNumber");
                }
            }
        }
        [DataMember]
        public int RemindNumber
        {
            get
            {
                return this.RemindNumberField;
            }
            set
            {
                if ((this.RemindNumberField.Equals(value) != true))
                {
                    this.RemindNumberField = value;
                    this.RaisePropertyChanged("RemindNumber");
                }
            }
        }

        [DataMember]
        public string RemindMobile
        {
            get
            {
                return this.RemindMobileField;
            }
            set
            {
                if ((object.ReferenceEquals(this.RemindMobileField, value) != true))
                {
                    this.RemindMobileField = value;
                    this.RaisePropertyChanged("RemindMobile");
                }
            }
        }
        [DataMember]
        public string RemindUserID
        {
            get
            {
                return this.RemindUserIDField;
            }
            set
            {
                if ((object.ReferenceEquals(this.RemindUserIDField, value) != true))
                {
                    this.RemindUserIDField = value;
                    this.RaisePropertyChanged("RemindUserID");
                }
            }
        }

        [DataMember]
        public string MsgSrc
        {
            get
            {
                return this.MsgSrcField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MsgSrcField, value) != true))
                {
                    this.MsgSrcField = value;
                    this.RaisePropertyChanged("MsgSrc");
                }
            }
        }
        [DataMember]
        public string NotifyUrl
        {
            get
            {
                return this.NotifyUrlField;
            }
            set
            {
                if ((object.ReferenceEquals(this.NotifyUrlField, value) != true))
                {
                    this.NotifyUrlField = value;
                    this.RaisePropertyChanged("NotifyUrl");
                }
            }
        }

        [DataMember]
        public int EInvoicePollingTimes
        {
            get
            {
                return this.EInvoicePollingTimesField;
            }
            set
            {
                if ((this.EInvoicePollingTimesField == value) != true)
                {
                    this.EInvoicePollingTimesField = value;
                    this.RaisePropertyChanged("EInvoicePollingTimes");
                }
            }
        }

        [DataMember]
        public int EInvoicePollingInterval
        {
            get
            {
                return this.EInvoicePollingIntervalField;
            }
            set
            {
                if ((this.EInvoicePollingIntervalField == value) != true)
                {
                    this.EInvoicePollingIntervalField = value;
                    this.RaisePropertyChanged("EInvoicePollingInterval");
                }
            }
        }

        [DataMember]
        public string RealPropertyAddress
        {
            get
            {
                return this.RealPropertyAddressField;
            }
            set
            {
                if ((object.ReferenceEquals(this.RealPropertyAddressField, value) != true))
                {
                    this.RealPropertyAddressField = value;
                    this.RaisePropertyChanged("RealPropertyAddress");
                }
            }
        }

        [DataMember]
        public string DetailAddress
        {
            get
            {
                return this.DetailAddressField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DetailAddressField, value) != true))
                {
                    this.DetailAddressField = value;
                    this.RaisePropertyChanged("DetailAddress");
                }
            }
        }
        [DataMember]
        public int CrossCityFlag
        {
            get
            {
                return this.CrossCityFlagField;
            }
            set
            {
                if ((this.CrossCityFlagField.Equals(value) != true))
                {
                    this.CrossCityFlagField = value;
                    this.RaisePropertyChanged("CrossCityFlag");
                }
            }
        }

        [DataMember]
        public int Unit
        {
            get
            {
                return this.UnitField;
            }
            set
            {
                if ((this.UnitField.Equals(value) != true))
                {
                    this.UnitField = value;
                    this.RaisePropertyChanged("Unit");
                }
            }
        }

        [DataMember]
        public int FavouredPolicyFlag
        {
            get
            {
                return this.FavouredPolicyFlagField;
            }
            set
            {
                if ((this.FavouredPolicyFlagField.Equals(value) != true))
                {
                    this.FavouredPolicyFlagField = value;
                    this.RaisePropertyChanged("FavouredPolicyFlag");
                }
            }
        }

        [DataMember]
        public string AppKey
        {
            get
            {
                return this.AppKeyField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AppKeyField, value) != true))
                {
                    this.AppKeyField = value;
                    this.RaisePropertyChanged("AppKey");
                }
            }
        }

        [DataMember]
        public string AppSecret
        {
            get
            {
                return this.AppSecretField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AppSecretField, value) != true))
                {
                    this.AppSecretField = value;
                    this.RaisePropertyChanged("AppSecret");
                }
            }
        }

        [DataMember]
        public string AccessToken
        {
            get
            {
                return this.AccessTokenField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AccessTokenField, value) != true))
                {
                    this.AccessTokenField = value;
                    this.RaisePropertyChanged("AccessToken");
                }
            }
        }

        [DataMember]
        public int ExtensionNumber
        {
            get
            {
                return this.ExtensionNumberField;
            }
            set
            {
                if ((this.ExtensionNumberField.Equals(value) != true))
                {
                    this.ExtensionNumberField = value;
                    this.RaisePropertyChanged("ExtensionNumber");
                }
            }
        }

        [DataMember]
        public int BusinessModel
        {
            get
            {
                return this.BusinessModelField;
            }
            set
            {
                if ((this.BusinessModelField.Equals(value) != true))
                {
                    this.BusinessModelField = value;
                    this.RaisePropertyChanged("BusinessModel");
                }
            }
        }

        [DataMember]
        public int SpecificFactor
        {
            get
            {
                return this.SpecificFactorField;
            }
            set
            {
                if ((this.SpecificFactorField.Equals(value) != true))
                {
                    this.SpecificFactorField = value;
                    this.RaisePropertyChanged("SpecificFactor");
                }
            }
        }

        [DataMember]
        public int ZeroTaxFlag
        {
            get
            {
                return this.ZeroTaxFlagField;
            }
            set
            {
                if ((this.ZeroTaxFlagField.Equals(value) != true))
                {
                    this.ZeroTaxFlagField = value;
                    this.RaisePropertyChanged("ZeroTaxFlag");
                }
            }
        }

        [DataMember]
        public string AppPre
        {
            get
            {
                return this.AppPreField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AppPreField, value) != true))
                {
                    this.AppPreField = value;
                    this.RaisePropertyChanged("AppPre");
                }
            }
        }
        [DataMember]
        public string PublicKey
        {
            get
            {
                return this.PublicKeyField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PublicKeyField, value) != true))
                {
                    this.PublicKeyField = value;
                    this.RaisePropertyChanged("PublicKey");
                }
            }
        }
        [DataMember]
        public string PrivateKey
        {
            get
            {
                return this.PrivateKeyField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PrivateKeyField, value) != true))
                {
                    this.PrivateKeyField = value;
                    this.RaisePropertyChanged("PrivateKey");
                }
            }
        }
    }
}

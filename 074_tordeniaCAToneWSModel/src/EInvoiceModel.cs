namespace tordenia.CATone.WSModel {
    using System.Runtime.Serialization;

    /// <summary>
    /// 电子发票
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EInvoiceModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.Park.Invoice")]
    [System.SerializableAttribute()]
    public class EInvoiceModel : ResultData {

        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime CreateTimeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime CreateTimeEndField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime CreateTimeStartField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime OpenTimeEndField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime OpenTimeStartField;

        [System.Runtime.Serialization.OptionalField()]
        private string AccountField;

        [System.Runtime.Serialization.OptionalField()]
        private decimal AmountField;

        [System.Runtime.Serialization.OptionalField()]
        private int AreaIDField;

        [System.Runtime.Serialization.OptionalField()]
        private string EInvoiceCodeField;

        [System.Runtime.Serialization.OptionalField()]
        private long EInvoiceIDField;

        [System.Runtime.Serialization.OptionalField()]
        private string EInvoiceNumberField;

        [System.Runtime.Serialization.OptionalField()]
        private string EInvoiceTypeField;

        [System.Runtime.Serialization.OptionalField()]
        private string EmailField;

        [System.Runtime.Serialization.OptionalField()]
        private string GfdzdhField;

        [System.Runtime.Serialization.OptionalField()]
        private string GfmcField;

        [System.Runtime.Serialization.OptionalField()]
        private string GfnsrsbhField;

        [System.Runtime.Serialization.OptionalField()]
        private string GfyhmczhField;

        [System.Runtime.Serialization.OptionalField()]
        private EInvoiceGoodsModel[] GoodsListField;

        [System.Runtime.Serialization.OptionalField()]
        private string OrderNosField;

        [System.Runtime.Serialization.OptionalField()]
        private string LicensePlateField;

        [System.Runtime.Serialization.OptionalField()]
        private string OtherEInvoiceIDField;

        [System.Runtime.Serialization.OptionalField()]
        private string PhoneField;

        [System.Runtime.Serialization.OptionalField()]
        private int PlatformTypeField;

        [System.Runtime.Serialization.OptionalField()]
        private string RemarkField;

        [System.Runtime.Serialization.OptionalField()]
        private int StatusField;

        [System.Runtime.Serialization.OptionalField()]
        private int TaxDiskTypeField;

        [System.Runtime.Serialization.OptionalField()]
        private int TaxTypeField;

        [System.Runtime.Serialization.OptionalField()]
        private string URLField;

        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime UpdateTimeField;

        [System.Runtime.Serialization.OptionalField()]
        private int UserIDField;

        [System.Runtime.Serialization.OptionalField()]
        private int AdminUserIDField;

        [System.Runtime.Serialization.OptionalField()]
        private string XfnsrsbhField;

        [System.Runtime.Serialization.OptionalField()]
        private string XfmcField;

        [System.Runtime.Serialization.OptionalField()]
        private string WechatField;

        [System.Runtime.Serialization.OptionalField()]
        private string TaxNoVersionField;

        [System.Runtime.Serialization.OptionalField()]
        private string SoldAddressField;

        [System.Runtime.Serialization.OptionalField()]
        private string SoldTelField;

        [System.Runtime.Serialization.OptionalField()]
        private string SoldBankField;

        [System.Runtime.Serialization.OptionalField()]
        private string SoldBankAccountField;

        [System.Runtime.Serialization.OptionalField()]
        private string EInvoiceNoField;

        [System.Runtime.Serialization.OptionalField()]
        private string KprField;

        [System.Runtime.Serialization.OptionalField()]
        private string SkrField;

        [System.Runtime.Serialization.OptionalField()]
        private string FhrField;

        [System.Runtime.Serialization.OptionalField()]
        private string TerminalCodeField;

        [System.Runtime.Serialization.OptionalField()]
        private string ServerCertFileField;

        [System.Runtime.Serialization.OptionalField()]
        private string ServerCertFilePswField;

        [System.Runtime.Serialization.OptionalField()]
        private string ClientCertFileField;

        [System.Runtime.Serialization.OptionalField()]
        private string ClientCertFilePswField;

        [System.Runtime.Serialization.OptionalField()]
        private int NoticeResultField;

        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime NoticeTimeField;

        /// <summary>
        /// 客用户账号
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Account {
            get {
                return this.AccountField;
            }
            set {
                if ((object.ReferenceEquals(this.AccountField, value) != true)) {
                    this.AccountField = value;
                    this.RaisePropertyChanged("Account");
                }
            }
        }

        /// <summary>
        /// 发票总额
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Amount {
            get {
                return this.AmountField;
            }
            set {
                if ((this.AmountField.Equals(value) != true)) {
                    this.AmountField = value;
                    this.RaisePropertyChanged("Amount");
                }
            }
        }

        /// <summary>
        /// 车场ID
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AreaID {
            get {
                return this.AreaIDField;
            }
            set {
                if ((this.AreaIDField.Equals(value) != true)) {
                    this.AreaIDField = value;
                    this.RaisePropertyChanged("AreaID");
                }
            }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreateTime {
            get {
                return this.CreateTimeField;
            }
            set {
                if ((this.CreateTimeField.Equals(value) != true)) {
                    this.CreateTimeField = value;
                    this.RaisePropertyChanged("CreateTime");
                }
            }
        }

        /// <summary>
        /// 创建结束时间
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreateTimeEnd {
            get {
                return this.CreateTimeEndField;
            }
            set {
                if ((this.CreateTimeEndField.Equals(value) != true)) {
                    this.CreateTimeEndField = value;
                    this.RaisePropertyChanged("CreateTimeEnd");
                }
            }
        }

        /// <summary>
        /// 创建开始时间
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreateTimeStart {
            get {
                return this.CreateTimeStartField;
            }
            set {
                if ((this.CreateTimeStartField.Equals(value) != true)) {
                    this.CreateTimeStartField = value;
                    this.RaisePropertyChanged("CreateTimeStart");
                }
            }
        }

        /// <summary>
        /// 开票结束时间
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime OpenTimeEnd {
            get {
                return this.OpenTimeEndField;
            }
            set {
                if ((this.OpenTimeEndField.Equals(value) != true)) {
                    this.OpenTimeEndField = value;
                    this.RaisePropertyChanged("OpenTimeEnd");
                }
            }
        }

        /// <summary>
        /// 开票开始时间
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime OpenTimeStart {
            get {
                return this.OpenTimeStartField;
            }
            set {
                if ((this.OpenTimeStartField.Equals(value) != true)) {
                    this.OpenTimeStartField = value;
                    this.RaisePropertyChanged("OpenTimeStart");
                }
            }
        }

        /// <summary>
        /// 发票代码
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EInvoiceCode {
            get {
                return this.EInvoiceCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.EInvoiceCodeField, value) != true)) {
                    this.EInvoiceCodeField = value;
                    this.RaisePropertyChanged("EInvoiceCode");
                }
            }
        }

        /// <summary>
        /// 发票主键ID
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long EInvoiceID {
            get {
                return this.EInvoiceIDField;
            }
            set {
                if ((this.EInvoiceIDField.Equals(value) != true)) {
                    this.EInvoiceIDField = value;
                    this.RaisePropertyChanged("EInvoiceID");
                }
            }
        }

        /// <summary>
        /// 发票号码
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EInvoiceNumber {
            get {
                return this.EInvoiceNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.EInvoiceNumberField, value) != true)) {
                    this.EInvoiceNumberField = value;
                    this.RaisePropertyChanged("EInvoiceNumber");
                }
            }
        }

        /// <summary>
        /// 发票类型
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EInvoiceType {
            get {
                return this.EInvoiceTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.EInvoiceTypeField, value) != true)) {
                    this.EInvoiceTypeField = value;
                    this.RaisePropertyChanged("EInvoiceType");
                }
            }
        }

        /// <summary>
        /// 邮箱
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Email {
            get {
                return this.EmailField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailField, value) != true)) {
                    this.EmailField = value;
                    this.RaisePropertyChanged("Email");
                }
            }
        }

        /// <summary>
        /// 购方地址电话
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Gfdzdh {
            get {
                return this.GfdzdhField;
            }
            set {
                if ((object.ReferenceEquals(this.GfdzdhField, value) != true)) {
                    this.GfdzdhField = value;
                    this.RaisePropertyChanged("Gfdzdh");
                }
            }
        }

        /// <summary>
        /// 购方名称
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Gfmc {
            get {
                return this.GfmcField;
            }
            set {
                if ((object.ReferenceEquals(this.GfmcField, value) != true)) {
                    this.GfmcField = value;
                    this.RaisePropertyChanged("Gfmc");
                }
            }
        }

        /// <summary>
        /// 购方纳税人识别码
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Gfnsrsbh {
            get {
                return this.GfnsrsbhField;
            }
            set {
                if ((object.ReferenceEquals(this.GfnsrsbhField, value) != true)) {
                    this.GfnsrsbhField = value;
                    this.RaisePropertyChanged("Gfnsrsbh");
                }
            }
        }

        /// <summary>
        /// 购方银行账号
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Gfyhmczh {
            get {
                return this.GfyhmczhField;
            }
            set {
                if ((object.ReferenceEquals(this.GfyhmczhField, value) != true)) {
                    this.GfyhmczhField = value;
                    this.RaisePropertyChanged("Gfyhmczh");
                }
            }
        }

        /// <summary>
        /// 开票的商品列表
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public EInvoiceGoodsModel[] GoodsList {
            get {
                return this.GoodsListField;
            }
            set {
                if ((object.ReferenceEquals(this.GoodsListField, value) != true)) {
                    this.GoodsListField = value;
                    this.RaisePropertyChanged("GoodsList");
                }
            }
        }

        /// <summary>
        /// 订单流水号
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OrderNos {
            get {
                return this.OrderNosField;
            }
            set {
                if ((object.ReferenceEquals(this.OrderNosField, value) != true)) {
                    this.OrderNosField = value;
                    this.RaisePropertyChanged("OrderNos");
                }
            }
        }

        /// <summary>
        /// 订单车牌
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LicensePlate {
            get {
                return this.LicensePlateField;
            }
            set {
                if ((object.ReferenceEquals(this.LicensePlateField, value) != true)) {
                    this.LicensePlateField = value;
                    this.RaisePropertyChanged("LicensePlate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OtherEInvoiceID {
            get {
                return this.OtherEInvoiceIDField;
            }
            set {
                if ((object.ReferenceEquals(this.OtherEInvoiceIDField, value) != true)) {
                    this.OtherEInvoiceIDField = value;
                    this.RaisePropertyChanged("OtherEInvoiceID");
                }
            }
        }

        /// <summary>
        /// 电话
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Phone {
            get {
                return this.PhoneField;
            }
            set {
                if ((object.ReferenceEquals(this.PhoneField, value) != true)) {
                    this.PhoneField = value;
                    this.RaisePropertyChanged("Phone");
                }
            }
        }

        /// <summary>
        ///平台类型
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PlatformType {
            get {
                return this.PlatformTypeField;
            }
            set {
                if ((this.PlatformTypeField.Equals(value) != true)) {
                    this.PlatformTypeField = value;
                    this.RaisePropertyChanged("PlatformType");
                }
            }
        }

        /// <summary>
        ///备注
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Remark {
            get {
                return this.RemarkField;
            }
            set {
                if ((object.ReferenceEquals(this.RemarkField, value) != true)) {
                    this.RemarkField = value;
                    this.RaisePropertyChanged("Remark");
                }
            }
        }

        /// <summary>
        /// 开票状态
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Status {
            get {
                return this.StatusField;
            }
            set {
                if ((this.StatusField.Equals(value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }

        /// <summary>
        /// 税盘类型
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TaxDiskType {
            get {
                return this.TaxDiskTypeField;
            }
            set {
                if ((this.TaxDiskTypeField.Equals(value) != true)) {
                    this.TaxDiskTypeField = value;
                    this.RaisePropertyChanged("TaxDiskType");
                }
            }
        }

        /// <summary>
        /// 税收分类
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TaxType {
            get {
                return this.TaxTypeField;
            }
            set {
                if ((this.TaxTypeField.Equals(value) != true)) {
                    this.TaxTypeField = value;
                    this.RaisePropertyChanged("TaxType");
                }
            }
        }

        /// <summary>
        /// URL二维码
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string URL {
            get {
                return this.URLField;
            }
            set {
                if ((object.ReferenceEquals(this.URLField, value) != true)) {
                    this.URLField = value;
                    this.RaisePropertyChanged("URL");
                }
            }
        }

        /// <summary>
        /// 修改时间
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime UpdateTime {
            get {
                return this.UpdateTimeField;
            }
            set {
                if ((this.UpdateTimeField.Equals(value) != true)) {
                    this.UpdateTimeField = value;
                    this.RaisePropertyChanged("UpdateTime");
                }
            }
        }

        /// <summary>
        /// 开票客户
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UserID {
            get {
                return this.UserIDField;
            }
            set {
                if ((this.UserIDField.Equals(value) != true)) {
                    this.UserIDField = value;
                    this.RaisePropertyChanged("UserID");
                }
            }
        }

        /// <summary>
        /// 审核员ID
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AdminUserID {
            get {
                return this.AdminUserIDField;
            }
            set {
                if ((this.AdminUserIDField.Equals(value) != true)) {
                    this.AdminUserIDField = value;
                    this.RaisePropertyChanged("AdminUserID");
                }
            }
        }

        /// <summary>
        /// 销方方纳税人识别码
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Xfnsrsbh {
            get {
                return this.XfnsrsbhField;
            }
            set {
                if ((object.ReferenceEquals(this.XfnsrsbhField, value) != true)) {
                    this.XfnsrsbhField = value;
                    this.RaisePropertyChanged("Xfnsrsbh");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Xfmc {
            get {
                return this.XfmcField;
            }
            set {
                if ((object.ReferenceEquals(this.XfmcField, value) != true)) {
                    this.XfmcField = value;
                    this.RaisePropertyChanged("Xfmc");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Wechat {
            get {
                return this.WechatField;
            }
            set {
                if ((object.ReferenceEquals(this.WechatField, value) != true)) {
                    this.WechatField = value;
                    this.RaisePropertyChanged("Wechat");
                }
            }
        }

        /// <summary>
        /// 税票扩展版本信息
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TaxNoVersion {
            get {
                return this.TaxNoVersionField;
            }
            set {
                if ((this.TaxNoVersionField != value)) {
                    this.TaxNoVersionField = value;
                    this.RaisePropertyChanged("TaxNoVersion");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SoldAddress {
            get {
                return this.SoldAddressField;
            }
            set {
                if ((this.SoldAddressField != value)) {
                    this.SoldAddressField = value;
                    this.RaisePropertyChanged("SoldAddress");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SoldTel {
            get {
                return this.SoldTelField;
            }
            set {
                if ((this.SoldTelField != value)) {
                    this.SoldTelField = value;
                    this.RaisePropertyChanged("SoldTel");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SoldBank {
            get {
                return this.SoldBankField;
            }
            set {
                if ((this.SoldBankField != value)) {
                    this.SoldBankField = value;
                    this.RaisePropertyChanged("SoldBank");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SoldBankAccount {
            get {
                return this.SoldBankAccountField;
            }
            set {
                if ((this.SoldBankAccountField != value)) {
                    this.SoldBankAccountField = value;
                    this.RaisePropertyChanged("SoldBankAccount");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EInvoiceNo {
            get {
                return this.EInvoiceNoField;
            }
            set {
                if ((this.EInvoiceNoField != value)) {
                    this.EInvoiceNoField = value;
                    this.RaisePropertyChanged("EInvoiceNo");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Kpr {
            get {
                return this.KprField;
            }
            set {
                if ((this.KprField != value)) {
                    this.KprField = value;
                    this.RaisePropertyChanged("Kpr");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Skr {
            get {
                return this.SkrField;
            }
            set {
                if ((this.SkrField != value)) {
                    this.SkrField = value;
                    this.RaisePropertyChanged("Skr");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Fhr {
            get {
                return this.FhrField;
            }
            set {
                if ((this.FhrField != value)) {
                    this.FhrField = value;
                    this.RaisePropertyChanged("Fhr");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TerminalCode {
            get {
                return this.TerminalCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.TerminalCodeField, value) != true)) {
                    this.TerminalCodeField = value;
                    this.RaisePropertyChanged("TerminalCode");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ServerCertFile {
            get {
                return this.ServerCertFileField;
            }
            set {
                if ((object.ReferenceEquals(this.ServerCertFileField, value) != true)) {
                    this.ServerCertFileField = value;
                    this.RaisePropertyChanged("ServerCertFile");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ServerCertFilePsw {
            get {
                return this.ServerCertFilePswField;
            }
            set {
                if ((object.ReferenceEquals(this.ServerCertFilePswField, value) != true)) {
                    this.ServerCertFilePswField = value;
                    this.RaisePropertyChanged("ServerCertFilePsw");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientCertFile {
            get {
                return this.ClientCertFileField;
            }
            set {
                if ((object.ReferenceEquals(this.ClientCertFileField, value) != true)) {
                    this.ClientCertFileField = value;
                    this.RaisePropertyChanged("ClientCertFile");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientCertFilePsw {
            get {
                return this.ClientCertFilePswField;
            }
            set {
                if ((object.ReferenceEquals(this.ClientCertFilePswField, value) != true)) {
                    this.ClientCertFilePswField = value;
                    this.RaisePropertyChanged("ClientCertFilePsw");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NoticeResult {
            get {
                return this.NoticeResultField;
            }
            set {
                if ((object.ReferenceEquals(this.NoticeResultField, value) != true)) {
                    this.NoticeResultField = value;
                    this.RaisePropertyChanged("NoticeResult");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime NoticeTime {
            get {
                return this.NoticeTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.NoticeTimeField, value) != true)) {
                    this.NoticeTimeField = value;
                    this.RaisePropertyChanged("NoticeTime");
                }
            }
        }
    }
}

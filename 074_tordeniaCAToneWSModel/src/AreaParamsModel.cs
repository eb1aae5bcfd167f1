namespace tordenia.CATone.WSModel {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AreaParamsModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.Park.Area")]
    [System.SerializableAttribute()]
    public class AreaParamsModel : ResultData, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ChargingConfigModel[] ChargingConfigListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private AdConfigModel[] AdConfigListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private AdVendorModel[] AdVendorListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WxAppletsUrlField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ScanQRCodeUrlField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrganizationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AppKeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AppSecretField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AreaIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IsNeedApproveField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AreaNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AreaTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AvailableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ChargeSeparateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime CreateDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CreateOperIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FreeMinutesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsBasementField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PAreaNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PositionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PaymentConfigModel[] PaymentConfigsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PaymentTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RemarkField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CouponDayField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CouponHourField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ReserveField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ServiceUrlField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ServicePortField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SiteIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SyncTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SyncVersionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TariffIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TotalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime UpdateDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UpdateOperIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UsedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UserIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ProtocolField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AllowInParkByEmptyLPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AllowInParkByInputtingLPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AllowUseFixExpirationDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool StopUploadInDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool StopUploadOutDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool NeedSubscribeBeforeParkInByQrcodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmptyLPPrevField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ParkInTipField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool NoFindCloudInDataOnScanOutQrcodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool WxAppletsUrlWithPlateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool NeedInputLpOnScanOutQrcodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DisableInputLpOnScanOutQrcodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnableBusinessDiscountField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DiscountByTollDeviceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool NeedLoginCatField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AllowSetFreePeriodOnDiscountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnableBusinessFixedQrcodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HideChoiceOfDefaultLPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ShowAtBerthFindPageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UseC2BQrcodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool NewOrderForUnifiedReceivablesQrcodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FreeLeaveMinutesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsBackField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private AreaParamsModel[] BackListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MasterAreaIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EInvoiceAccountModel EInvoiceAccountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TaxPayerIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AutoRefundOnRepeatPayField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DisableStaticParkInQrcodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CloseAuth4StaticParkInQrcodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool NeedApproveOnMCardChargeMulYearsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnterParkPayAfterParkDiscountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Countdown4PayField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ParkBookingDaysField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DisablePayOnZeroField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UseMultNopswPayField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnableParkOrderLockField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool NeedGuestFaceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int VisitorRetentionTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int VisitorApprovalTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VisitorOSApprovalAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int VisitorRequestRightField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnableVisitorSmsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnableVisitedCellField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnableVisitedCompanyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnableFixedVisitedUserField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VisitedUserMobileField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VisitedUserNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool InputVisitedCompanyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnableVisitorMobileVerifyCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnableSimpleVisitorMsgTemplateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnableVisitorNoticeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ReadTimeForVisitorNoticeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VisitorNoticeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnableVisitorRelateParkBookingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool VisitOnCurrentDayField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool VisitorSingleDayBookingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool VisitorDoubleLangField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool VisitorHideIDTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool VisitorHideIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DelayedAccessTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IgnoreSubscribeOnSendWXMsgField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnableWxMiniField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WxMiniAppIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WxMiniAppSecretField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WxMiniAppOriginalIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnableWxMiniShakeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OSServerIPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int OSServerPortField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MiniHomeQRCodeTipField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnableGuestFaceRecognitionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool OutParkMCardChargeDateAsEffectiveDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool MCardChargeDateAsEffectiveDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DisableStaticParkOutQrcodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string YunZongParkIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool YunZongIsEnableField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int RechargeCardTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int RechargeFreeAmountField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QualatiaPowerStationIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BlueSecretField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int BlueVerField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private BookingConfigModel BookingConfigField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ThirdPlatformModel ThirdPlatformField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private BaiduConfigModel BaiduConfigField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PushWxRecoveryInfoToCarownersField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PushMessageRecoveryInfoToCarownersField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PopRecoveryInfoAfterPayField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnableQtbpmVisitorField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AutoInvoiceIsEnabledField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CarOwnerRedInvoiceIsEnabledField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AutoTimingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AutoMobileField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AutoEmailField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int RechargeCardInvoiceTypeField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AreaQRCodeUrl {
            get {
                return tordenia.Util.QRCodeUtil.GetParkQRCodeUrl(this.AreaID);
            }
            set {

            }
        }
        
        private OrganizationModel organizationInfo;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public OrganizationModel OrganizationInfo {
            get {
                return this.organizationInfo;
            }
            set {
                this.organizationInfo = value;
            }
        }

        public bool CanOpenEInvoice
        {
            get
            {
                return this.EInvoiceAccount != null && !string.IsNullOrEmpty(this.EInvoiceAccount.Account);
            }
        }

        public PaymentConfigModel GetAlipayConfig()
        {
            if (this.PaymentConfigs != null && this.PaymentConfigs.Length > 0)
            {
                foreach (PaymentConfigModel model in this.PaymentConfigs)
                {
                    if (model.PaySystem == PayType.AliPay)
                    {
                        return model;
                    }
                }
            }
            return null;
        }

        public PaymentConfigModel GetWxPayConfig()
        {
            if (this.PaymentConfigs != null && this.PaymentConfigs.Length > 0)
            {
                foreach (PaymentConfigModel model in this.PaymentConfigs)
                {
                    if (model.PaySystem == PayType.WXPay)
                    {
                        return model;
                    }
                }
            }
            return null;
        }

        public PaymentConfigModel GetNoPswPayConfig()
        {
            PaymentConfigModel wxConfig = null;
            PaymentConfigModel aliConfig = null;
            PaymentConfigModel noPswConfig = null;
            if ((this.PaymentConfigs != null) && (this.PaymentConfigs.Length > 0))
            {
                foreach (PaymentConfigModel config in this.PaymentConfigs)
                {
                    if (config.Option2 && (config.PaySystem == PayType.WXPay))
                    {
                        wxConfig = config;
                        continue;
                    }
                    if (config.Option2 && (config.PaySystem == PayType.AliPay))
                    {
                        aliConfig = config;
                        continue;
                    }
                    if (config.IsEnabled)
                    {
                        if (config.PaySystem == PayType.UmsPayNoPsw)
                        {
                            noPswConfig = config;
                            continue;
                        }
                        if (config.PaySystem == PayType.AbcPayNoPsw)
                        {
                            noPswConfig = config;
                            continue;
                        }
                        if (config.PaySystem == PayType.CcbPayNoPsw)
                        {
                            noPswConfig = config;
                        }
                    }
                }
                if ((wxConfig != null) && ((noPswConfig == null) || !noPswConfig.Option1))
                {
                    noPswConfig = wxConfig;
                }
                if ((aliConfig != null) && ((noPswConfig == null) || !noPswConfig.Option2))
                {
                    noPswConfig = aliConfig;
                }
            }
            return noPswConfig;
        }

        public bool RedirectUrlBeforeCalcParkInfo
        {
            get
            {
                return this.redirectUrlBeforeCalcParkInfo;
            }
            set
            {
                this.redirectUrlBeforeCalcParkInfo = value;
            }
        }
        
        private bool redirectUrlBeforeCalcParkInfo;

        private bool hasIntercomRight;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasIntercomRight
        {
            get
            {
                return this.hasIntercomRight;
            }
            set
            {
                this.hasIntercomRight = value;
            }
        }

        public HistoryAreaModel ToHistoryArea() {
            HistoryAreaModel model = new HistoryAreaModel();
            model.Address = this.Address;
            model.AreaID = this.AreaID;
            model.AreaName = this.AreaNo;
            model.IsDefault = false;
            model.UpdateDate = this.UpdateDate;
            model.UserID = this.UserID;
            model.EnableGuestFaceRecognition = this.EnableGuestFaceRecognition;
            model.NeedGuestFace = this.NeedGuestFace;
            model.VisitorRetentionTime = this.VisitorRetentionTime;
            model.VisitorApprovalType = this.VisitorApprovalType;
            model.VisitorRequestRight = this.VisitorRequestRight;
            model.EnableVisitedCell = this.EnableVisitedCell;
            model.EnableVisitedCompany = this.EnableVisitedCompany;
            model.EnableFixedVisitedUser = this.EnableFixedVisitedUser;
            model.VisitedUserMobile = this.VisitedUserMobile;
            model.VisitedUserName = this.VisitedUserName;
            model.InputVisitedCompany = this.InputVisitedCompany;
            model.EnableVisitorMobileVerifyCode = this.EnableVisitorMobileVerifyCode;
            model.EnableVisitorNotice = this.EnableVisitorNotice;
            model.ReadTimeForVisitorNotice = this.ReadTimeForVisitorNotice;
            model.VisitorNotice = this.VisitorNotice;
            model.EnableVisitorRelateParkBooking = this.EnableVisitorRelateParkBooking;
            model.ParkBookingDays = this.ParkBookingDays;
            model.BookingConfig = this.BookingConfig;
            model.EnableSimpleVisitorMsgTemplate = this.EnableSimpleVisitorMsgTemplate;
            model.VisitOnCurrentDay = this.VisitOnCurrentDay;
            model.DelayedAccessTime = this.DelayedAccessTime;
            model.VisitorSingleDayBooking = this.VisitorSingleDayBooking;
            model.VisitorDoubleLang = this.VisitorDoubleLang;
            model.VisitorHideIDType = this.VisitorHideIDType;
            model.VisitorHideID = this.VisitorHideID;
            model.EnableQtbpmVisitor = this.EnableQtbpmVisitor;
            return model;
        }

        public AreaParamsModel()
        {
            this.AreaID = -1;
        }

        [DataMember]
        public string Address
        {
            get { return this.AddressField; }
            set
            {
                if ((!object.ReferenceEquals(this.AddressField, value)))
                {
                    this.AddressField = value;
                    this.RaisePropertyChanged("Address");
                }
            }
        }

        [DataMember]
        public BookingConfigModel BookingConfig
        {
            get { return this.BookingConfigField; }
            set
            {
                if ((!object.ReferenceEquals(this.BookingConfigField, value)))
                {
                    this.BookingConfigField = value;
                    this.RaisePropertyChanged("BookingConfig");
                }
            }
        }

        [DataMember]
        public ThirdPlatformModel ThirdPlatform
        {
            get { return this.ThirdPlatformField; }
            set
            {
                if ((!object.ReferenceEquals(this.ThirdPlatformField, value)))
                {
                    this.ThirdPlatformField = value;
                    this.RaisePropertyChanged("ThirdPlatform");
                }
            }
        }

        [DataMember]
        public BaiduConfigModel BaiduConfig
        {
            get { return this.BaiduConfigField; }
            set
            {
                if ((!object.ReferenceEquals(this.BaiduConfigField, value)))
                {
                    this.BaiduConfigField = value;
                    this.RaisePropertyChanged("BaiduConfig");
                }
            }
        }

        [DataMember]
        public string Organization
        {
            get { return this.OrganizationField; }
            set
            {
                if ((!object.ReferenceEquals(this.OrganizationField, value)))
                {
                    this.OrganizationField = value;
                    this.RaisePropertyChanged("Organization");
                }
            }
        }

        [DataMember]
        public string WxAppletsUrl
        {
            get { return this.WxAppletsUrlField; }
            set
            {
                if ((!object.ReferenceEquals(this.WxAppletsUrlField, value)))
                {
                    this.WxAppletsUrlField = value;
                    this.RaisePropertyChanged("WxAppletsUrl");
                }
            }
        }

        [DataMember]
        public string ScanQRCodeUrl
        {
            get { return this.ScanQRCodeUrlField; }
            set
            {
                if ((!object.ReferenceEquals(this.ScanQRCodeUrlField, value)))
                {
                    this.ScanQRCodeUrlField = value;
                    this.RaisePropertyChanged("ScanQRCodeUrl");
                }
            }
        }

        [DataMember]
        public string AppKey
        {
            get { return this.AppKeyField; }
            set
            {
                if ((!object.ReferenceEquals(this.AppKeyField, value)))
                {
                    this.AppKeyField = value;
                    this.RaisePropertyChanged("AppKey");
                }
            }
        }

        [DataMember]
        public string AppSecret
        {
            get { return this.AppSecretField; }
            set
            {
                if ((!object.ReferenceEquals(this.AppSecretField, value)))
                {
                    this.AppSecretField = value;
                    this.RaisePropertyChanged("AppSecret");
                }
            }
        }

        [DataMember]
        public int AreaID
        {
            get { return this.AreaIDField; }
            set
            {
                if ((!object.ReferenceEquals(this.AreaIDField, value)))
                {
                    this.AreaIDField = value;
                    this.RaisePropertyChanged("AreaID");
                }
            }
        }

        [DataMember]
        public int IsNeedApprove
        {
            get { return this.IsNeedApproveField; }
            set
            {
                if ((!object.ReferenceEquals(this.IsNeedApproveField, value)))
                {
                    this.IsNeedApproveField = value;
                    this.RaisePropertyChanged("IsNeedApprove");
                }
            }
        }

        [DataMember]
        public string AreaNo
        {
            get { return this.AreaNoField; }
            set
            {
                if ((!object.ReferenceEquals(this.AreaNoField, value)))
                {
                    this.AreaNoField = value;
                    this.RaisePropertyChanged("AreaNo");
                }
            }
        }

        [DataMember]
        public int AreaTime
        {
            get { return this.AreaTimeField; }
            set
            {
                if ((this.AreaTimeField.Equals(value) != true))
                {
                    this.AreaTimeField = value;
                    this.RaisePropertyChanged("AreaTime");
                }
            }
        }

        [DataMember]
        public int Available
        {
            get { return this.AvailableField; }
            set
            {
                if ((this.AvailableField.Equals(value) != true))
                {
                    this.AvailableField = value;
                    this.RaisePropertyChanged("Available");
                }
            }
        }

        [DataMember]
        public bool ChargeSeparate
        {
            get { return this.ChargeSeparateField; }
            set
            {
                if ((this.ChargeSeparateField.Equals(value) != true))
                {
                    this.ChargeSeparateField = value;
                    this.RaisePropertyChanged("ChargeSeparate");
                }
            }
        }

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
        public int CreateOperID
        {
            get { return this.CreateOperIDField; }
            set
            {
                if ((this.CreateOperIDField.Equals(value) != true))
                {
                    this.CreateOperIDField = value;
                    this.RaisePropertyChanged("CreateOperID");
                }
            }
        }

        [DataMember]
        public int FreeMinutes
        {
            get { return this.FreeMinutesField; }
            set
            {
                if ((this.FreeMinutesField.Equals(value) != true))
                {
                    this.FreeMinutesField = value;
                    this.RaisePropertyChanged("FreeMinutes");
                }
            }
        }

        [DataMember]
        public bool IsBasement
        {
            get { return this.IsBasementField; }
            set
            {
                if ((this.IsBasementField.Equals(value) != true))
                {
                    this.IsBasementField = value;
                    this.RaisePropertyChanged("IsBasement");
                }
            }
        }

        [DataMember]
        public string PAreaNo
        {
            get { return this.PAreaNoField; }
            set
            {
                if ((!object.ReferenceEquals(this.PAreaNoField, value)))
                {
                    this.PAreaNoField = value;
                    this.RaisePropertyChanged("PAreaNo");
                }
            }
        }

        [DataMember]
        public string Position
        {
            get { return this.PositionField; }
            set
            {
                if ((!object.ReferenceEquals(this.PositionField, value)))
                {
                    this.PositionField = value;
                    this.RaisePropertyChanged("Position");
                }
            }
        }

        [DataMember(EmitDefaultValue=false)]
        public PaymentConfigModel[] PaymentConfigs
        {
            get { return this.PaymentConfigsField; }
            set
            {
                if ((!object.ReferenceEquals(this.PaymentConfigsField, value)))
                {
                    this.PaymentConfigsField = value;
                    this.RaisePropertyChanged("PaymentConfigs");
                }
            }
        }

        [DataMember]
        public int PaymentType
        {
            get { return this.PaymentTypeField; }
            set
            {
                if ((this.PaymentTypeField.Equals(value) != true))
                {
                    this.PaymentTypeField = value;
                    this.RaisePropertyChanged("PaymentType");
                }
            }
        }

        [DataMember]
        public string Remark
        {
            get { return this.RemarkField; }
            set
            {
                if ((!object.ReferenceEquals(this.RemarkField, value)))
                {
                    this.RemarkField = value;
                    this.RaisePropertyChanged("Remark");
                }
            }
        }

        [DataMember]
        public int CouponDay
        {
            get { return this.CouponDayField; }
            set
            {
                if ((!object.ReferenceEquals(this.CouponDayField, value)))
                {
                    this.CouponDayField = value;
                    this.RaisePropertyChanged("CouponDay");
                }
            }
        }

        [DataMember]
        public int CouponHour
        {
            get { return this.CouponHourField; }
            set
            {
                if ((!object.ReferenceEquals(this.CouponHourField, value)))
                {
                    this.CouponHourField = value;
                    this.RaisePropertyChanged("CouponHour");
                }
            }
        }

        [DataMember]
        public int Reserve
        {
            get { return this.ReserveField; }
            set
            {
                if ((this.ReserveField.Equals(value) != true))
                {
                    this.ReserveField = value;
                    this.RaisePropertyChanged("Reserve");
                }
            }
        }

        [DataMember]
        public string ServiceUrl
        {
            get { return this.ServiceUrlField; }
            set
            {
                if ((!object.ReferenceEquals(this.ServiceUrlField, value)))
                {
                    this.ServiceUrlField = value;
                    this.RaisePropertyChanged("ServiceUrl");
                }
            }
        }

        [DataMember]
        public int ServicePort
        {
            get { return this.ServicePortField; }
            set
            {
                if ((!object.ReferenceEquals(this.ServicePortField, value)))
                {
                    this.ServicePortField = value;
                    this.RaisePropertyChanged("ServicePort");
                }
            }
        }

        [DataMember]
        public int SiteID
        {
            get { return this.SiteIDField; }
            set
            {
                if ((this.SiteIDField.Equals(value) != true))
                {
                    this.SiteIDField = value;
                    this.RaisePropertyChanged("SiteID");
                }
            }
        }

        [DataMember]
        public int SyncType
        {
            get { return this.SyncTypeField; }
            set
            {
                if ((this.SyncTypeField.Equals(value) != true))
                {
                    this.SyncTypeField = value;
                    this.RaisePropertyChanged("SyncType");
                }
            }
        }

        [DataMember]
        public int SyncVersion
        {
            get { return this.SyncVersionField; }
            set
            {
                if ((this.SyncVersionField.Equals(value) != true))
                {
                    this.SyncVersionField = value;
                    this.RaisePropertyChanged("SyncVersion");
                }
            }
        }

        [DataMember]
        public int TariffID
        {
            get { return this.TariffIDField; }
            set
            {
                if ((this.TariffIDField.Equals(value) != true))
                {
                    this.TariffIDField = value;
                    this.RaisePropertyChanged("TariffID");
                }
            }
        }

        [DataMember]
        public int Total
        {
            get { return this.TotalField; }
            set
            {
                if ((this.TotalField.Equals(value) != true))
                {
                    this.TotalField = value;
                    this.RaisePropertyChanged("Total");
                }
            }
        }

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

        [DataMember]
        public int UpdateOperID
        {
            get { return this.UpdateOperIDField; }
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
        public int Used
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

        [DataMember]
        public int UserID
        {
            get { return this.UserIDField; }
            set
            {
                if ((this.UserIDField.Equals(value) != true))
                {
                    this.UserIDField = value;
                    this.RaisePropertyChanged("UserID");
                }
            }
        }

        [DataMember]
        public int Protocol
        {
            get { return this.ProtocolField; }
            set
            {
                if ((this.ProtocolField.Equals(value) != true))
                {
                    this.ProtocolField = value;
                    this.RaisePropertyChanged("Protocol");
                }
            }
        }


        [DataMember]
        public bool AllowInParkByEmptyLP
        {
            get { return this.AllowInParkByEmptyLPField; }
            set
            {
                if ((this.AllowInParkByEmptyLPField.Equals(value) != true))
                {
                    this.AllowInParkByEmptyLPField = value;
                    this.RaisePropertyChanged("AllowInParkByEmptyLP");
                }
            }
        }

        [DataMember]
        public bool AllowInParkByInputtingLP
        {
            get { return this.AllowInParkByInputtingLPField; }
            set
            {
                if ((this.AllowInParkByInputtingLPField.Equals(value) != true))
                {
                    this.AllowInParkByInputtingLPField = value;
                    this.RaisePropertyChanged("AllowInParkByInputtingLP");
                }
            }
        }

        [DataMember]
        public bool AllowUseFixExpirationDate
        {
            get { return this.AllowUseFixExpirationDateField; }
            set
            {
                if ((this.AllowUseFixExpirationDateField.Equals(value) != true))
                {
                    this.AllowUseFixExpirationDateField = value;
                    this.RaisePropertyChanged("AllowUseFixExpirationDate");
                }
            }
        }

        [DataMember]
        public bool StopUploadInData
        {
            get { return this.StopUploadInDataField; }
            set
            {
                if ((this.StopUploadInDataField.Equals(value) != true))
                {
                    this.StopUploadInDataField = value;
                    this.RaisePropertyChanged("StopUploadInData");
                }
            }
        }

        [DataMember]
        public bool StopUploadOutData
        {
            get { return this.StopUploadOutDataField; }
            set
            {
                if ((this.StopUploadOutDataField.Equals(value) != true))
                {
                    this.StopUploadOutDataField = value;
                    this.RaisePropertyChanged("StopUploadOutData");
                }
            }
        }

        [DataMember]
        public bool NeedSubscribeBeforeParkInByQrcode
        {
            get { return this.NeedSubscribeBeforeParkInByQrcodeField; }
            set
            {
                if ((this.NeedSubscribeBeforeParkInByQrcodeField.Equals(value) != true))
                {
                    this.NeedSubscribeBeforeParkInByQrcodeField = value;
                    this.RaisePropertyChanged("NeedSubscribeBeforeParkInByQrcode");
                }
            }
        }

        [DataMember]
        public string EmptyLPPrev
        {
            get { return this.EmptyLPPrevField; }
            set
            {
                if ((!object.ReferenceEquals(this.EmptyLPPrevField, value)))
                {
                    this.EmptyLPPrevField = value;
                    this.RaisePropertyChanged("EmptyLPPrev");
                }
            }
        }

        [DataMember]
        public string ParkInTip
        {
            get { return this.ParkInTipField; }
            set
            {
                if ((!object.ReferenceEquals(this.ParkInTipField, value)))
                {
                    this.ParkInTipField = value;
                    this.RaisePropertyChanged("ParkInTip");
                }
            }
        }
        
        [DataMember]
        public bool NoFindCloudInDataOnScanOutQrcode
        {
            get { return this.NoFindCloudInDataOnScanOutQrcodeField; }
            set
            {
                if ((this.NoFindCloudInDataOnScanOutQrcodeField.Equals(value) != true))
                {
                    this.NoFindCloudInDataOnScanOutQrcodeField = value;
                    this.RaisePropertyChanged("NoFindCloudInDataOnScanOutQrcode");
                }
            }
        }

        [DataMember]
        public bool WxAppletsUrlWithPlate
        {
            get { return this.WxAppletsUrlWithPlateField; }
            set
            {
                if ((this.WxAppletsUrlWithPlateField.Equals(value) != true))
                {
                    this.WxAppletsUrlWithPlateField = value;
                    this.RaisePropertyChanged("WxAppletsUrlWithPlate");
                }
            }
        }
        
        [DataMember]
        public bool NeedInputLpOnScanOutQrcode
        {
            get { return this.NeedInputLpOnScanOutQrcodeField; }
            set
            {
                if ((this.NeedInputLpOnScanOutQrcodeField.Equals(value) != true))
                {
                    this.NeedInputLpOnScanOutQrcodeField = value;
                    this.RaisePropertyChanged("NeedInputLpOnScanOutQrcode");
                }
            }
        }

        [DataMember]
        public bool DisableInputLpOnScanOutQrcode
        {
            get { return this.DisableInputLpOnScanOutQrcodeField; }
            set
            {
                if ((this.DisableInputLpOnScanOutQrcodeField.Equals(value) != true))
                {
                    this.DisableInputLpOnScanOutQrcodeField = value;
                    this.RaisePropertyChanged("DisableInputLpOnScanOutQrcode");
                }
            }
        }

        [DataMember]
        public bool EnableBusinessDiscount
        {
            get { return this.EnableBusinessDiscountField; }
            set
            {
                if ((this.EnableBusinessDiscountField.Equals(value) != true))
                {
                    this.EnableBusinessDiscountField = value;
                    this.RaisePropertyChanged("EnableBusinessDiscount");
                }
            }
        }

        [DataMember]
        public bool DiscountByTollDevice
        {
            get { return this.DiscountByTollDeviceField; }
            set
            {
                if ((this.DiscountByTollDeviceField.Equals(value) != true))
                {
                    this.DiscountByTollDeviceField = value;
                    this.RaisePropertyChanged("DiscountByTollDevice");
                }
            }
        }

        [DataMember]
        public bool EnableBusinessFixedQrcode
        {
            get { return this.EnableBusinessFixedQrcodeField; }
            set
            {
                if ((this.EnableBusinessFixedQrcodeField.Equals(value) != true))
                {
                    this.EnableBusinessFixedQrcodeField = value;
                    this.RaisePropertyChanged("EnableBusinessFixedQrcode");
                }

            }
        }

        [DataMember]
        public bool NeedLoginCat
        {
            get { return this.NeedLoginCatField; }
            set
            {
                if ((this.NeedLoginCatField.Equals(value) != true))
                {
                    this.NeedLoginCatField = value;
                    this.RaisePropertyChanged("NeedLoginCat");
                }
            }
        }

        [DataMember]
        public bool AllowSetFreePeriodOnDiscount
        {
            get { return this.AllowSetFreePeriodOnDiscountField; }
            set
            {
                if ((this.AllowSetFreePeriodOnDiscountField.Equals(value) != true))
                {
                    this.AllowSetFreePeriodOnDiscountField = value;
                    this.RaisePropertyChanged("AllowSetFreePeriodOnDiscount");
                }
            }
        }

        [DataMember]
        public bool HideChoiceOfDefaultLP
        {
            get { return this.HideChoiceOfDefaultLPField; }
            set
            {
                if ((this.HideChoiceOfDefaultLPField.Equals(value) != true))
                {
                    this.HideChoiceOfDefaultLPField = value;
                    this.RaisePropertyChanged("HideChoiceOfDefaultLP");
                }
            }
        }

        [DataMember]
        public bool ShowAtBerthFindPage
        {
            get { return this.ShowAtBerthFindPageField; }
            set
            {
                if ((this.ShowAtBerthFindPageField.Equals(value) != true))
                {
                    this.ShowAtBerthFindPageField = value;
                    this.RaisePropertyChanged("ShowAtBerthFindPage");
                }
            }
        }

        [DataMember]
        public bool UseC2BQrcode
        {
            get { return this.UseC2BQrcodeField; }
            set
            {
                if ((this.UseC2BQrcodeField.Equals(value) != true))
                {
                    this.UseC2BQrcodeField = value;
                    this.RaisePropertyChanged("UseC2BQrcode");
                }
            }
        }
        
        [DataMember]
        public bool NewOrderForUnifiedReceivablesQrcode
        {
            get { return this.NewOrderForUnifiedReceivablesQrcodeField; }
            set
            {
                if ((this.NewOrderForUnifiedReceivablesQrcodeField.Equals(value) != true))
                {
                    this.NewOrderForUnifiedReceivablesQrcodeField = value;
                    this.RaisePropertyChanged("NewOrderForUnifiedReceivablesQrcode");
                }
            }
        }

        [DataMember]
        public int FreeLeaveMinutes
        {
            get { return this.FreeLeaveMinutesField; }
            set
            {
                if ((this.FreeLeaveMinutesField.Equals(value) != true))
                {
                    this.FreeLeaveMinutesField = value;
                    this.RaisePropertyChanged("FreeLeaveMinutes");
                }
            }
        }

        [DataMember]
        public bool IsBack
        {
            get { return this.IsBackField; }
            set
            {
                if ((this.IsBackField.Equals(value) != true))
                {
                    this.IsBackField = value;
                    this.RaisePropertyChanged("IsBack");
                }
            }
        }

        [DataMember(EmitDefaultValue=false)]
        public AreaParamsModel[] BackList
        {
            get { return this.BackListField; }
            set
            {
                if ((!object.ReferenceEquals(this.BackListField, value)))
                {
                    this.BackListField = value;
                    this.RaisePropertyChanged("BackList");
                }
            }
        }

        [DataMember]
        public int MasterAreaID
        {
            get { return this.MasterAreaIDField; }
            set
            {
                if ((!object.ReferenceEquals(this.MasterAreaIDField, value)))
                {
                    this.MasterAreaIDField = value;
                    this.RaisePropertyChanged("MasterAreaID");
                }
            }
        }

        [DataMember]
        public EInvoiceAccountModel EInvoiceAccount
        {
            get { return this.EInvoiceAccountField; }
            set
            {
                if ((!object.ReferenceEquals(this.EInvoiceAccountField, value)))
                {
                    this.EInvoiceAccountField = value;
                    this.RaisePropertyChanged("EInvoiceAccount");
                }
            }
        }

        [DataMember]
        public string TaxPayerID
        {
            get { return this.TaxPayerIDField; }
            set
            {
                if ((!object.ReferenceEquals(this.TaxPayerIDField, value)))
                {
                    this.TaxPayerIDField = value;
                    this.RaisePropertyChanged("TaxPayerID");
                }
            }
        }
        
        [DataMember]
        public string QualatiaPowerStationId
        {
            get { return this.QualatiaPowerStationIdField; }
            set
            {
                if ((!object.ReferenceEquals(this.QualatiaPowerStationIdField, value)))
                {
                    this.QualatiaPowerStationIdField = value;
                    this.RaisePropertyChanged("QualatiaPowerStationId");
                }
            }
        } 
        
        [DataMember]
        public string BlueSecret
        {
            get { return this.BlueSecretField; }
            set
            {
                if ((!object.ReferenceEquals(this.BlueSecretField, value)))
                {
                    this.BlueSecretField = value;
                    this.RaisePropertyChanged("BlueSecret");
                }
            }
        }

        [DataMember]
        public int BlueVer
        {
            get { return this.BlueVerField; }
            set
            {
                if ((!object.ReferenceEquals(this.BlueVerField, value)))
                {
                    this.BlueVerField = value;
                    this.RaisePropertyChanged("BlueVer");
                }
            }
        } 

        [DataMember]
        public bool AutoRefundOnRepeatPay
        {
            get { return this.AutoRefundOnRepeatPayField; }
            set
            {
                if ((this.AutoRefundOnRepeatPayField.Equals(value) != true))
                {
                    this.AutoRefundOnRepeatPayField = value;
                    this.RaisePropertyChanged("AutoRefundOnRepeatPay");
                }
            }
        }

        [DataMember]
        public bool DisableStaticParkInQrcode
        {
            get { return this.DisableStaticParkInQrcodeField; }
            set
            {
                if ((this.DisableStaticParkInQrcodeField.Equals(value) != true))
                {
                    this.DisableStaticParkInQrcodeField = value;
                    this.RaisePropertyChanged("DisableStaticParkInQrcode");
                }
            }
        }

        [DataMember]
        public bool CloseAuth4StaticParkInQrcode
        {
            get { return this.CloseAuth4StaticParkInQrcodeField; }
            set
            {
                if ((this.CloseAuth4StaticParkInQrcodeField.Equals(value) != true))
                {
                    this.CloseAuth4StaticParkInQrcodeField = value;
                    this.RaisePropertyChanged("CloseAuth4StaticParkInQrcode");
                }
            }
        }

        [DataMember]
        public bool NeedApproveOnMCardChargeMulYears
        {
            get { return this.NeedApproveOnMCardChargeMulYearsField; }
            set
            {
                if ((this.NeedApproveOnMCardChargeMulYearsField.Equals(value) != true))
                {
                    this.NeedApproveOnMCardChargeMulYearsField = value;
                    this.RaisePropertyChanged("NeedApproveOnMCardChargeMulYears");
                }
            }
        }

        [DataMember]
        public bool EnterParkPayAfterParkDiscount
        {
            get { return this.EnterParkPayAfterParkDiscountField; }
            set
            {
                if ((this.EnterParkPayAfterParkDiscountField.Equals(value) != true))
                {
                    this.EnterParkPayAfterParkDiscountField = value;
                    this.RaisePropertyChanged("EnterParkPayAfterParkDiscount");
                }
            }
        }

        [DataMember]
        public int Countdown4Pay
        {
            get { return this.Countdown4PayField; }
            set
            {
                if ((object.ReferenceEquals(this.Countdown4PayField, value) != true))
                {
                    this.Countdown4PayField = value;
                    this.RaisePropertyChanged("Countdown4Pay");
                }
            }
        }

        [DataMember]
        public bool DisablePayOnZero
        {
            get { return this.DisablePayOnZeroField; }
            set
            {
                if ((this.DisablePayOnZeroField.Equals(value) != true))
                {
                    this.DisablePayOnZeroField = value;
                    this.RaisePropertyChanged("DisablePayOnZero");
                }
            }
        }

        [DataMember]
        public int ParkBookingDays
        {
            get { return this.ParkBookingDaysField; }
            set
            {
                if ((object.ReferenceEquals(this.ParkBookingDaysField, value) != true))
                {
                    this.ParkBookingDaysField = value;
                    this.RaisePropertyChanged("ParkBookingDays");
                }
            }
        }

        [DataMember]
        public bool UseMultNopswPay
        {
            get { return this.UseMultNopswPayField; }
            set
            {
                if ((this.UseMultNopswPayField.Equals(value) != true))
                {
                    this.UseMultNopswPayField = value;
                    this.RaisePropertyChanged("UseMultNopswPay");
                }
            }
        }
        
        [DataMember]
        public bool EnableParkOrderLock
        {
            get { return this.EnableParkOrderLockField; }
            set
            {
                if ((this.EnableParkOrderLockField.Equals(value) != true))
                {
                    this.EnableParkOrderLockField = value;
                    this.RaisePropertyChanged("EnableParkOrderLock");
                }
            }
        }

        [DataMember]
        public bool EnableGuestFaceRecognition
        {
            get { return this.EnableGuestFaceRecognitionField; }
            set
            {
                if ((this.EnableGuestFaceRecognitionField.Equals(value) != true))
                {
                    this.EnableGuestFaceRecognitionField = value;
                    this.RaisePropertyChanged("EnableGuestFaceRecognition");
                }
            }
        }

        [DataMember]
        public bool NeedGuestFace
        {
            get { return this.NeedGuestFaceField; }
            set
            {
                if ((this.NeedGuestFaceField.Equals(value) != true))
                {
                    this.NeedGuestFaceField = value;
                    this.RaisePropertyChanged("NeedGuestFace");
                }
            }
        }

        [DataMember]
        public int VisitorRetentionTime
        {
            get { return this.VisitorRetentionTimeField; }
            set
            {
                if ((object.ReferenceEquals(this.VisitorRetentionTimeField, value) != true))
                {
                    this.VisitorRetentionTimeField = value;
                    this.RaisePropertyChanged("VisitorRetentionTime");
                }
            }
        }

        [DataMember]
        public int VisitorApprovalType
        {
            get { return this.VisitorApprovalTypeField; }
            set
            {
                if ((object.ReferenceEquals(this.VisitorApprovalTypeField, value) != true))
                {
                    this.VisitorApprovalTypeField = value;
                    this.RaisePropertyChanged("VisitorApprovalType");
                }
            }
        }

        [DataMember]
        public string VisitorOSApprovalAddress
        {
            get { return this.VisitorOSApprovalAddressField; }
            set
            {
                if ((object.ReferenceEquals(this.VisitorOSApprovalAddressField, value) != true))
                {
                    this.VisitorOSApprovalAddressField = value;
                    this.RaisePropertyChanged("VisitorOSApprovalAddress");
                }
            }
        }

        [DataMember]
        public int VisitorRequestRight
        {
            get { return this.VisitorRequestRightField; }
            set
            {
                if ((object.ReferenceEquals(this.VisitorRequestRightField, value) != true))
                {
                    this.VisitorRequestRightField = value;
                    this.RaisePropertyChanged("VisitorRequestRight");
                }
            }
        }

        [DataMember]
        public bool EnableVisitorSms
        {
            get { return this.EnableVisitorSmsField; }
            set
            {
                if ((this.EnableVisitorSmsField.Equals(value) != true))
                {
                    this.EnableVisitorSmsField = value;
                    this.RaisePropertyChanged("EnableVisitorSms");
                }
            }
        }

        [DataMember]
        public bool EnableVisitedCell
        {
            get { return this.EnableVisitedCellField; }
            set
            {
                if ((this.EnableVisitedCellField.Equals(value) != true))
                {
                    this.EnableVisitedCellField = value;
                    this.RaisePropertyChanged("EnableVisitedCell");
                }
            }
        }

        [DataMember]
        public bool EnableVisitedCompany
        {
            get { return this.EnableVisitedCompanyField; }
            set
            {
                if ((this.EnableVisitedCompanyField.Equals(value) != true))
                {
                    this.EnableVisitedCompanyField = value;
                    this.RaisePropertyChanged("EnableVisitedCompany");
                }
            }
        }

        [DataMember]
        public bool EnableFixedVisitedUser
        {
            get { return this.EnableFixedVisitedUserField; }
            set
            {
                if ((this.EnableFixedVisitedUserField.Equals(value) != true))
                {
                    this.EnableFixedVisitedUserField = value;
                    this.RaisePropertyChanged("EnableFixedVisitedUser");
                }
            }
        }

        [DataMember]
        public string VisitedUserMobile
        {
            get { return this.VisitedUserMobileField; }
            set
            {
                if ((object.ReferenceEquals(this.VisitedUserMobileField, value) != true))
                {
                    this.VisitedUserMobileField = value;
                    this.RaisePropertyChanged("VisitedUserMobile");
                }
            }
        }

        [DataMember]
        public string VisitedUserName
        {
            get { return this.VisitedUserNameField; }
            set
            {
                if ((object.ReferenceEquals(this.VisitedUserNameField, value) != true))
                {
                    this.VisitedUserNameField = value;
                    this.RaisePropertyChanged("VisitedUserName");
                }
            }
        }

        [DataMember]
        public bool InputVisitedCompany
        {
            get { return this.InputVisitedCompanyField; }
            set
            {
                if ((this.InputVisitedCompanyField.Equals(value) != true))
                {
                    this.InputVisitedCompanyField = value;
                    this.RaisePropertyChanged("InputVisitedCompany");
                }
            }
        }

        [DataMember]
        public bool EnableVisitorMobileVerifyCode
        {
            get { return this.EnableVisitorMobileVerifyCodeField; }
            set
            {
                if ((this.EnableVisitorMobileVerifyCodeField.Equals(value) != true))
                {
                    this.EnableVisitorMobileVerifyCodeField = value;
                    this.RaisePropertyChanged("EnableVisitorMobileVerifyCode");
                }
            }
        }

        [DataMember]
        public bool EnableSimpleVisitorMsgTemplate
        {
            get { return this.EnableSimpleVisitorMsgTemplateField; }
            set
            {
                if ((this.EnableSimpleVisitorMsgTemplateField.Equals(value) != true))
                {
                    this.EnableSimpleVisitorMsgTemplateField = value;
                    this.RaisePropertyChanged("EnableSimpleVisitorMsgTemplate");
                }
            }
        }

        [DataMember]
        public bool EnableVisitorNotice
        {
            get { return this.EnableVisitorNoticeField; }
            set
            {
                if ((this.EnableVisitorNoticeField.Equals(value) != true))
                {
                    this.EnableVisitorNoticeField = value;
                    this.RaisePropertyChanged("EnableVisitorNotice");
                }
            }
        }

        [DataMember]
        public int ReadTimeForVisitorNotice
        {
            get { return this.ReadTimeForVisitorNoticeField; }
            set
            {
                if ((object.ReferenceEquals(this.ReadTimeForVisitorNoticeField, value) != true))
                {
                    this.ReadTimeForVisitorNoticeField = value;
                    this.RaisePropertyChanged("ReadTimeForVisitorNotice");
                }
            }
        }

        [DataMember]
        public string VisitorNotice
        {
            get { return this.VisitorNoticeField; }
            set
            {
                if ((object.ReferenceEquals(this.VisitorNoticeField, value) != true))
                {
                    this.VisitorNoticeField = value;
                    this.RaisePropertyChanged("VisitorNotice");
                }
            }
        }

        [DataMember]
        public bool EnableVisitorRelateParkBooking
        {
            get { return this.EnableVisitorRelateParkBookingField; }
            set
            {
                if ((this.EnableVisitorRelateParkBookingField.Equals(value) != true))
                {
                    this.EnableVisitorRelateParkBookingField = value;
                    this.RaisePropertyChanged("EnableVisitorRelateParkBooking");
                }
            }
        }

        [DataMember]
        public bool VisitOnCurrentDay
        {
            get { return this.VisitOnCurrentDayField; }
            set
            {
                if ((this.VisitOnCurrentDayField.Equals(value) != true))
                {
                    this.VisitOnCurrentDayField = value;
                    this.RaisePropertyChanged("VisitOnCurrentDay");
                }
            }
        }

        [DataMember]
        public bool VisitorSingleDayBooking
        {
            get { return this.VisitorSingleDayBookingField; }
            set
            {
                if ((this.VisitorSingleDayBookingField.Equals(value) != true))
                {
                    this.VisitorSingleDayBookingField = value;
                    this.RaisePropertyChanged("VisitorSingleDayBooking");
                }
            }
        }

        [DataMember]
        public bool VisitorDoubleLang
        {
            get { return this.VisitorDoubleLangField; }
            set
            {
                if ((this.VisitorDoubleLangField.Equals(value) != true))
                {
                    this.VisitorDoubleLangField = value;
                    this.RaisePropertyChanged("VisitorDoubleLang"); 
                }
            }
        }
     
        [DataMember]
        public bool EnableQtbpmVisitor
        {
            get { return this.EnableQtbpmVisitorField; }
            set
            {
                if ((this.EnableQtbpmVisitorField.Equals(value) != true))
                {
                    this.EnableQtbpmVisitorField = value;
                    this.RaisePropertyChanged("EnableQtbpmVisitor");
                }
            }
        }

        [DataMember]
        public bool VisitorHideIDType
        {
            get { return this.VisitorHideIDTypeField; }
            set
            {
                if ((this.VisitorHideIDTypeField.Equals(value) != true))
                {
                    this.VisitorHideIDTypeField = value;
                    this.RaisePropertyChanged("VisitorHideIDType");
                }
            }
        }

        [DataMember]
        public bool VisitorHideID
        {
            get { return this.VisitorHideIDField; }
            set
            {
                if ((this.VisitorHideIDField.Equals(value) != true))
                {
                    this.VisitorHideIDField = value;
                    this.RaisePropertyChanged("VisitorHideID");
                }
            }
        }

        [DataMember]
        public int DelayedAccessTime
        {
            get { return this.DelayedAccessTimeField; }
            set
            {
                if ((object.ReferenceEquals(this.DelayedAccessTimeField, value) != true))
                {
                    this.DelayedAccessTimeField = value;
                    this.RaisePropertyChanged("DelayedAccessTime");
                }
            }
        }

        [DataMember]
        public bool IgnoreSubscribeOnSendWXMsg
        {
            get { return this.IgnoreSubscribeOnSendWXMsgField; }
            set
            {
                if ((this.IgnoreSubscribeOnSendWXMsgField.Equals(value) != true))
                {
                    this.IgnoreSubscribeOnSendWXMsgField = value;
                    this.RaisePropertyChanged("IgnoreSubscribeOnSendWXMsg");
                }
            }
        }

        [DataMember]
        public bool EnableWxMini
        {
            get { return this.EnableWxMiniField; }
            set
            {
                if ((this.EnableWxMiniField.Equals(value) != true))
                {
                    this.EnableWxMiniField = value;
                    this.RaisePropertyChanged("EnableWxMini");
                }
            }
        }

        [DataMember]
        public string WxMiniAppID
        {
            get { return this.WxMiniAppIDField; }
            set
            {
                if ((object.ReferenceEquals(this.WxMiniAppIDField, value) != true))
                {
                    this.WxMiniAppIDField = value;
                    this.RaisePropertyChanged("WxMiniAppID");
                }
            }
        }

        [DataMember]
        public string WxMiniAppSecret
        {
            get { return this.WxMiniAppSecretField; }
            set
            {
                if ((object.ReferenceEquals(this.WxMiniAppSecretField, value) != true))
                {
                    this.WxMiniAppSecretField = value;
                    this.RaisePropertyChanged("WxMiniAppSecret");
                }
            }
        }

        [DataMember]
        public string WxMiniAppOriginalID
        {
            get { return this.WxMiniAppOriginalIDField; }
            set
            {
                if ((object.ReferenceEquals(this.WxMiniAppOriginalIDField, value) != true))
                {
                    this.WxMiniAppOriginalIDField = value;
                    this.RaisePropertyChanged("WxMiniAppOriginalID");
                }
            }
        }

        [DataMember]
        public bool EnableWxMiniShake
        {
            get { return this.EnableWxMiniShakeField; }
            set
            {
                if ((this.EnableWxMiniShakeField.Equals(value) != true))
                {
                    this.EnableWxMiniShakeField = value;
                    this.RaisePropertyChanged("EnableWxMiniShake");
                }
            }
        }

        [DataMember]
        public string OSServerIP
        {
            get { return this.OSServerIPField; }
            set
            {
                if ((object.ReferenceEquals(this.OSServerIPField, value) != true))
                {
                    this.OSServerIPField = value;
                    this.RaisePropertyChanged("OSServerIP");
                }
            }
        }

        [DataMember]
        public int OSServerPort
        {
            get { return this.OSServerPortField; }
            set
            {
                if ((object.ReferenceEquals(this.OSServerPortField, value) != true))
                {
                    this.OSServerPortField = value;
                    this.RaisePropertyChanged("OSServerPort");
                }
            }
        }

        [DataMember]
        public string MiniHomeQRCodeTip
        {
            get { return this.MiniHomeQRCodeTipField; }
            set
            {
                if ((object.ReferenceEquals(this.MiniHomeQRCodeTipField, value) != true))
                {
                    this.MiniHomeQRCodeTipField = value;
                    this.RaisePropertyChanged("MiniHomeQRCodeTip");
                }
            }
        }

        [DataMember]
        public bool OutParkMCardChargeDateAsEffectiveDate
        {
            get { return this.OutParkMCardChargeDateAsEffectiveDateField; }
            set
            {
                if ((this.OutParkMCardChargeDateAsEffectiveDateField.Equals(value) != true))
                {
                    this.OutParkMCardChargeDateAsEffectiveDateField = value;
                    this.RaisePropertyChanged("OutParkMCardChargeDateAsEffectiveDate");
                }
            }
        }

        [DataMember]
        public bool MCardChargeDateAsEffectiveDate
        {
            get { return this.MCardChargeDateAsEffectiveDateField; }
            set
            {
                if ((this.MCardChargeDateAsEffectiveDateField.Equals(value) != true))
                {
                    this.MCardChargeDateAsEffectiveDateField = value;
                    this.RaisePropertyChanged("MCardChargeDateAsEffectiveDate");
                }
            }
        }

        [DataMember]
        public bool DisableStaticParkOutQrcode
        {
            get { return this.DisableStaticParkOutQrcodeField; }
            set
            {
                if ((this.DisableStaticParkOutQrcodeField.Equals(value) != true))
                {
                    this.DisableStaticParkOutQrcodeField = value;
                    this.RaisePropertyChanged("DisableStaticParkOutQrcode");
                }
            }
        }

        [DataMember]
        public string YunZongParkId
        {
            get { return this.YunZongParkIdField; }
            set
            {
                if ((object.ReferenceEquals(this.YunZongParkIdField, value) != true))
                {
                    this.YunZongParkIdField = value;
                    this.RaisePropertyChanged("YunZongParkId");
                }
            }
        }

        [DataMember]
        public bool YunZongIsEnable
        {
            get { return this.YunZongIsEnableField; }
            set
            {
                if ((this.YunZongIsEnableField.Equals(value) != true))
                {
                    this.YunZongIsEnableField = value;
                    this.RaisePropertyChanged("YunZongIsEnable");
                }
            }
        }

        [DataMember]
        public int RechargeCardType
        {
            get { return this.RechargeCardTypeField; }
            set
            {
                if ((object.ReferenceEquals(this.RechargeCardTypeField, value) != true))
                {
                    this.RechargeCardTypeField = value;
                    this.RaisePropertyChanged("RechargeCardType");
                }
            }
        }

        [DataMember]
        public int RechargeFreeAmount
        {
            get { return this.RechargeFreeAmountField; }
            set
            {
                if ((object.ReferenceEquals(this.RechargeFreeAmountField, value) != true))
                {
                    this.RechargeFreeAmountField = value;
                    this.RaisePropertyChanged("RechargeFreeAmount");
                }
            }
        }

        [DataMember]
        public bool PushWxRecoveryInfoToCarowners
        {
            get { return this.PushWxRecoveryInfoToCarownersField; }
            set
            {
                if ((this.PushWxRecoveryInfoToCarownersField.Equals(value) != true))
                {
                    this.PushWxRecoveryInfoToCarownersField = value;
                    this.RaisePropertyChanged("PushWxRecoveryInfoToCarowners");
                }
            }
        }

        [DataMember]
        public bool PushMessageRecoveryInfoToCarowners
        {
            get { return this.PushMessageRecoveryInfoToCarownersField; }
            set
            {
                if ((this.PushMessageRecoveryInfoToCarownersField.Equals(value) != true))
                {
                    this.PushMessageRecoveryInfoToCarownersField = value;
                    this.RaisePropertyChanged("PushMessageRecoveryInfoToCarowners");
                }
            }
        }
        
        [DataMember]
        public bool PopRecoveryInfoAfterPay
        {
            get { return this.PopRecoveryInfoAfterPayField; }
            set
            {
                if ((this.PopRecoveryInfoAfterPayField.Equals(value) != true))
                {
                    this.PopRecoveryInfoAfterPayField = value;
                    this.RaisePropertyChanged("PopRecoveryInfoAfterPay");
                }
            }
        }
        
        [DataMember]
        public ChargingConfigModel[] ChargingConfigList {
            get {
                return this.ChargingConfigListField;
            }
            set {
                if ((object.ReferenceEquals(this.ChargingConfigListField, value) != true)) {
                    this.ChargingConfigListField = value;
                    this.RaisePropertyChanged("ChargingConfigList");
                }
            }
        }

        [DataMember]
        public AdConfigModel[] AdConfigList {
            get {
                return this.AdConfigListField;
            }
            set {
                if ((object.ReferenceEquals(this.AdConfigListField, value) != true)) {
                    this.AdConfigListField = value;
                    this.RaisePropertyChanged("AdConfigList");
                }
            }
        }
        
        [DataMember]
        public AdVendorModel[] AdVendorList {
            get {
                return this.AdVendorListField;
            }
            set {
                if ((object.ReferenceEquals(this.AdVendorListField, value) != true)) {
                    this.AdVendorListField = value;
                    this.RaisePropertyChanged("AdVendorList");
                }
            }
        }

        [DataMember]
        public bool AutoInvoiceIsEnabled {
            get {
                return this.AutoInvoiceIsEnabledField;
            }
            set {
                if ((this.AutoInvoiceIsEnabledField.Equals(value) != true)) {
                    this.AutoInvoiceIsEnabledField = value;
                    this.RaisePropertyChanged("AutoInvoiceIsEnabled");
                }
            }
        }
        
        [DataMember]
        public bool CarOwnerRedInvoiceIsEnabled {
            get {
                return this.CarOwnerRedInvoiceIsEnabledField;
            }
            set {
                if ((this.CarOwnerRedInvoiceIsEnabledField.Equals(value) != true)) {
                    this.CarOwnerRedInvoiceIsEnabledField = value;
                    this.RaisePropertyChanged("CarOwnerRedInvoiceIsEnabled");
                }
            }
        }
        
        [DataMember]
        public int AutoTiming {
            get {
                return this.AutoTimingField;
            }
            set {
                if ((object.ReferenceEquals(this.AutoTimingField, value) != true)) {
                    this.AutoTimingField = value;
                    this.RaisePropertyChanged("AutoTiming");
                }
            }
        }
        
        [DataMember]
        public string AutoMobile {
            get {
                return this.AutoMobileField;
            }
            set {
                if ((object.ReferenceEquals(this.AutoMobileField, value) != true)) {
                    this.AutoMobileField = value;
                    this.RaisePropertyChanged("AutoMobile");
                }
            }
        }
        
        [DataMember]
        public string AutoEmail {
            get {
                return this.AutoEmailField;
            }
            set {
                if ((object.ReferenceEquals(this.AutoEmailField, value) != true)) {
                    this.AutoEmailField = value;
                    this.RaisePropertyChanged("AutoEmail");
                }
            }
        }

        [DataMember]
        public int RechargeCardInvoiceType
        {
            get { return this.RechargeCardInvoiceTypeField; }
            set
            {
                if ((object.ReferenceEquals(this.RechargeCardInvoiceTypeField, value) != true))
                {
                    this.RechargeCardInvoiceTypeField = value;
                    this.RaisePropertyChanged("RechargeCardInvoiceType");
                }
            }
        }

    }

}

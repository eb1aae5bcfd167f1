namespace ALROREN.Center.WSModel {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResImgUrlLst", Namespace="http://www.tordenia.com.cn")]
    public class ResImgUrlLst : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ALROREN.Center.WSModel.ResImgUrl[] ImgPathDataLstField;
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ALROREN.Center.WSModel.ResImgUrl[] ImgPathDataLst {
            get {
                return this.ImgPathDataLstField;
            }
            set {
                if ((object.ReferenceEquals(this.ImgPathDataLstField, value) != true)) {
                    this.ImgPathDataLstField = value;
                    this.RaisePropertyChanged("ImgPathDataLst");
                }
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PLS_ParkingLightInfo", Namespace="http://schemas.datacontract.org/2004/07/TordeNia.ParkLotSystem.Entity")]
    public class PLS_ParkingLightInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AreaNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AutoIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ControlBySystemField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LightStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime LightStatusUpdateTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MapNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MaxParkLotNumField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NodeIPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NodeNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NodePlaceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ParkingLightHeightField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ParkingLightNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ParkingLightNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ParkingLightWidthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ParkingLightXField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ParkingLightYField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProbeNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SwitchIPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SwitchNameField;
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AreaNo {
            get {
                return this.AreaNoField;
            }
            set {
                if ((object.ReferenceEquals(this.AreaNoField, value) != true)) {
                    this.AreaNoField = value;
                    this.RaisePropertyChanged("AreaNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AutoID {
            get {
                return this.AutoIDField;
            }
            set {
                if ((this.AutoIDField.Equals(value) != true)) {
                    this.AutoIDField = value;
                    this.RaisePropertyChanged("AutoID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ControlBySystem {
            get {
                return this.ControlBySystemField;
            }
            set {
                if ((this.ControlBySystemField.Equals(value) != true)) {
                    this.ControlBySystemField = value;
                    this.RaisePropertyChanged("ControlBySystem");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LightStatus {
            get {
                return this.LightStatusField;
            }
            set {
                if ((this.LightStatusField.Equals(value) != true)) {
                    this.LightStatusField = value;
                    this.RaisePropertyChanged("LightStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LightStatusUpdateTime {
            get {
                return this.LightStatusUpdateTimeField;
            }
            set {
                if ((this.LightStatusUpdateTimeField.Equals(value) != true)) {
                    this.LightStatusUpdateTimeField = value;
                    this.RaisePropertyChanged("LightStatusUpdateTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MapNo {
            get {
                return this.MapNoField;
            }
            set {
                if ((object.ReferenceEquals(this.MapNoField, value) != true)) {
                    this.MapNoField = value;
                    this.RaisePropertyChanged("MapNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxParkLotNum {
            get {
                return this.MaxParkLotNumField;
            }
            set {
                if ((this.MaxParkLotNumField.Equals(value) != true)) {
                    this.MaxParkLotNumField = value;
                    this.RaisePropertyChanged("MaxParkLotNum");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NodeIP {
            get {
                return this.NodeIPField;
            }
            set {
                if ((object.ReferenceEquals(this.NodeIPField, value) != true)) {
                    this.NodeIPField = value;
                    this.RaisePropertyChanged("NodeIP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NodeName {
            get {
                return this.NodeNameField;
            }
            set {
                if ((object.ReferenceEquals(this.NodeNameField, value) != true)) {
                    this.NodeNameField = value;
                    this.RaisePropertyChanged("NodeName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NodePlace {
            get {
                return this.NodePlaceField;
            }
            set {
                if ((this.NodePlaceField.Equals(value) != true)) {
                    this.NodePlaceField = value;
                    this.RaisePropertyChanged("NodePlace");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ParkingLightHeight {
            get {
                return this.ParkingLightHeightField;
            }
            set {
                if ((this.ParkingLightHeightField.Equals(value) != true)) {
                    this.ParkingLightHeightField = value;
                    this.RaisePropertyChanged("ParkingLightHeight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParkingLightName {
            get {
                return this.ParkingLightNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ParkingLightNameField, value) != true)) {
                    this.ParkingLightNameField = value;
                    this.RaisePropertyChanged("ParkingLightName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParkingLightNo {
            get {
                return this.ParkingLightNoField;
            }
            set {
                if ((object.ReferenceEquals(this.ParkingLightNoField, value) != true)) {
                    this.ParkingLightNoField = value;
                    this.RaisePropertyChanged("ParkingLightNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ParkingLightWidth {
            get {
                return this.ParkingLightWidthField;
            }
            set {
                if ((this.ParkingLightWidthField.Equals(value) != true)) {
                    this.ParkingLightWidthField = value;
                    this.RaisePropertyChanged("ParkingLightWidth");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ParkingLightX {
            get {
                return this.ParkingLightXField;
            }
            set {
                if ((this.ParkingLightXField.Equals(value) != true)) {
                    this.ParkingLightXField = value;
                    this.RaisePropertyChanged("ParkingLightX");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ParkingLightY {
            get {
                return this.ParkingLightYField;
            }
            set {
                if ((this.ParkingLightYField.Equals(value) != true)) {
                    this.ParkingLightYField = value;
                    this.RaisePropertyChanged("ParkingLightY");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProbeNo {
            get {
                return this.ProbeNoField;
            }
            set {
                if ((object.ReferenceEquals(this.ProbeNoField, value) != true)) {
                    this.ProbeNoField = value;
                    this.RaisePropertyChanged("ProbeNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SwitchIP {
            get {
                return this.SwitchIPField;
            }
            set {
                if ((object.ReferenceEquals(this.SwitchIPField, value) != true)) {
                    this.SwitchIPField = value;
                    this.RaisePropertyChanged("SwitchIP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SwitchName {
            get {
                return this.SwitchNameField;
            }
            set {
                if ((object.ReferenceEquals(this.SwitchNameField, value) != true)) {
                    this.SwitchNameField = value;
                    this.RaisePropertyChanged("SwitchName");
                }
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CatHealthCheckReqPackage", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Server")]
    public class CatHealthCheckReqPackage : ALROREN.Center.WSModel.ClientReqPackage {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CalendarNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CurrentCheckIntervalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CurrentTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FreeLeaveMinutesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ParkAvailableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ParkIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SoftNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SoftVersionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TariffNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BlueSecretField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CalendarNo {
            get {
                return this.CalendarNoField;
            }
            set {
                if ((object.ReferenceEquals(this.CalendarNoField, value) != true)) {
                    this.CalendarNoField = value;
                    this.RaisePropertyChanged("CalendarNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CurrentCheckInterval {
            get {
                return this.CurrentCheckIntervalField;
            }
            set {
                if ((this.CurrentCheckIntervalField.Equals(value) != true)) {
                    this.CurrentCheckIntervalField = value;
                    this.RaisePropertyChanged("CurrentCheckInterval");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CurrentTime {
            get {
                return this.CurrentTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.CurrentTimeField, value) != true)) {
                    this.CurrentTimeField = value;
                    this.RaisePropertyChanged("CurrentTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FreeLeaveMinutes {
            get {
                return this.FreeLeaveMinutesField;
            }
            set {
                if ((this.FreeLeaveMinutesField.Equals(value) != true)) {
                    this.FreeLeaveMinutesField = value;
                    this.RaisePropertyChanged("FreeLeaveMinutes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ParkAvailable {
            get {
                return this.ParkAvailableField;
            }
            set {
                if ((this.ParkAvailableField.Equals(value) != true)) {
                    this.ParkAvailableField = value;
                    this.RaisePropertyChanged("ParkAvailable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ParkID {
            get {
                return this.ParkIDField;
            }
            set {
                if ((this.ParkIDField.Equals(value) != true)) {
                    this.ParkIDField = value;
                    this.RaisePropertyChanged("ParkID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SoftNo {
            get {
                return this.SoftNoField;
            }
            set {
                if ((object.ReferenceEquals(this.SoftNoField, value) != true)) {
                    this.SoftNoField = value;
                    this.RaisePropertyChanged("SoftNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SoftVersion {
            get {
                return this.SoftVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.SoftVersionField, value) != true)) {
                    this.SoftVersionField = value;
                    this.RaisePropertyChanged("SoftVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TariffNo {
            get {
                return this.TariffNoField;
            }
            set {
                if ((object.ReferenceEquals(this.TariffNoField, value) != true)) {
                    this.TariffNoField = value;
                    this.RaisePropertyChanged("TariffNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BlueSecret {
            get {
                return this.BlueSecretField;
            }
            set {
                if ((object.ReferenceEquals(this.BlueSecretField, value) != true)) {
                    this.BlueSecretField = value;
                    this.RaisePropertyChanged("BlueSecret");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CatMsgSourceStatus", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.Common")]
    public enum CatMsgSourceStatus {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = -1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Undefined = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Use = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Suspend = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Delete = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Lock = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WaitingForConfirmingEmail = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WaitingForFinishingRegister = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConfirmingByArea = 30,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConfirmingByUser = 31,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RejectedByArea = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RejectedByUser = 33,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CatMsgStatus", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.Common")]
    public enum CatMsgStatus {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        New = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Prompted = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Done = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CatMsgType", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.Common")]
    public enum CatMsgType {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        All = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Welcome = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ParkBookSuccess = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ParkPaySuccess = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MonthlyCardPaySuccess = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CardRechargeSuccess = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PropertyChargePaySuccess = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CommentNotice = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MonthlyCardPayNotice = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PropertyChargePayNotice = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LockCarNotice = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnlockCarNotice = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Notice = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DiscountNotice = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RequestMsg = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConfirmRequestMsg = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AcceptRequestMsg = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ParkBookPaySuccess = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ApplyVisitorOrder = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ApproveVisitorOrderAgree = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ApproveVisitorOrderReject = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ApplyGuestOrder = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ApproveGuestOrderAgree = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ApproveGuestOrderReject = 24,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ApproveTollInfo = 25,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CommentMsg = 26,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ParkInMsg = 27,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InParkLocation = 28,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OpenEInvoice = 29,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ParkBookFail = 30,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ParkBookApprove = 31,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ParkDodgingTollPay = 32,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ChargeType", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.Common")]
    public enum ChargeType {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ParkCharge = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MonthlyCharge = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SCardCharge = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PropertyCharge = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ParkBookCharge = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ParkDodgingTollPay = 5,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OrderStatus", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.Common")]
    public enum OrderStatus {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        All = -1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WaitingPay = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SuccessPay = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CancelPay = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefundIng = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefundSuccess = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefundFail = 5,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PayType", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.Common")]
    public enum PayType {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MobileApp = -1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Undefined = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OfflinePay = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CashPay = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StoredCardPay = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BankCardPay = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AliPay = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        YctPay = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WXPay = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BookingPay = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HstPay = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InterfacePay = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AliPayNoPsw = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AfterPay = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PosWXPay = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PosAliPay = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CcbPayNoPsw = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CcbDragonPay = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CcbWxPay = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CcbAliPay = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CcbUmsPay = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UmsPayNoPsw = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ETCPay = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AbcPayNoPsw = 30,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AbcC2BPay = 31,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WXPayNoPsw = 35,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PosC2BPay = 36,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PRPay = 37,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HzBankC2BPay = 38,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BcmPay = 39,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BocPay = 44,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CmbPay = 45,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SwiftpassC2BPay = 46,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BankTransferAccounts = 47,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SandPay = 48,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UmsPayOnline = 49,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UmsMopC2BPay = 50,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AllinpayPay = 51,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CmbMchordersPay = 52,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IcbcPay = 53,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TttfPay = 54,
        
        // the name the client's commit (057) gives a payment that names no pay type: paid through Alipay
        THIRD_ALIPAY = AliPay,
        // the name the client's Alipay WAP notice (057) gives its payment: paid through Alipay
        Alipay_Wap = AliPay,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ShakeDeviceType", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.Common")]
    public enum ShakeDeviceType {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Door = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserType", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.CATone.User")]
    public enum UserType {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        All = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NormalUser = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Tenant = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Owner = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HouseHolder = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BusinessMan = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SecurityCommissioner = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeptCommissioner = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PropertyManager = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PropertyOperator = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IntercomAdmin = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Anonymous = 98,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SysUser = 99,
    }
}

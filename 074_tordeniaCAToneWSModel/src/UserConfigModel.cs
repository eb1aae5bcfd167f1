namespace tordenia.CATone.WSModel {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// UserConfigModel
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserConfigModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Us" +
        "er")]
    [System.SerializableAttribute()]
    public partial class UserConfigModel : tordenia.CATone.WSModel.ResultData {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime CreateDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CreateOperIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsLockCarField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsReceiveDiscountMsgField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsReceiveMsgInAlipayField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsReceiveMsgInWxField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsPushDayReportField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsPushWeekReportField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsPushMonthReportField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsReceiveRequestMsgField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsSendMsgOnLockCarField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AppKeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime UpdateDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UpdateOperIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UserIDField;
        
        /// <summary>
        /// CreateDate
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreateDate {
            get {
                return this.CreateDateField;
            }
            set {
                if ((this.CreateDateField.Equals(value) != true)) {
                    this.CreateDateField = value;
                    this.RaisePropertyChanged("CreateDate");
                }
            }
        }
        
        /// <summary>
        /// CreateOperID
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CreateOperID {
            get {
                return this.CreateOperIDField;
            }
            set {
                if ((this.CreateOperIDField.Equals(value) != true)) {
                    this.CreateOperIDField = value;
                    this.RaisePropertyChanged("CreateOperID");
                }
            }
        }
        
        /// <summary>
        /// IsLockCar
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsLockCar {
            get {
                return this.IsLockCarField;
            }
            set {
                if ((this.IsLockCarField.Equals(value) != true)) {
                    this.IsLockCarField = value;
                    this.RaisePropertyChanged("IsLockCar");
                }
            }
        }
        
        /// <summary>
        /// IsReceiveDiscountMsg
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsReceiveDiscountMsg {
            get {
                return this.IsReceiveDiscountMsgField;
            }
            set {
                if ((this.IsReceiveDiscountMsgField.Equals(value) != true)) {
                    this.IsReceiveDiscountMsgField = value;
                    this.RaisePropertyChanged("IsReceiveDiscountMsg");
                }
            }
        }
        
        /// <summary>
        /// IsReceiveMsgInAlipay
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsReceiveMsgInAlipay {
            get {
                return this.IsReceiveMsgInAlipayField;
            }
            set {
                if ((this.IsReceiveMsgInAlipayField.Equals(value) != true)) {
                    this.IsReceiveMsgInAlipayField = value;
                    this.RaisePropertyChanged("IsReceiveMsgInAlipay");
                }
            }
        }
        
        /// <summary>
        /// IsReceiveMsgInWx
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsReceiveMsgInWx {
            get {
                return this.IsReceiveMsgInWxField;
            }
            set {
                if ((this.IsReceiveMsgInWxField.Equals(value) != true)) {
                    this.IsReceiveMsgInWxField = value;
                    this.RaisePropertyChanged("IsReceiveMsgInWx");
                }
            }
        }

        /// <summary>
        /// IsPushDayReport
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsPushDayReport {
            get {
                return this.IsPushDayReportField;
            }
            set {
                if ((this.IsPushDayReportField.Equals(value) != true)) {
                    this.IsPushDayReportField = value;
                    this.RaisePropertyChanged("IsPushDayReport");
                }
            }
        }
        
        /// <summary>
        /// IsPushWeekReport
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsPushWeekReport {
            get {
                return this.IsPushWeekReportField;
            }
            set {
                if ((this.IsPushWeekReportField.Equals(value) != true)) {
                    this.IsPushWeekReportField = value;
                    this.RaisePropertyChanged("IsPushWeekReport");
                }
            }
        }
        
        /// <summary>
        /// IsPushMonthReport
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsPushMonthReport {
            get {
                return this.IsPushMonthReportField;
            }
            set {
                if ((this.IsPushMonthReportField.Equals(value) != true)) {
                    this.IsPushMonthReportField = value;
                    this.RaisePropertyChanged("IsPushMonthReport");
                }
            }
        }

        /// <summary>
        /// IsReceiveRequestMsg
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsReceiveRequestMsg {
            get {
                return this.IsReceiveRequestMsgField;
            }
            set {
                if ((this.IsReceiveRequestMsgField.Equals(value) != true)) {
                    this.IsReceiveRequestMsgField = value;
                    this.RaisePropertyChanged("IsReceiveRequestMsg");
                }
            }
        }

        /// <summary>
        /// IsSendMsgOnLockCar
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSendMsgOnLockCar {
            get {
                return this.IsSendMsgOnLockCarField;
            }
            set {
                if ((this.IsSendMsgOnLockCarField.Equals(value) != true)) {
                    this.IsSendMsgOnLockCarField = value;
                    this.RaisePropertyChanged("IsSendMsgOnLockCar");
                }
            }
        }

        
        /// <summary>
        /// AppKey
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AppKey {
            get {
                return this.AppKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.AppKeyField, value) != true)) {
                    this.AppKeyField = value;
                    this.RaisePropertyChanged("AppKey");
                }
            }
        }
        
        /// <summary>
        /// UpdateDate
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime UpdateDate {
            get {
                return this.UpdateDateField;
            }
            set {
                if ((this.UpdateDateField.Equals(value) != true)) {
                    this.UpdateDateField = value;
                    this.RaisePropertyChanged("UpdateDate");
                }
            }
        }
        
        /// <summary>
        /// UpdateOperID
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UpdateOperID {
            get {
                return this.UpdateOperIDField;
            }
            set {
                if ((this.UpdateOperIDField.Equals(value) != true)) {
                    this.UpdateOperIDField = value;
                    this.RaisePropertyChanged("UpdateOperID");
                }
            }
        }
        
        /// <summary>
        /// UserID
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
    }
}

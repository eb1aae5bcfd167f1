namespace tordenia.CATone.WSModel {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// DodgingTollModel
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DodgingTollModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Do" +
        "dgingToll")]
    [System.SerializableAttribute()]
    public partial class DodgingTollModel : tordenia.CATone.WSModel.ResultData {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AreaIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AutoIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long CardInOutIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CardNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal DodgingTollAmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InControllerNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime InDateTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime InTimeEndField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime InTimeStartField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LicensePlateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OutControllerNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime OutDateTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime OutTimeEndField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime OutTimeStartField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal PaidAmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ParkTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal PayAmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime PayDateTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayOrderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PayStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PayType PayTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Photo_InField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Photo_OutField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal TotalAmountField;
        
        /// <summary>
        /// AreaID
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AreaID {
            get {
                return this.AreaIDField;
            }
            set {
                this.AreaIDField = value;
            }
        }
        
        /// <summary>
        /// AutoID
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AutoID {
            get {
                return this.AutoIDField;
            }
            set {
                this.AutoIDField = value;
            }
        }
        
        /// <summary>
        /// CardInOutId
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long CardInOutId {
            get {
                return this.CardInOutIdField;
            }
            set {
                this.CardInOutIdField = value;
            }
        }
        
        /// <summary>
        /// CardNo
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CardNo {
            get {
                return this.CardNoField;
            }
            set {
                this.CardNoField = value;
            }
        }
        
        /// <summary>
        /// DodgingTollAmount
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal DodgingTollAmount {
            get {
                return this.DodgingTollAmountField;
            }
            set {
                this.DodgingTollAmountField = value;
            }
        }
        
        /// <summary>
        /// InControllerNo
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InControllerNo {
            get {
                return this.InControllerNoField;
            }
            set {
                this.InControllerNoField = value;
            }
        }
        
        /// <summary>
        /// InDateTime
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime InDateTime {
            get {
                return this.InDateTimeField;
            }
            set {
                this.InDateTimeField = value;
            }
        }
        
        /// <summary>
        /// InTimeEnd
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime InTimeEnd {
            get {
                return this.InTimeEndField;
            }
            set {
                this.InTimeEndField = value;
            }
        }
        
        /// <summary>
        /// InTimeStart
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime InTimeStart {
            get {
                return this.InTimeStartField;
            }
            set {
                this.InTimeStartField = value;
            }
        }
        
        /// <summary>
        /// LicensePlate
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LicensePlate {
            get {
                return this.LicensePlateField;
            }
            set {
                this.LicensePlateField = value;
            }
        }
        
        /// <summary>
        /// OutControllerNo
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OutControllerNo {
            get {
                return this.OutControllerNoField;
            }
            set {
                this.OutControllerNoField = value;
            }
        }
        
        /// <summary>
        /// OutDateTime
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime OutDateTime {
            get {
                return this.OutDateTimeField;
            }
            set {
                this.OutDateTimeField = value;
            }
        }
        
        /// <summary>
        /// OutTimeEnd
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime OutTimeEnd {
            get {
                return this.OutTimeEndField;
            }
            set {
                this.OutTimeEndField = value;
            }
        }
        
        /// <summary>
        /// OutTimeStart
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime OutTimeStart {
            get {
                return this.OutTimeStartField;
            }
            set {
                this.OutTimeStartField = value;
            }
        }
        
        /// <summary>
        /// PaidAmount
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PaidAmount {
            get {
                return this.PaidAmountField;
            }
            set {
                this.PaidAmountField = value;
            }
        }
        
        /// <summary>
        /// ParkTime
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ParkTime {
            get {
                return this.ParkTimeField;
            }
            set {
                this.ParkTimeField = value;
            }
        }
        
        /// <summary>
        /// PayAmount
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PayAmount {
            get {
                return this.PayAmountField;
            }
            set {
                this.PayAmountField = value;
            }
        }
        
        /// <summary>
        /// PayDateTime
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime PayDateTime {
            get {
                return this.PayDateTimeField;
            }
            set {
                this.PayDateTimeField = value;
            }
        }
        
        /// <summary>
        /// PayOrder
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PayOrder {
            get {
                return this.PayOrderField;
            }
            set {
                this.PayOrderField = value;
            }
        }
        
        /// <summary>
        /// PayStatus
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PayStatus {
            get {
                return this.PayStatusField;
            }
            set {
                this.PayStatusField = value;
            }
        }
        
        /// <summary>
        /// PayType
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PayType PayType {
            get {
                return this.PayTypeField;
            }
            set {
                this.PayTypeField = value;
            }
        }
        
        /// <summary>
        /// Photo_In
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Photo_In {
            get {
                return this.Photo_InField;
            }
            set {
                this.Photo_InField = value;
            }
        }
        
        /// <summary>
        /// Photo_Out
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Photo_Out {
            get {
                return this.Photo_OutField;
            }
            set {
                this.Photo_OutField = value;
            }
        }
        
        /// <summary>
        /// TotalAmount
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal TotalAmount {
            get {
                return this.TotalAmountField;
            }
            set {
                this.TotalAmountField = value;
            }
        }
    }
}

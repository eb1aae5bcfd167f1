namespace tordenia.CATone.WSModel {
    using System.Runtime.Serialization;
    
    /// <summary>
    /// UnifiedReceivablesQrcodeInfo
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UnifiedReceivablesQrcodeInfo", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Or" +
        "der")]
    [System.SerializableAttribute()]
    public partial class UnifiedReceivablesQrcodeInfo : tordenia.CATone.WSModel.ResultData {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AreaIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrderNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QrcodeField;
        
        /// <summary>
        /// AreaID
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
        /// OrderNo
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OrderNo {
            get {
                return this.OrderNoField;
            }
            set {
                if ((object.ReferenceEquals(this.OrderNoField, value) != true)) {
                    this.OrderNoField = value;
                    this.RaisePropertyChanged("OrderNo");
                }
            }
        }
        
        /// <summary>
        /// Qrcode
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Qrcode {
            get {
                return this.QrcodeField;
            }
            set {
                if ((object.ReferenceEquals(this.QrcodeField, value) != true)) {
                    this.QrcodeField = value;
                    this.RaisePropertyChanged("Qrcode");
                }
            }
        }
    }
}

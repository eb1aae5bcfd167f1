namespace tordenia.CATone.WSModel {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// MonthTariffModel
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MonthTariffModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Card" +
        "")]
    [System.SerializableAttribute()]
    public partial class MonthTariffModel : tordenia.CATone.WSModel.ResultData {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TariffIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TariffNameField;
        
        /// <summary>
        /// TariffID
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TariffID {
            get {
                return this.TariffIDField;
            }
            set {
                if ((this.TariffIDField.Equals(value) != true)) {
                    this.TariffIDField = value;
                    this.RaisePropertyChanged("TariffID");
                }
            }
        }
        
        /// <summary>
        /// TariffName
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TariffName {
            get {
                return this.TariffNameField;
            }
            set {
                if ((object.ReferenceEquals(this.TariffNameField, value) != true)) {
                    this.TariffNameField = value;
                    this.RaisePropertyChanged("TariffName");
                }
            }
        }
    }
}

namespace tordenia.CATone.WSModel {
    using System.Runtime.Serialization;
    
   
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="ParkOutEventTotalModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Car")]
    public class ParkOutEventTotalModel : ParkInEventTotalModel {

        [OptionalFieldAttribute()]
        private int InvalidFeeTotalField;
        
        [OptionalFieldAttribute()]
        private int NoFeeTotalField;
        
        [OptionalFieldAttribute()]
        private int NoInTotalField;
        
        [DataMemberAttribute()]
        public int InvalidFeeTotal {
            get {
                return this.InvalidFeeTotalField;
            }
            set {
                if ((this.InvalidFeeTotalField.Equals(value) != true)) {
                    this.InvalidFeeTotalField = value;
                    this.RaisePropertyChanged("InvalidFeeTotal");
                }
            }
        }
        
        [DataMemberAttribute()]
        public int NoFeeTotal {
            get {
                return this.NoFeeTotalField;
            }
            set {
                if ((this.NoFeeTotalField.Equals(value) != true)) {
                    this.NoFeeTotalField = value;
                    this.RaisePropertyChanged("NoFeeTotal");
                }
            }
        }
        
        [DataMemberAttribute()]
        public int NoInTotal {
            get {
                return this.NoInTotalField;
            }
            set {
                if ((this.NoInTotalField.Equals(value) != true)) {
                    this.NoInTotalField = value;
                    this.RaisePropertyChanged("NoInTotal");
                }
            }
        }
    }
}

namespace tordenia.CATone.WSModel {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ZznzTollDataTotalModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.Park.TollData")]
    [System.SerializableAttribute()]
    public class ZznzTollDataTotalModel : tordenia.CATone.WSModel.ResultData, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DiscountTimesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal DiscountTotalAmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal DiscountTotalRealAmountField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DiscountTimes {
            get {
                return this.DiscountTimesField;
            }
            set {
                if ((this.DiscountTimesField.Equals(value) != true)) {
                    this.DiscountTimesField = value;
                    this.RaisePropertyChanged("DiscountTimes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal DiscountTotalAmount {
            get {
                return this.DiscountTotalAmountField;
            }
            set {
                if ((this.DiscountTotalAmountField.Equals(value) != true)) {
                    this.DiscountTotalAmountField = value;
                    this.RaisePropertyChanged("DiscountTotalAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal DiscountTotalRealAmount {
            get {
                return this.DiscountTotalRealAmountField;
            }
            set {
                if ((this.DiscountTotalRealAmountField.Equals(value) != true)) {
                    this.DiscountTotalRealAmountField = value;
                    this.RaisePropertyChanged("DiscountTotalRealAmount");
                }
            }
        }
    }
}

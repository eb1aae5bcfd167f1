namespace tordenia.CATone.WSModel
{
    using tordenia.CATone.WSModel;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BookingBerthOfDaysModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Booking")]
    [System.SerializableAttribute()]
    public class BookingBerthOfDaysModel : ResultData {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TimeIntervalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<BookingBerthModel> DaysField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TimeInterval {
            get {
                return this.TimeIntervalField;
            }
            set {
                if ((string.IsNullOrEmpty(this.TimeIntervalField) == true)) {
                    this.TimeIntervalField = value;
                    this.RaisePropertyChanged("TimeInterval");
                }
                else {
                    if ((this.TimeIntervalField.Equals(value) != true)) {
                        this.TimeIntervalField = value;
                        this.RaisePropertyChanged("TimeInterval");
                    }
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<BookingBerthModel> Days {
            get {
                return this.DaysField;
            }
            set {
                if ((this.DaysField == null)) {
                    this.DaysField = value;
                    this.RaisePropertyChanged("Days");
                }
                else {
                    if ((this.DaysField.Equals(value) != true)) {
                        this.DaysField = value;
                        this.RaisePropertyChanged("Days");
                    }
                }
            }
        }
    }
}

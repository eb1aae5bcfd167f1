namespace tordenia.CATone.WSModel {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BookingBerthModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Booking")]
    [System.SerializableAttribute()]
    public class BookingBerthModel : tordenia.CATone.WSModel.ResultData {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TimeIntervalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> OrderDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ShortDayField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WeekNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AvailibleCountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LeftCountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int BookCountField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TimeInterval {
            get {
                return this.TimeIntervalField;
            }
            set {
                if ((string.IsNullOrEmpty(this.TimeIntervalField) != true)) {
                    if ((this.TimeIntervalField.Equals(value) != true)) {
                        this.TimeIntervalField = value;
                        this.RaisePropertyChanged("TimeInterval");
                    }
                }
                else {
                    this.TimeIntervalField = value;
                    this.RaisePropertyChanged("TimeInterval");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> OrderDate {
            get {
                return this.OrderDateField;
            }
            set {
                if ((this.OrderDateField.HasValue == true)) {
                    if ((this.OrderDateField.Equals(value) != true)) {
                        this.OrderDateField = value;
                        this.RaisePropertyChanged("OrderDate");
                    }
                }
                else {
                    this.OrderDateField = value;
                    this.RaisePropertyChanged("OrderDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ShortDay {
            get {
                return this.ShortDayField;
            }
            set {
                if ((string.IsNullOrEmpty(this.ShortDayField) != true)) {
                    if ((this.ShortDayField.Equals(value) != true)) {
                        this.ShortDayField = value;
                        this.RaisePropertyChanged("ShortDay");
                    }
                }
                else {
                    this.ShortDayField = value;
                    this.RaisePropertyChanged("ShortDay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WeekName {
            get {
                return this.WeekNameField;
            }
            set {
                if ((string.IsNullOrEmpty(this.WeekNameField) != true)) {
                    if ((this.WeekNameField.Equals(value) != true)) {
                        this.WeekNameField = value;
                        this.RaisePropertyChanged("WeekName");
                    }
                }
                else {
                    this.WeekNameField = value;
                    this.RaisePropertyChanged("WeekName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AvailibleCount {
            get {
                return this.AvailibleCountField;
            }
            set {
                if ((this.AvailibleCountField.Equals(value) != true)) {
                    this.AvailibleCountField = value;
                    this.RaisePropertyChanged("AvailibleCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LeftCount {
            get {
                return this.LeftCountField;
            }
            set {
                if ((this.LeftCountField.Equals(value) != true)) {
                    this.LeftCountField = value;
                    this.RaisePropertyChanged("LeftCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int BookCount {
            get {
                return this.BookCountField;
            }
            set {
                if ((this.BookCountField.Equals(value) != true)) {
                    this.BookCountField = value;
                    this.RaisePropertyChanged("BookCount");
                }
            }
        }
    }
}

namespace tordenia.CATone.WSModel {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DBQueryFormat", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.Util")]
    [System.SerializableAttribute()]
    public class DBQueryFormat : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MaxRowCountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long RowIndexField;
        
        public DBQueryFormat(long rowIndex, int maxRowCount) {
            this.RowIndex = rowIndex;
            this.MaxRowCount = maxRowCount;
        }
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int MaxRowCount {
            get {
                return this.MaxRowCountField;
            }
            set {
                if ((this.MaxRowCountField.Equals(value) != true)) {
                    this.MaxRowCountField = value;
                    this.RaisePropertyChanged("MaxRowCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long RowIndex {
            get {
                return this.RowIndexField;
            }
            set {
                if ((this.RowIndexField.Equals(value) != true)) {
                    this.RowIndexField = value;
                    this.RaisePropertyChanged("RowIndex");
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
}

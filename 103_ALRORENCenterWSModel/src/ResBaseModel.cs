namespace ALROREN.Center.WSModel {
    using System.Runtime.Serialization;
    using System;
    
    
    /// <summary>
    /// ResBaseModel
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResBaseModel", Namespace="http://www.tordenia.com.cn")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResUploadImgModel))]
    public partial class ResBaseModel : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime ResDateTimeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int ResStatusField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string ResStatusDescField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ResDateTime {
            get {
                return this.ResDateTimeField;
            }
            set {
                if ((this.ResDateTimeField.Equals(value) != true)) {
                    this.ResDateTimeField = value;
                    this.RaisePropertyChanged("ResDateTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ResStatus {
            get {
                return this.ResStatusField;
            }
            set {
                if ((this.ResStatusField.Equals(value) != true)) {
                    this.ResStatusField = value;
                    this.RaisePropertyChanged("ResStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResStatusDesc {
            get {
                return this.ResStatusDescField;
            }
            set {
                if ((object.ReferenceEquals(this.ResStatusDescField, value) != true)) {
                    this.ResStatusDescField = value;
                    this.RaisePropertyChanged("ResStatusDesc");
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

namespace tordenia.CATone.WSModel {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// ControllerSimpleModel
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ControllerSimpleModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.Park.Controller")]
    [System.SerializableAttribute()]
    public partial class ControllerSimpleModel : tordenia.CATone.WSModel.ResultData, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ControllerNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DeviceIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FullNameField;

        /// <summary>
        /// ControllerNo
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ControllerNo {
            get {
                return this.ControllerNoField;
            }
            set {
                if ((object.ReferenceEquals(this.ControllerNoField, value) != true)) {
                    this.ControllerNoField = value;
                    this.RaisePropertyChanged("ControllerNo");
                }
            }
        }
        
        /// <summary>
        /// DeviceID
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DeviceID {
            get {
                return this.DeviceIDField;
            }
            set {
                if ((this.DeviceIDField.Equals(value) != true)) {
                    this.DeviceIDField = value;
                    this.RaisePropertyChanged("DeviceID");
                }
            }
        }
        
        /// <summary>
        /// FullName
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FullName {
            get {
                return this.FullNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FullNameField, value) != true)) {
                    this.FullNameField = value;
                    this.RaisePropertyChanged("FullName");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// RaisePropertyChanged
        /// </summary>
        /// <param name="propertyName">propertyName</param>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

/*
 * Result envelope in the tempuri.org namespace that pairs an integer Result with optional Msg
 * text. It carries its own copy of the extension-data and change-notification members seen in
 * JsonResult rather than inheriting them.
 */
namespace tordenia.CATone.WSModel
{
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ResultInfo", Namespace="http://tempuri.org/")]
    [global::System.SerializableAttribute()]
    public class ResultInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// ResultField lacks OptionalField, unlike MsgField. For runtime [Serializable] formatting,
        /// only Msg is marked as allowed to be missing from an older stream.
        /// </summary>
        private int ResultField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string MsgField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int Result
        {
            get {
                return this.ResultField;
            }
            set {
                // IsRequired=true makes data-contract deserialization fail when the Result element
                // is absent. As an int, Result is always written, zero included.
                if ((this.ResultField.Equals(value) != true)) {
                    this.ResultField = value;
                    this.RaisePropertyChanged("Result");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Msg
        {
            get {
                return this.MsgField;
            }
            set {
                // EmitDefaultValue=false drops a null Msg from the message. Order=1 places Msg
                // after Result, whose order is left at the default and therefore comes first.
                if ((object.ReferenceEquals(this.MsgField, value) != true)) {
                    this.MsgField = value;
                    this.RaisePropertyChanged("Msg");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            // The local copy keeps a concurrent unsubscribe from nulling the delegate between the
            // check and the call.
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

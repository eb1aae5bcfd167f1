/*
 * Base contract with no data members of its own that supplies two services. ExtensionData keeps
 * unknown elements read during data-contract deserialization so they are written back out, and
 * RaisePropertyChanged lets subclasses notify listeners. The KnownType attribute lets a ResResult
 * instance be sent where JsonResult is declared.
 */
namespace tordenia.CATone.WSModel
{
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="JsonResult", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.Util")]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(tordenia.CATone.WSModel.ResResult))]
    [global::System.SerializableAttribute()]
    public class JsonResult : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// NonSerialized keeps this buffer out of runtime [Serializable] formatting. Only the
        /// data-contract serializer fills and reads it.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            // Copying the delegate first means a handler removed on another thread after the null
            // check cannot make the call hit null.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

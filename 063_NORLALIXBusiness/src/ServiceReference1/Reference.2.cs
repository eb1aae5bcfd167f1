namespace NORLALIX.Business.ServiceReference1 {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WstpResult", Namespace="HTTP://WWW.WSTP-SERVICE.EXAMPLE/")]
    [System.SerializableAttribute()]
    public partial class WstpResult : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string errMsgField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int resultField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, IsRequired=true)]
        public string data {
            get {
                return this.dataField;
            }
            set {
                if ((object.ReferenceEquals(this.dataField, value) != true)) {
                    this.dataField = value;
                    this.RaisePropertyChanged("data");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, IsRequired=true)]
        public string errMsg {
            get {
                return this.errMsgField;
            }
            set {
                if ((object.ReferenceEquals(this.errMsgField, value) != true)) {
                    this.errMsgField = value;
                    this.RaisePropertyChanged("errMsg");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, IsRequired=true)]
        public int result {
            get {
                return this.resultField;
            }
            set {
                if ((this.resultField.Equals(value) != true)) {
                    this.resultField = value;
                    this.RaisePropertyChanged("result");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="HTTP://WWW.WSTP-SERVICE.EXAMPLE/", ConfigurationName="ServiceReference1.WbsSoap")]
    public interface WbsSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="HTTP://WWW.WSTP-SERVICE.EXAMPLE/doWstpTest", ReplyAction="*")]
        doWstpTestResponse doWstpTest(doWstpTestRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="HTTP://WWW.WSTP-SERVICE.EXAMPLE/Authenticated", ReplyAction="*")]
        AuthenticatedResponse Authenticated(AuthenticatedRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="HTTP://WWW.WSTP-SERVICE.EXAMPLE/FetchUserinfo", ReplyAction="*")]
        FetchUserinfoResponse FetchUserinfo(FetchUserinfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="HTTP://WWW.WSTP-SERVICE.EXAMPLE/MapRecognised", ReplyAction="*")]
        MapRecognisedResponse MapRecognised(MapRecognisedRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="HTTP://WWW.WSTP-SERVICE.EXAMPLE/doWstpRequest", ReplyAction="*")]
        doWstpRequestResponse doWstpRequest(doWstpRequestRequest request);
    }
}

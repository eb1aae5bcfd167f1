namespace tordenia.os.WSProxy.TelneViaWebService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CancelParkingFee", WrapperNamespace="http://service.dralalio.com", IsWrapped=true)]
    public partial class CancelParkingFeeRequest {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.dralalio.com", Order=0)]
        public string json;
        
        public CancelParkingFeeRequest() {
        }
        
        public CancelParkingFeeRequest(string json) {
            this.json = json;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CancelParkingFeeResponse", WrapperNamespace="http://service.dralalio.com", IsWrapped=true)]
    public partial class CancelParkingFeeResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.dralalio.com", Order=0)]
        public string @return;
        
        public CancelParkingFeeResponse() {
        }
        
        public CancelParkingFeeResponse(string @return) {
            this.@return = @return;
        }
    }
}

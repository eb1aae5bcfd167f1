namespace Wcf.TelneViaWebService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CancelParkingFee", WrapperNamespace="http://service.dralalio.com", IsWrapped=true)]
    public class CancelParkingFeeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.dralalio.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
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
    public class CancelParkingFeeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.dralalio.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string @return;
        
        public CancelParkingFeeResponse() {
        }
        
        public CancelParkingFeeResponse(string @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DllGetCardParktime", WrapperNamespace="http://service.dralalio.com", IsWrapped=true)]
    public class DllGetCardParktimeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.dralalio.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string json;
        
        public DllGetCardParktimeRequest() {
        }
        
        public DllGetCardParktimeRequest(string json) {
            this.json = json;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DllGetCardParktimeResponse", WrapperNamespace="http://service.dralalio.com", IsWrapped=true)]
    public class DllGetCardParktimeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.dralalio.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string @return;
        
        public DllGetCardParktimeResponse() {
        }
        
        public DllGetCardParktimeResponse(string @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ProcParkingFee", WrapperNamespace="http://service.dralalio.com", IsWrapped=true)]
    public class ProcParkingFeeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.dralalio.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string json;
        
        public ProcParkingFeeRequest() {
        }
        
        public ProcParkingFeeRequest(string json) {
            this.json = json;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ProcParkingFeeResponse", WrapperNamespace="http://service.dralalio.com", IsWrapped=true)]
    public class ProcParkingFeeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.dralalio.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string @return;
        
        public ProcParkingFeeResponse() {
        }
        
        public ProcParkingFeeResponse(string @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class parkingPortTypeClient : System.ServiceModel.ClientBase<parkingPortType>, parkingPortType {
        
        public parkingPortTypeClient() {
        }
        
        public parkingPortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public parkingPortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public parkingPortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public parkingPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Wcf.TelneViaWebService.CancelParkingFeeResponse Wcf.TelneViaWebService.parkingPortType.CancelParkingFee(Wcf.TelneViaWebService.CancelParkingFeeRequest request) {
            return base.Channel.CancelParkingFee(request);
        }
        
        public string CancelParkingFee(string json) {
            Wcf.TelneViaWebService.CancelParkingFeeRequest inValue = new Wcf.TelneViaWebService.CancelParkingFeeRequest();
            inValue.json = json;
            Wcf.TelneViaWebService.CancelParkingFeeResponse retVal = ((Wcf.TelneViaWebService.parkingPortType)(this)).CancelParkingFee(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Wcf.TelneViaWebService.DllGetCardParktimeResponse Wcf.TelneViaWebService.parkingPortType.DllGetCardParktime(Wcf.TelneViaWebService.DllGetCardParktimeRequest request) {
            return base.Channel.DllGetCardParktime(request);
        }
        
        public string DllGetCardParktime(string json) {
            Wcf.TelneViaWebService.DllGetCardParktimeRequest inValue = new Wcf.TelneViaWebService.DllGetCardParktimeRequest();
            inValue.json = json;
            Wcf.TelneViaWebService.DllGetCardParktimeResponse retVal = ((Wcf.TelneViaWebService.parkingPortType)(this)).DllGetCardParktime(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Wcf.TelneViaWebService.ProcParkingFeeResponse Wcf.TelneViaWebService.parkingPortType.ProcParkingFee(Wcf.TelneViaWebService.ProcParkingFeeRequest request) {
            return base.Channel.ProcParkingFee(request);
        }
        
        public string ProcParkingFee(string json) {
            Wcf.TelneViaWebService.ProcParkingFeeRequest inValue = new Wcf.TelneViaWebService.ProcParkingFeeRequest();
            inValue.json = json;
            Wcf.TelneViaWebService.ProcParkingFeeResponse retVal = ((Wcf.TelneViaWebService.parkingPortType)(this)).ProcParkingFee(inValue);
            return retVal.@return;
        }
    }
}

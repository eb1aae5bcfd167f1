namespace ALROREN.Center.WSProxy.TelneViaWebService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=true, WrapperName="CancelParkingFee", WrapperNamespace="http://service.geweb.com")]
    public class CancelParkingFeeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.geweb.com", Order=0)]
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
    [System.ServiceModel.MessageContractAttribute(IsWrapped=true, WrapperName="CancelParkingFeeResponse", WrapperNamespace="http://service.geweb.com")]
    public class CancelParkingFeeResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.geweb.com", Order=0)]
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
    [System.ServiceModel.MessageContractAttribute(IsWrapped=true, WrapperName="ProcParkingFee", WrapperNamespace="http://service.geweb.com")]
    public class ProcParkingFeeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.geweb.com", Order=0)]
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
    [System.ServiceModel.MessageContractAttribute(IsWrapped=true, WrapperName="ProcParkingFeeResponse", WrapperNamespace="http://service.geweb.com")]
    public class ProcParkingFeeResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.geweb.com", Order=0)]
        public string @return;
        
        public ProcParkingFeeResponse() {
        }
        
        public ProcParkingFeeResponse(string @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class parkingPortTypeClient : System.ServiceModel.ClientBase<ALROREN.Center.WSProxy.TelneViaWebService.parkingPortType>, parkingPortType {
        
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


        #region parkingPortType
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CancelParkingFeeResponse parkingPortType.CancelParkingFee(CancelParkingFeeRequest request) {
            return base.Channel.CancelParkingFee(request);
        }

        public string CancelParkingFee(string json)
        {
            CancelParkingFeeRequest request = new CancelParkingFeeRequest();
            request.json = json;
            CancelParkingFeeResponse retVal = ((ALROREN.Center.WSProxy.TelneViaWebService.parkingPortType)(this)).CancelParkingFee(request);
            return retVal.@return;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DllGetCardParktimeResponse parkingPortType.DllGetCardParktime(DllGetCardParktimeRequest request) {
            return base.Channel.DllGetCardParktime(request);
        }

        public string DllGetCardParktime(string json)
        {
            DllGetCardParktimeRequest request = new DllGetCardParktimeRequest();
            request.json = json;
            DllGetCardParktimeResponse retVal = ((ALROREN.Center.WSProxy.TelneViaWebService.parkingPortType)(this)).DllGetCardParktime(request);
            return retVal.@return;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ProcParkingFeeResponse parkingPortType.ProcParkingFee(ProcParkingFeeRequest request) {
            return base.Channel.ProcParkingFee(request);
        }
        
        public string ProcParkingFee(string json)
        {
            ProcParkingFeeRequest request = new ProcParkingFeeRequest();
            request.json = json;
            ProcParkingFeeResponse retVal = ((ALROREN.Center.WSProxy.TelneViaWebService.parkingPortType)(this)).ProcParkingFee(request);
            return retVal.@return;
        }
        #endregion

    }
}

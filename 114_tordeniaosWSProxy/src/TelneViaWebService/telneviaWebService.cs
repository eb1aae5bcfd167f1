namespace tordenia.os.WSProxy.TelneViaWebService
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DllGetCardParktime", WrapperNamespace="http://service.dralalio.com", IsWrapped=true)]
    public class DllGetCardParktimeRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.dralalio.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string json;
        
        public DllGetCardParktimeRequest()
        {
        }
        
        public DllGetCardParktimeRequest(string json)
        {
            this.json = json;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DllGetCardParktimeResponse", WrapperNamespace="http://service.dralalio.com", IsWrapped=true)]
    public class DllGetCardParktimeResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.dralalio.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string @return;
        
        public DllGetCardParktimeResponse()
        {
        }
        
        public DllGetCardParktimeResponse(string @return)
        {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ProcParkingFee", WrapperNamespace="http://service.dralalio.com", IsWrapped=true)]
    public class ProcParkingFeeRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.dralalio.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string json;
        
        public ProcParkingFeeRequest()
        {
        }
        
        public ProcParkingFeeRequest(string json)
        {
            this.json = json;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ProcParkingFeeResponse", WrapperNamespace="http://service.dralalio.com", IsWrapped=true)]
    public class ProcParkingFeeResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.dralalio.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string @return;
        
        public ProcParkingFeeResponse()
        {
        }
        
        public ProcParkingFeeResponse(string @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class parkingPortTypeClient : System.ServiceModel.ClientBase<parkingPortType>, parkingPortType
    {
        public parkingPortTypeClient()
        {
        }
        
        public parkingPortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public parkingPortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public parkingPortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public parkingPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        global::tordenia.os.WSProxy.TelneViaWebService.CancelParkingFeeResponse tordenia.os.WSProxy.TelneViaWebService.parkingPortType.CancelParkingFee(global::tordenia.os.WSProxy.TelneViaWebService.CancelParkingFeeRequest request)
        {
            return base.Channel.CancelParkingFee(request);
        }
        
        public string CancelParkingFee(string json)
        {
            global::tordenia.os.WSProxy.TelneViaWebService.CancelParkingFeeRequest inValue = new global::tordenia.os.WSProxy.TelneViaWebService.CancelParkingFeeRequest();
            inValue.json = json;
            global::tordenia.os.WSProxy.TelneViaWebService.CancelParkingFeeResponse retVal = ((global::tordenia.os.WSProxy.TelneViaWebService.parkingPortType)(this)).CancelParkingFee(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        global::tordenia.os.WSProxy.TelneViaWebService.DllGetCardParktimeResponse tordenia.os.WSProxy.TelneViaWebService.parkingPortType.DllGetCardParktime(global::tordenia.os.WSProxy.TelneViaWebService.DllGetCardParktimeRequest request)
        {
            return base.Channel.DllGetCardParktime(request);
        }
        
        public string DllGetCardParktime(string json)
        {
            global::tordenia.os.WSProxy.TelneViaWebService.DllGetCardParktimeRequest inValue = new global::tordenia.os.WSProxy.TelneViaWebService.DllGetCardParktimeRequest();
            inValue.json = json;
            global::tordenia.os.WSProxy.TelneViaWebService.DllGetCardParktimeResponse retVal = ((global::tordenia.os.WSProxy.TelneViaWebService.parkingPortType)(this)).DllGetCardParktime(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        global::tordenia.os.WSProxy.TelneViaWebService.ProcParkingFeeResponse tordenia.os.WSProxy.TelneViaWebService.parkingPortType.ProcParkingFee(global::tordenia.os.WSProxy.TelneViaWebService.ProcParkingFeeRequest request)
        {
            return base.Channel.ProcParkingFee(request);
        }
        
        public string ProcParkingFee(string json)
        {
            global::tordenia.os.WSProxy.TelneViaWebService.ProcParkingFeeRequest inValue = new global::tordenia.os.WSProxy.TelneViaWebService.ProcParkingFeeRequest();
            inValue.json = json;
            global::tordenia.os.WSProxy.TelneViaWebService.ProcParkingFeeResponse retVal = ((global::tordenia.os.WSProxy.TelneViaWebService.parkingPortType)(this)).ProcParkingFee(inValue);
            return retVal.@return;
        }
    }
}

namespace tordenia.os.WSProxy.CalreRioService {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class saveGateInfo {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="saveGateInfo", Namespace="carParkWebService.webservice.mdata.calrerio.com", Order=0)]
        public tordenia.os.WSProxy.CalreRioService.saveGateInfoBody Body;
        
        public saveGateInfo() {
        }
        
        public saveGateInfo(tordenia.os.WSProxy.CalreRioService.saveGateInfoBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="")]
    public class saveGateInfoBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string arg0;
        
        public saveGateInfoBody() {
        }
        
        public saveGateInfoBody(string arg0) {
            this.arg0 = arg0;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class saveGateInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="saveGateInfoResponse", Namespace="carParkWebService.webservice.mdata.calrerio.com", Order=0)]
        public tordenia.os.WSProxy.CalreRioService.saveGateInfoResponseBody Body;
        
        public saveGateInfoResponse() {
        }
        
        public saveGateInfoResponse(tordenia.os.WSProxy.CalreRioService.saveGateInfoResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="")]
    public class saveGateInfoResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string @return;
        
        public saveGateInfoResponseBody() {
        }
        
        public saveGateInfoResponseBody(string @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class saveCarParkSale {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="saveCarParkSale", Namespace="carParkWebService.webservice.mdata.calrerio.com", Order=0)]
        public tordenia.os.WSProxy.CalreRioService.saveCarParkSaleBody Body;
        
        public saveCarParkSale() {
        }
        
        public saveCarParkSale(tordenia.os.WSProxy.CalreRioService.saveCarParkSaleBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="")]
    public class saveCarParkSaleBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string arg0;
        
        public saveCarParkSaleBody() {
        }
        
        public saveCarParkSaleBody(string arg0) {
            this.arg0 = arg0;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class saveCarParkSaleResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="saveCarParkSaleResponse", Namespace="carParkWebService.webservice.mdata.calrerio.com", Order=0)]
        public tordenia.os.WSProxy.CalreRioService.saveCarParkSaleResponseBody Body;
        
        public saveCarParkSaleResponse() {
        }
        
        public saveCarParkSaleResponse(tordenia.os.WSProxy.CalreRioService.saveCarParkSaleResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="")]
    public class saveCarParkSaleResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string @return;
        
        public saveCarParkSaleResponseBody() {
        }
        
        public saveCarParkSaleResponseBody(string @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CarParkWebServiceClient : System.ServiceModel.ClientBase<CarParkWebService>, CarParkWebService {
        
        public CarParkWebServiceClient() {
        }
        
        public CarParkWebServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CarParkWebServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CarParkWebServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CarParkWebServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        tordenia.os.WSProxy.CalreRioService.saveGateInfoResponse CarParkWebService.saveGateInfo(tordenia.os.WSProxy.CalreRioService.saveGateInfo request) {
            return base.Channel.saveGateInfo(request);
        }
        
        public string saveGateInfo(string arg0) {
            tordenia.os.WSProxy.CalreRioService.saveGateInfo inValue = new tordenia.os.WSProxy.CalreRioService.saveGateInfo();
            inValue.Body = new tordenia.os.WSProxy.CalreRioService.saveGateInfoBody();
            inValue.Body.arg0 = arg0;
            tordenia.os.WSProxy.CalreRioService.saveGateInfoResponse retVal = ((tordenia.os.WSProxy.CalreRioService.CarParkWebService)(this)).saveGateInfo(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        tordenia.os.WSProxy.CalreRioService.saveCarParkSaleResponse CarParkWebService.saveCarParkSale(tordenia.os.WSProxy.CalreRioService.saveCarParkSale request) {
            return base.Channel.saveCarParkSale(request);
        }
        
        public string saveCarParkSale(string arg0) {
            tordenia.os.WSProxy.CalreRioService.saveCarParkSale inValue = new tordenia.os.WSProxy.CalreRioService.saveCarParkSale();
            inValue.Body = new tordenia.os.WSProxy.CalreRioService.saveCarParkSaleBody();
            inValue.Body.arg0 = arg0;
            tordenia.os.WSProxy.CalreRioService.saveCarParkSaleResponse retVal = ((tordenia.os.WSProxy.CalreRioService.CarParkWebService)(this)).saveCarParkSale(inValue);
            return retVal.Body.@return;
        }
    }
}

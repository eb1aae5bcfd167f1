namespace NORLALIX.Business.ServiceReference1 {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class doWstpTestRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="doWstpTest", Namespace="HTTP://WWW.POWDOM.APOI/", Order=0)]
        public NORLALIX.Business.ServiceReference1.doWstpTestRequestBody Body;
        
        public doWstpTestRequest() {
        }
        
        public doWstpTestRequest(NORLALIX.Business.ServiceReference1.doWstpTestRequestBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class doWstpTestRequestBody {
        public doWstpTestRequestBody() {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class AuthenticatedRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Authenticated", Namespace="HTTP://WWW.POWDOM.APOI/", Order=0)]
        public NORLALIX.Business.ServiceReference1.AuthenticatedRequestBody Body;
        
        public AuthenticatedRequest() {
        }
        
        public AuthenticatedRequest(NORLALIX.Business.ServiceReference1.AuthenticatedRequestBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="HTTP://WWW.POWDOM.APOI/")]
    public class AuthenticatedRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string lpSrvKind;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string lpSrvVer;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string lpXMLRequest;
        
        public AuthenticatedRequestBody() {
        }
        
        public AuthenticatedRequestBody(string lpSrvKind, string lpSrvVer, string lpXMLRequest) {
            this.lpSrvKind = lpSrvKind;
            this.lpSrvVer = lpSrvVer;
            this.lpXMLRequest = lpXMLRequest;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class AuthenticatedResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="AuthenticatedResponse", Namespace="HTTP://WWW.POWDOM.APOI/", Order=0)]
        public NORLALIX.Business.ServiceReference1.AuthenticatedResponseBody Body;
        
        public AuthenticatedResponse() {
        }
        
        public AuthenticatedResponse(NORLALIX.Business.ServiceReference1.AuthenticatedResponseBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class FetchUserinfoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="FetchUserinfo", Namespace="HTTP://WWW.POWDOM.APOI/", Order=0)]
        public NORLALIX.Business.ServiceReference1.FetchUserinfoRequestBody Body;
        
        public FetchUserinfoRequest() {
        }
        
        public FetchUserinfoRequest(NORLALIX.Business.ServiceReference1.FetchUserinfoRequestBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="HTTP://WWW.POWDOM.APOI/")]
    public class FetchUserinfoRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string lpSrvKind;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string lpSrvVer;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string lpXMLRequest;
        
        public FetchUserinfoRequestBody() {
        }
        
        public FetchUserinfoRequestBody(string lpSrvKind, string lpSrvVer, string lpXMLRequest) {
            this.lpSrvKind = lpSrvKind;
            this.lpSrvVer = lpSrvVer;
            this.lpXMLRequest = lpXMLRequest;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="HTTP://WWW.POWDOM.APOI/")]
    public class FetchUserinfoResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string FetchUserinfoResult;
        
        public FetchUserinfoResponseBody() {
        }
        
        public FetchUserinfoResponseBody(string FetchUserinfoResult) {
            this.FetchUserinfoResult = FetchUserinfoResult;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class MapRecognisedRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="MapRecognised", Namespace="HTTP://WWW.POWDOM.APOI/", Order=0)]
        public NORLALIX.Business.ServiceReference1.MapRecognisedRequestBody Body;
        
        public MapRecognisedRequest() {
        }
        
        public MapRecognisedRequest(NORLALIX.Business.ServiceReference1.MapRecognisedRequestBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="HTTP://WWW.POWDOM.APOI/")]
    public class MapRecognisedRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string lpSrvKind;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string lpSrvVer;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string lpXMLRequest;
        
        public MapRecognisedRequestBody() {
        }
        
        public MapRecognisedRequestBody(string lpSrvKind, string lpSrvVer, string lpXMLRequest) {
            this.lpSrvKind = lpSrvKind;
            this.lpSrvVer = lpSrvVer;
            this.lpXMLRequest = lpXMLRequest;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="HTTP://WWW.POWDOM.APOI/")]
    public class MapRecognisedResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string MapRecognisedResult;
        
        public MapRecognisedResponseBody() {
        }
        
        public MapRecognisedResponseBody(string MapRecognisedResult) {
            this.MapRecognisedResult = MapRecognisedResult;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class doWstpRequestRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="doWstpRequest", Namespace="HTTP://WWW.POWDOM.APOI/", Order=0)]
        public NORLALIX.Business.ServiceReference1.doWstpRequestRequestBody Body;
        
        public doWstpRequestRequest() {
        }
        
        public doWstpRequestRequest(NORLALIX.Business.ServiceReference1.doWstpRequestRequestBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="HTTP://WWW.POWDOM.APOI/")]
    public class doWstpRequestRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string lpSrvKind;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string lpSrvVer;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string lpXMLRequest;
        
        public doWstpRequestRequestBody() {
        }
        
        public doWstpRequestRequestBody(string lpSrvKind, string lpSrvVer, string lpXMLRequest) {
            this.lpSrvKind = lpSrvKind;
            this.lpSrvVer = lpSrvVer;
            this.lpXMLRequest = lpXMLRequest;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class doWstpRequestResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="doWstpRequestResponse", Namespace="HTTP://WWW.POWDOM.APOI/", Order=0)]
        public NORLALIX.Business.ServiceReference1.doWstpRequestResponseBody Body;
        
        public doWstpRequestResponse() {
        }
        
        public doWstpRequestResponse(NORLALIX.Business.ServiceReference1.doWstpRequestResponseBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class WbsSoapClient : System.ServiceModel.ClientBase<NORLALIX.Business.ServiceReference1.WbsSoap>, NORLALIX.Business.ServiceReference1.WbsSoap {
        
        public WbsSoapClient() {
        }
        
        public WbsSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public WbsSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WbsSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WbsSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        NORLALIX.Business.ServiceReference1.doWstpTestResponse NORLALIX.Business.ServiceReference1.WbsSoap.doWstpTest(NORLALIX.Business.ServiceReference1.doWstpTestRequest request) {
            return base.Channel.doWstpTest(request);
        }
        
        public string doWstpTest() {
            NORLALIX.Business.ServiceReference1.doWstpTestRequest inValue = new NORLALIX.Business.ServiceReference1.doWstpTestRequest();
            inValue.Body = new NORLALIX.Business.ServiceReference1.doWstpTestRequestBody();
            NORLALIX.Business.ServiceReference1.doWstpTestResponse retVal = ((NORLALIX.Business.ServiceReference1.WbsSoap)(this)).doWstpTest(inValue);
            return retVal.Body.doWstpTestResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        NORLALIX.Business.ServiceReference1.AuthenticatedResponse NORLALIX.Business.ServiceReference1.WbsSoap.Authenticated(NORLALIX.Business.ServiceReference1.AuthenticatedRequest request) {
            return base.Channel.Authenticated(request);
        }
        
        public string Authenticated(string lpSrvKind, string lpSrvVer, string lpXMLRequest) {
            NORLALIX.Business.ServiceReference1.AuthenticatedRequest inValue = new NORLALIX.Business.ServiceReference1.AuthenticatedRequest();
            inValue.Body = new NORLALIX.Business.ServiceReference1.AuthenticatedRequestBody();
            inValue.Body.lpSrvKind = lpSrvKind;
            inValue.Body.lpSrvVer = lpSrvVer;
            inValue.Body.lpXMLRequest = lpXMLRequest;
            NORLALIX.Business.ServiceReference1.AuthenticatedResponse retVal = ((NORLALIX.Business.ServiceReference1.WbsSoap)(this)).Authenticated(inValue);
            return retVal.Body.AuthenticatedResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        NORLALIX.Business.ServiceReference1.FetchUserinfoResponse NORLALIX.Business.ServiceReference1.WbsSoap.FetchUserinfo(NORLALIX.Business.ServiceReference1.FetchUserinfoRequest request) {
            return base.Channel.FetchUserinfo(request);
        }
        
        public string FetchUserinfo(string lpSrvKind, string lpSrvVer, string lpXMLRequest) {
            NORLALIX.Business.ServiceReference1.FetchUserinfoRequest inValue = new NORLALIX.Business.ServiceReference1.FetchUserinfoRequest();
            inValue.Body = new NORLALIX.Business.ServiceReference1.FetchUserinfoRequestBody();
            inValue.Body.lpSrvKind = lpSrvKind;
            inValue.Body.lpSrvVer = lpSrvVer;
            inValue.Body.lpXMLRequest = lpXMLRequest;
            NORLALIX.Business.ServiceReference1.FetchUserinfoResponse retVal = ((NORLALIX.Business.ServiceReference1.WbsSoap)(this)).FetchUserinfo(inValue);
            return retVal.Body.FetchUserinfoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        NORLALIX.Business.ServiceReference1.MapRecognisedResponse NORLALIX.Business.ServiceReference1.WbsSoap.MapRecognised(NORLALIX.Business.ServiceReference1.MapRecognisedRequest request) {
            return base.Channel.MapRecognised(request);
        }
        
        public string MapRecognised(string lpSrvKind, string lpSrvVer, string lpXMLRequest) {
            NORLALIX.Business.ServiceReference1.MapRecognisedRequest inValue = new NORLALIX.Business.ServiceReference1.MapRecognisedRequest();
            inValue.Body = new NORLALIX.Business.ServiceReference1.MapRecognisedRequestBody();
            inValue.Body.lpSrvKind = lpSrvKind;
            inValue.Body.lpSrvVer = lpSrvVer;
            inValue.Body.lpXMLRequest = lpXMLRequest;
            NORLALIX.Business.ServiceReference1.MapRecognisedResponse retVal = ((NORLALIX.Business.ServiceReference1.WbsSoap)(this)).MapRecognised(inValue);
            return retVal.Body.MapRecognisedResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        NORLALIX.Business.ServiceReference1.doWstpRequestResponse NORLALIX.Business.ServiceReference1.WbsSoap.doWstpRequest(NORLALIX.Business.ServiceReference1.doWstpRequestRequest request) {
            return base.Channel.doWstpRequest(request);
        }
        
        public string doWstpRequest(string lpSrvKind, string lpSrvVer, string lpXMLRequest) {
            NORLALIX.Business.ServiceReference1.doWstpRequestRequest inValue = new NORLALIX.Business.ServiceReference1.doWstpRequestRequest();
            inValue.Body = new NORLALIX.Business.ServiceReference1.doWstpRequestRequestBody();
            inValue.Body.lpSrvKind = lpSrvKind;
            inValue.Body.lpSrvVer = lpSrvVer;
            inValue.Body.lpXMLRequest = lpXMLRequest;
            NORLALIX.Business.ServiceReference1.doWstpRequestResponse retVal = ((NORLALIX.Business.ServiceReference1.WbsSoap)(this)).doWstpRequest(inValue);
            return retVal.Body.doWstpRequestResult;
        }
    }
}

namespace NORLALIX.Business.TemperatureWebService
{
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetCurrentTemperatureRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int moduleType;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string controllerNo;
        
        public GetCurrentTemperatureRequestBody() {
        }
        
        public GetCurrentTemperatureRequestBody(int moduleType, string controllerNo) {
            this.moduleType = moduleType;
            this.controllerNo = controllerNo;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetCurrentTemperatureResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetCurrentTemperatureResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetCurrentTemperatureResponseBody Body;
        
        public GetCurrentTemperatureResponse() {
        }
        
        public GetCurrentTemperatureResponse(GetCurrentTemperatureResponseBody Body) {
            this.Body = Body;
        }
    }
}

namespace NORLALIX.Business.TemperatureWebService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetCurrentTemperatureRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetCurrentTemperature", Namespace="http://tempuri.org/", Order=0)]
        public NORLALIX.Business.TemperatureWebService.GetCurrentTemperatureRequestBody Body;
        
        public GetCurrentTemperatureRequest() {
        }
        
        public GetCurrentTemperatureRequest(NORLALIX.Business.TemperatureWebService.GetCurrentTemperatureRequestBody Body) {
            this.Body = Body;
        }
    }
}

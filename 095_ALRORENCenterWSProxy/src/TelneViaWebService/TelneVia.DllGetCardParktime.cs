// Written for the build: the DllGetCardParktime messages of the parking port type, in the same form as the
// CancelParkingFee and ProcParkingFee messages beside them (a json string in, a string back).
namespace ALROREN.Center.WSProxy.TelneViaWebService {
    [System.ServiceModel.MessageContractAttribute(IsWrapped=true, WrapperName="DllGetCardParktime", WrapperNamespace="http://service.geweb.com")]
    public class DllGetCardParktimeRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.geweb.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string json;
        public DllGetCardParktimeRequest() { }
        public DllGetCardParktimeRequest(string json) { this.json = json; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=true, WrapperName="DllGetCardParktimeResponse", WrapperNamespace="http://service.geweb.com")]
    public class DllGetCardParktimeResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.geweb.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string @return;
        public DllGetCardParktimeResponse() { }
        public DllGetCardParktimeResponse(string @return) { this.@return = @return; }
    }
}

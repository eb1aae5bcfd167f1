// Written for the build: the contract CAToneParkWebServiceClient and WSProxyFactory speak. It is the cloud park
// service's ParkService contract, the same operations and actions as EllaZaParkWebService, under the endpoint
// configuration name "CAToneParkWebService.ParkService" that the client settings use.
namespace ALROREN.Center.WSProxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CAToneParkWebService.ParkService")]
    public interface CAToneParkWebService : EllaZaParkWebService {
    }
}

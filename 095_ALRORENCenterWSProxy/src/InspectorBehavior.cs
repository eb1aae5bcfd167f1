// Written for the build: the endpoint behaviour WSProxyFactory adds to each cloud-service channel; it puts this
// part's MessageInspector (the app key and secret headers) into the client runtime.
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace ALROREN.Center.WSProxy
{
    public class InspectorBehavior : IEndpointBehavior
    {
        public string AppKey { get; set; }
        public string AppSecret { get; set; }

        public InspectorBehavior(string appKey, string appSecret)
        {
            AppKey = appKey;
            AppSecret = appSecret;
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            clientRuntime.MessageInspectors.Add(new MessageInspector(AppKey, AppSecret));
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters) { }
        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher) { }
        public void Validate(ServiceEndpoint endpoint) { }
    }
}

/*
 * As an endpoint behavior, it adds a MessageInspector to the client runtime or to one endpoint's
 * dispatch runtime. As a service behavior, it walks every channel dispatcher of the host. Every
 * inspector is built from AppKey and AppSecret at the moment WCF applies the behavior, so both
 * must be set before the channel factory or service host opens. The remaining interface methods
 * are empty because no binding parameters or validation are needed.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace tordenia.os.Util
{
    /// <summary>
    /// Puts MessageInspector into a client endpoint (sends the app key and secret headers) or into
    /// every endpoint of a service host (checks them).
    /// </summary>
    public class InspectorBehavior : IEndpointBehavior, IServiceBehavior
    {
        public string AppKey { get; set; }
        public string AppSecret { get; set; }

        public InspectorBehavior()
        {
        }

        public InspectorBehavior(string appKey, string appSecret)
        {
            AppKey = appKey;
            AppSecret = appSecret;
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            // Each client runtime gets its own inspector instance.
            clientRuntime.MessageInspectors.Add(new MessageInspector(AppKey, AppSecret));
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            endpointDispatcher.DispatchRuntime.MessageInspectors.Add(new MessageInspector(AppKey, AppSecret));
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }

        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            foreach (ChannelDispatcherBase channelDispatcherBase in serviceHostBase.ChannelDispatchers)
            {
                ChannelDispatcher channelDispatcher = channelDispatcherBase as ChannelDispatcher;
                // Only ChannelDispatcher exposes Endpoints, so other dispatcher kinds are skipped.
                if (channelDispatcher == null) continue;
                foreach (EndpointDispatcher endpointDispatcher in channelDispatcher.Endpoints)
                {
                    // Every endpoint dispatcher of each channel dispatcher gets its own inspector,
                    // not just one chosen endpoint.
                    endpointDispatcher.DispatchRuntime.MessageInspectors.Add(new MessageInspector(AppKey, AppSecret));
                }
            }
        }

        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }
    }
}

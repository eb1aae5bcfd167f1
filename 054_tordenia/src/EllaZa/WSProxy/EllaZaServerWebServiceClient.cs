using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
 
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
 
namespace tordenia.EllaZa.WSProxy
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class EllaZaServerWebServiceClient : ClientBase<CAToneServerWebService>, CAToneServerWebService
    {
        public EllaZaServerWebServiceClient()
        {
        }

        public EllaZaServerWebServiceClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public EllaZaServerWebServiceClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public EllaZaServerWebServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public EllaZaServerWebServiceClient(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        #region 代理方法 

        public ResResult SendTcpRequest(TcpProxyDataModel proxyData, int timeout)
        {
            return Channel.SendTcpRequest(proxyData, timeout);
        }

        public ResResult StartWebSocketService()
        {
            return Channel.StartWebSocketService();
        }

        public ResResult CloseWebSocketService()
        {
            return Channel.CloseWebSocketService();
        }

        public ResResult RetartWebSocketService()
        {
            return Channel.RetartWebSocketService();
        }

        #endregion

    }
}

using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
 
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
 
namespace tordenia.EllaZa.WSProxy
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class EllaZaDeptWebServiceClient : ClientBase<CAToneDeptWebService>, CAToneDeptWebService
    {
        public EllaZaDeptWebServiceClient()
        {
        }

        public EllaZaDeptWebServiceClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public EllaZaDeptWebServiceClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public EllaZaDeptWebServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public EllaZaDeptWebServiceClient(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        #region  代理方法

        public ResResult GetDeptListFromArea(int parkId)
        {
            return Channel.GetDeptListFromArea(parkId);
        }

        #endregion
    }
}

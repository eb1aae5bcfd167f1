using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
 
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
 
namespace tordenia.EllaZa.WSProxy
{
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough]
    public class EllaZaSysInfoSetWebServiceClient : ClientBase<CAToneSysInfoSetWebService>, CAToneSysInfoSetWebService
    {
        public EllaZaSysInfoSetWebServiceClient()
        {
        }

        public EllaZaSysInfoSetWebServiceClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public EllaZaSysInfoSetWebServiceClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public EllaZaSysInfoSetWebServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public EllaZaSysInfoSetWebServiceClient(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        #region 代理方法

        public ResResult GetSysInfoSet()
        {
            return Channel.GetSysInfoSet();
        }


        public ResResult GetMonInfoSet()
        {
            return Channel.GetMonInfoSet();
        }


        public ResResult UpdateSysInfoSet(CatSysInfoSetModel catSysInfoSet)
        {
            return Channel.UpdateSysInfoSet(catSysInfoSet);
        }


        public ResResult UpdateMonInfoSet(CatSysInfoSetModel catSysInfoSet)
        {
            return Channel.UpdateMonInfoSet(catSysInfoSet);
        }

        public ResResult CreateIntercomRoomID()
        {
            return Channel.CreateIntercomRoomID();
        }

        public ResResult GetMonSystemType()
        {
            return Channel.GetMonSystemType();
        }

        public ResResult NeedMonTcpService()
        {
            return Channel.NeedMonTcpService();
        }

        public ResResult GetMonRebootIntervalForSubSite()
        {
            return Channel.GetMonRebootIntervalForSubSite();
        }

        public ResResult GetMonRebootTimeForSubSite()
        {
            return Channel.GetMonRebootTimeForSubSite();
        }

        #endregion
    }
}

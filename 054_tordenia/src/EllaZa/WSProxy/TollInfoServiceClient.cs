using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
 
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
 
namespace tordenia.EllaZa.WSProxy
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class TollInfoServiceClient : ClientBase<TollInfoService>, TollInfoService
    {
        public TollInfoServiceClient()
        {
        }

        public TollInfoServiceClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public TollInfoServiceClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public TollInfoServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public TollInfoServiceClient(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        #region 代理方法 

        public ResResult GetTollInfoList(int userId)
        {
            return Channel.GetTollInfoList(userId);
        }

        public ResResult AddTollInfo(TollInfoModel tollInfo)
        {
            return Channel.AddTollInfo(tollInfo);
        }

        public ResResult DelTollInfo(int nMsgId)
        {
            return Channel.DelTollInfo(nMsgId);
        }

        public ResResult ModifyTollInfo(TollInfoModel tollInfo)
        {
            return Channel.ModifyTollInfo(tollInfo);
        }



        public ResResult CreateTollInfo()
        {
            return Channel.CreateTollInfo();
        }


        public ResResult GetTollInfo(int autoId, int userId)
        {
            return Channel.GetTollInfo(autoId, userId);
        }

        #endregion

    }
}

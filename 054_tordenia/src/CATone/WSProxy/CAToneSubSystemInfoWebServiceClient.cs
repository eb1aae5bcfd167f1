namespace tordenia.CATone.WSProxy
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CAToneSubSystemInfoWebServiceClient : System.ServiceModel.ClientBase<CAToneSubSystemInfoWebService>, CAToneSubSystemInfoWebService
    {

        public CAToneSubSystemInfoWebServiceClient()
        {
        }

        public CAToneSubSystemInfoWebServiceClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public CAToneSubSystemInfoWebServiceClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public CAToneSubSystemInfoWebServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public CAToneSubSystemInfoWebServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        public tordenia.CATone.WSModel.ResResult GetSubSystemInfo(long autoId)
        {
            return base.Channel.GetSubSystemInfo(autoId);
        }

        public tordenia.CATone.WSModel.ResResult GetSubSystemInfoByCode(string code)
        {
            return base.Channel.GetSubSystemInfoByCode(code);
        }

        public tordenia.CATone.WSModel.ResResult GetSubSystemInfoList(tordenia.CATone.WSModel.SubSystemInfoModel condition, tordenia.CATone.WSModel.DBQueryFormat queryFormat)
        {
            return base.Channel.GetSubSystemInfoList(condition, queryFormat);
        }

        public tordenia.CATone.WSModel.ResResult AddSubSystemInfo(tordenia.CATone.WSModel.SubSystemInfoModel model)
        {
            return base.Channel.AddSubSystemInfo(model);
        }

        public tordenia.CATone.WSModel.ResResult UpdateSubSystemInfo(tordenia.CATone.WSModel.SubSystemInfoModel model)
        {
            return base.Channel.UpdateSubSystemInfo(model);
        }

        public tordenia.CATone.WSModel.ResResult DeleteSubSystemInfo(long autoId, int operId)
        {
            return base.Channel.DeleteSubSystemInfo(autoId, operId);
        }

        public tordenia.CATone.WSModel.ResResult RestartSubSystem(long autoId, int operId)
        {
            return base.Channel.RestartSubSystem(autoId, operId);
        }
    }
}

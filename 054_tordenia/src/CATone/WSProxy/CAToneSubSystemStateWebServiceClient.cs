namespace tordenia.CATone.WSProxy {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CAToneSubSystemStateWebServiceClient : System.ServiceModel.ClientBase<tordenia.CATone.WSProxy.CAToneSubSystemStateWebService>, tordenia.CATone.WSProxy.CAToneSubSystemStateWebService {
        
        public CAToneSubSystemStateWebServiceClient() {
        }
        
        public CAToneSubSystemStateWebServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CAToneSubSystemStateWebServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CAToneSubSystemStateWebServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CAToneSubSystemStateWebServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public tordenia.CATone.WSModel.ResResult GetSubSystemState(long autoId) {
            return base.Channel.GetSubSystemState(autoId);
        }
        
        public tordenia.CATone.WSModel.ResResult GetSubSystemStateBySysID(long sysId) {
            return base.Channel.GetSubSystemStateBySysID(sysId);
        }
        
        public tordenia.CATone.WSModel.ResResult GetSubSystemStateList(tordenia.CATone.WSModel.SubSystemStateModel condition, tordenia.CATone.WSModel.DBQueryFormat queryFormat) {
            return base.Channel.GetSubSystemStateList(condition, queryFormat);
        }
        
        public tordenia.CATone.WSModel.ResResult SaveSubSystemState(tordenia.CATone.WSModel.SubSystemStateModel model) {
            return base.Channel.SaveSubSystemState(model);
        }
        
        public tordenia.CATone.WSModel.ResResult DeleteSubSystemState(long autoId, int operId) {
            return base.Channel.DeleteSubSystemState(autoId, operId);
        }

        public tordenia.CATone.WSModel.ResResult UpdateStateAndRemark(long sysId, int state, string remark)
        {
            return base.Channel.UpdateStateAndRemark(sysId, state, remark);
        }

        public tordenia.CATone.WSModel.ResResult UploadSubSystemState(string funcType, int state)
        {
            return base.Channel.UploadSubSystemState(funcType, state);
        }
    }
}

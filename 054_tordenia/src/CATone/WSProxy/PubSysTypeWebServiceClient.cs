namespace tordenia.CATone.WSProxy {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class PubSysTypeWebServiceClient : System.ServiceModel.ClientBase<tordenia.CATone.WSProxy.PubSysTypeWebService>, tordenia.CATone.WSProxy.PubSysTypeWebService {
        
        public PubSysTypeWebServiceClient() {
        }
        
        public PubSysTypeWebServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PubSysTypeWebServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PubSysTypeWebServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PubSysTypeWebServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public tordenia.CATone.WSModel.DictCategoryModel GetDictCategory(string code) {
            return base.Channel.GetDictCategory(code);
        }
        
        public tordenia.CATone.WSModel.DictCategoryModel[] GetDictCategoryList() {
            return base.Channel.GetDictCategoryList();
        }
        
        public tordenia.CATone.WSModel.DictCategoryModel[] GetValidDictCategoryList() {
            return base.Channel.GetValidDictCategoryList();
        }
        
        public int GetVersion() {
            return base.Channel.GetVersion();
        }
        
        public tordenia.CATone.WSModel.SysTypeModel GetSysTypeByID(long seqNo) {
            return base.Channel.GetSysTypeByID(seqNo);
        }
        
        public tordenia.CATone.WSModel.SysTypeModel GetSysTypeByItemID(string sysType, int itemID) {
            return base.Channel.GetSysTypeByItemID(sysType, itemID);
        }
        
        public tordenia.CATone.WSModel.SysTypeModel[] GetSysTypeListByType(int langID, string sysType) {
            return base.Channel.GetSysTypeListByType(langID, sysType);
        }
        
        public tordenia.CATone.WSModel.SysTypeModel[] GetValidSysTypeListByType(int langID, string sysType) {
            return base.Channel.GetValidSysTypeListByType(langID, sysType);
        }
        
        public tordenia.CATone.WSModel.SysTypeModel[] GetSysTypeList(tordenia.CATone.WSModel.SysTypeConditionModel condition) {
            return base.Channel.GetSysTypeList(condition);
        }
        
        public tordenia.CATone.WSModel.SysTypeModel[] GetAbnormalTypeList() {
            return base.Channel.GetAbnormalTypeList();
        }
    }
}

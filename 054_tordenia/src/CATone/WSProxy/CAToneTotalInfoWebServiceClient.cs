namespace tordenia.CATone.WSProxy {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CAToneTotalInfoWebServiceClient : System.ServiceModel.ClientBase<tordenia.CATone.WSProxy.CAToneTotalInfoWebService>, tordenia.CATone.WSProxy.CAToneTotalInfoWebService {
        
        public CAToneTotalInfoWebServiceClient() {
        }
        
        public CAToneTotalInfoWebServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CAToneTotalInfoWebServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CAToneTotalInfoWebServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CAToneTotalInfoWebServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public tordenia.CATone.WSModel.ResResult GetNewAppUserCount(int[] areaIds) {
            return base.Channel.GetNewAppUserCount(areaIds);
        }
        
        public tordenia.CATone.WSModel.ResResult GetNewParkPayCount(int[] areaIds) {
            return base.Channel.GetNewParkPayCount(areaIds);
        }
        
        public tordenia.CATone.WSModel.ResResult GetYestodayLoginCount() {
            return base.Channel.GetYestodayLoginCount();
        }
        
        public tordenia.CATone.WSModel.ResResult AddTotalInfo(int areaId, tordenia.CATone.WSModel.TotalInfoType infoType, System.DateTime occurDate) {
            return base.Channel.AddTotalInfo(areaId, infoType, occurDate);
        }
        
        public tordenia.CATone.WSModel.ResResult MarkViewedTotalInfo(int[] areaIds, tordenia.CATone.WSModel.TotalInfoType infoType) {
            return base.Channel.MarkViewedTotalInfo(areaIds, infoType);
        }
    }
}

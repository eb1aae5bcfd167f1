namespace tordenia.CATone.WSProxy {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CAToneCouponWebServiceClient : System.ServiceModel.ClientBase<tordenia.CATone.WSProxy.CAToneCouponWebService>, tordenia.CATone.WSProxy.CAToneCouponWebService {
        
        public CAToneCouponWebServiceClient() {
        }
        
        public CAToneCouponWebServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CAToneCouponWebServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CAToneCouponWebServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CAToneCouponWebServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public tordenia.CATone.WSModel.ResResult GetCouponIssueList(tordenia.CATone.WSModel.CouponConditionModel condition, tordenia.CATone.WSModel.DBQueryFormat queryFormat) {
            return base.Channel.GetCouponIssueList(condition, queryFormat);
        }
        
        public tordenia.CATone.WSModel.ResResult GetCouponListFromArea(int parkId, tordenia.CATone.WSModel.CouponConditionModel condition, tordenia.CATone.WSModel.DBQueryFormat queryFormat) {
            return base.Channel.GetCouponListFromArea(parkId, condition, queryFormat);
        }
        
        public tordenia.CATone.WSModel.ResResult GetCouponIssueInfo(long couponId) {
            return base.Channel.GetCouponIssueInfo(couponId);
        }
        
        public tordenia.CATone.WSModel.ResResult GetEveryDayMaxNo(int parkId, int spaceDay) {
            return base.Channel.GetEveryDayMaxNo(parkId, spaceDay);
        }
        
        public tordenia.CATone.WSModel.ResResult UpdateEveryDayMaxNo(int parkId, int spaceDay, System.DateTime printDate, int everyDayMaxNo) {
            return base.Channel.UpdateEveryDayMaxNo(parkId, spaceDay, printDate, everyDayMaxNo);
        }

        public tordenia.CATone.WSModel.ResResult IssueCoupon(int parkId, int businessID, int discountID, string header, string remark, string discountName, System.DateTime expireDate, int issueNum, int usageCount)
        {
            return base.Channel.IssueCoupon(parkId, businessID, discountID, header, remark, discountName, expireDate, issueNum, usageCount);
        }

        public tordenia.CATone.WSModel.ResResult AddCoupon4Car(int parkId, int credentialType, string credential, string barcode, string wsNo, int recordType, int operId)
        {
            return base.Channel.AddCoupon4Car(parkId, credentialType, credential, barcode, wsNo, recordType, operId);
        }
    }
}

namespace tordenia.CATone.WSProxy {
    using tordenia.CATone.WSModel;
    
    
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CAToneCouponWebService.CouponService")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface CAToneCouponWebService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CouponService/GetCouponIssueList", ReplyAction="http://tempuri.org/CouponService/GetCouponIssueListResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CouponModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CouponIssueResult))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CouponConditionModel))]
        tordenia.CATone.WSModel.ResResult GetCouponIssueList(CouponConditionModel condition, DBQueryFormat queryFormat);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CouponService/GetCouponListFromArea", ReplyAction="http://tempuri.org/CouponService/GetCouponListFromAreaResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CouponModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CouponIssueResult))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CouponConditionModel))]
        tordenia.CATone.WSModel.ResResult GetCouponListFromArea(int parkId, CouponConditionModel condition, DBQueryFormat queryFormat);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CouponService/GetCouponIssueInfo", ReplyAction="http://tempuri.org/CouponService/GetCouponIssueInfoResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CouponModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CouponIssueResult))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CouponConditionModel))]
        tordenia.CATone.WSModel.ResResult GetCouponIssueInfo(long couponId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CouponService/GetEveryDayMaxNo", ReplyAction="http://tempuri.org/CouponService/GetEveryDayMaxNoResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CouponModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CouponIssueResult))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CouponConditionModel))]
        tordenia.CATone.WSModel.ResResult GetEveryDayMaxNo(int parkId, int spaceDay);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CouponService/UpdateEveryDayMaxNo", ReplyAction="http://tempuri.org/CouponService/UpdateEveryDayMaxNoResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CouponModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CouponIssueResult))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CouponConditionModel))]
        tordenia.CATone.WSModel.ResResult UpdateEveryDayMaxNo(int parkId, int spaceDay, System.DateTime printDate, int everyDayMaxNo);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CouponService/IssueCoupon", ReplyAction="http://tempuri.org/CouponService/IssueCouponResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CouponModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CouponIssueResult))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CouponConditionModel))]
        tordenia.CATone.WSModel.ResResult IssueCoupon(int parkId, int businessID, int discountID, string header, string remark, string discountName, System.DateTime expireDate, int issueNum, int usageCount);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CouponService/AddCoupon4Car", ReplyAction="http://tempuri.org/CouponService/AddCoupon4CarResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CouponModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CouponIssueResult))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CouponConditionModel))]
        tordenia.CATone.WSModel.ResResult AddCoupon4Car(int parkId, int credentialType, string credential, string barcode, string wsNo, int recordType, int operId);
    }
}

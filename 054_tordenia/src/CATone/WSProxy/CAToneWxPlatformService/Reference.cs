namespace tordenia.CATone.WSProxy.CAToneWxPlatformService {
    using tordenia.CATone.WSModel;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class WxPlatformServiceClient : System.ServiceModel.ClientBase<WxPlatformService>, WxPlatformService {
        public WxPlatformServiceClient() {
        }
        
        public WxPlatformServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public WxPlatformServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WxPlatformServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WxPlatformServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public tordenia.CATone.WSModel.ResResult AddPlatformInfo(WxPlatformInfoModel platformInfo) {
            return base.Channel.AddPlatformInfo(platformInfo);
        }
        
        public tordenia.CATone.WSModel.ResResult DeletePlatformInfo(string appId) {
            return base.Channel.DeletePlatformInfo(appId);
        }
        
        public tordenia.CATone.WSModel.ResResult ExistsPlatformInfo(string appId) {
            return base.Channel.ExistsPlatformInfo(appId);
        }
        
        public tordenia.CATone.WSModel.ResResult UpdateVerifyTicket(WXComponentVerifyTicketModel verifyTicketModel) {
            return base.Channel.UpdateVerifyTicket(verifyTicketModel);
        }
        
        public tordenia.CATone.WSModel.ResResult GetVerifyTicket(string appId) {
            return base.Channel.GetVerifyTicket(appId);
        }
        
        public tordenia.CATone.WSModel.ResResult UpdateAccessToken(WXComponentAccessTokenModel accessToken) {
            return base.Channel.UpdateAccessToken(accessToken);
        }
        
        public tordenia.CATone.WSModel.ResResult GetAccessToken(string appId) {
            return base.Channel.GetAccessToken(appId);
        }
        
        public tordenia.CATone.WSModel.ResResult UpdateAuthorizerAccessToken(WXAuthorizerAccessTokenModel authAccessToken) {
            return base.Channel.UpdateAuthorizerAccessToken(authAccessToken);
        }
        
        public tordenia.CATone.WSModel.ResResult GetAuthorizerAccessToken(string appId, string authorizerAppId) {
            return base.Channel.GetAuthorizerAccessToken(appId, authorizerAppId);
        }
        
        public tordenia.CATone.WSModel.ResResult UpdatePreAuthCode(WXComponentPreAuthCodeModel preAuthCode) {
            return base.Channel.UpdatePreAuthCode(preAuthCode);
        }
        
        public tordenia.CATone.WSModel.ResResult GetPreAuthCode(string appId) {
            return base.Channel.GetPreAuthCode(appId);
        }
        
        public tordenia.CATone.WSModel.ResResult AddAuthorizerInfo(WxAuthorizerInfoModel authorizerInfo) {
            return base.Channel.AddAuthorizerInfo(authorizerInfo);
        }
        
        public tordenia.CATone.WSModel.ResResult GetAuthorizerInfo(string appId, string authorizerAppId) {
            return base.Channel.GetAuthorizerInfo(appId, authorizerAppId);
        }
        
        public tordenia.CATone.WSModel.ResResult UpdateAuthorizerInfo(WxAuthorizerInfoModel authorizerInfo) {
            return base.Channel.UpdateAuthorizerInfo(authorizerInfo);
        }
        
        public tordenia.CATone.WSModel.ResResult GetAuthorizerInfoList(string appId) {
            return base.Channel.GetAuthorizerInfoList(appId);
        }
        
        public tordenia.CATone.WSModel.ResResult DeleteAuthorizerInfo(string appId, string authorizerAppId) {
            return base.Channel.DeleteAuthorizerInfo(appId, authorizerAppId);
        }
        
        public tordenia.CATone.WSModel.ResResult ExistsAuthorizerInfo(string appId, string authorizerAppId) {
            return base.Channel.ExistsAuthorizerInfo(appId, authorizerAppId);
        }
        
        public tordenia.CATone.WSModel.ResResult UpdateAuthorizationCode(WXAuthorizationCodeModel model) {
            return base.Channel.UpdateAuthorizationCode(model);
        }
        
        public tordenia.CATone.WSModel.ResResult GetAuthorizationCode(string appId, string authorizerAppId) {
            return base.Channel.GetAuthorizationCode(appId, authorizerAppId);
        }
        
        public tordenia.CATone.WSModel.ResResult UpdateAuthorizationInfo(WXAuthorizationInfoModel model) {
            return base.Channel.UpdateAuthorizationInfo(model);
        }
        
        public tordenia.CATone.WSModel.ResResult GetAuthorizationInfo(string appId, string authorizerAppId) {
            return base.Channel.GetAuthorizationInfo(appId, authorizerAppId);
        }

        public tordenia.CATone.WSModel.ResResult SaveWXPublicAcountInfo(WXPublicAccountModel publicAcount)
        {
            return base.Channel.SaveWXPublicAcountInfo(publicAcount);
        }

        public tordenia.CATone.WSModel.ResResult GetWXPublicAcountInfo(string appId)
        {
            return base.Channel.GetWXPublicAcountInfo(appId);
        }
    }
}

namespace tordenia.CATone.WSProxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CAToneIntercomAdminRightWebServiceClient : System.ServiceModel.ClientBase<CAToneIntercomAdminRightWebService>, CAToneIntercomAdminRightWebService {
        public CAToneIntercomAdminRightWebServiceClient() {
        }
        
        public CAToneIntercomAdminRightWebServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CAToneIntercomAdminRightWebServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CAToneIntercomAdminRightWebServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CAToneIntercomAdminRightWebServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public tordenia.CATone.WSModel.ResResult GetIntercomAdminRightList(int userId) {
            return base.Channel.GetIntercomAdminRightList(userId);
        }
        
        public tordenia.CATone.WSModel.ResResult UpdateIntercomAdminRight(int userId, int[] areaIDs, int updateUserID) {
            return base.Channel.UpdateIntercomAdminRight(userId, areaIDs, updateUserID);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CAToneGuestWebServiceClient : System.ServiceModel.ClientBase<CAToneGuestWebService>, CAToneGuestWebService {
        
        public CAToneGuestWebServiceClient() {
        }
        
        public CAToneGuestWebServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CAToneGuestWebServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CAToneGuestWebServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CAToneGuestWebServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public tordenia.CATone.WSModel.ResResult AddGuestOrder(int credentialType, string credential, tordenia.CATone.WSModel.GuestOrderModel guestOrder) {
            return base.Channel.AddGuestOrder(credentialType, credential, guestOrder);
        }
        
        public tordenia.CATone.WSModel.ResResult GetGuestOrder(long autoID) {
            return base.Channel.GetGuestOrder(autoID);
        }
        
        public tordenia.CATone.WSModel.ResResult GetGuestOrderList(int guestedUserID, tordenia.CATone.WSModel.DBQueryFormat queryFormat = null) {
            return base.Channel.GetGuestOrderList(guestedUserID, queryFormat);
        }
        
        public tordenia.CATone.WSModel.ResResult GetGuestOrderByModel(tordenia.CATone.WSModel.GuestOrderModel model, int rowCount, int pageNo) {
            return base.Channel.GetGuestOrderByModel(model, rowCount, pageNo);
        }
        
        public tordenia.CATone.WSModel.ResResult ConfirmGuestOrder(int msgId, long autoID, int orderStatus) {
            return base.Channel.ConfirmGuestOrder(msgId, autoID, orderStatus);
        }
        
        public tordenia.CATone.WSModel.ResResult ValidateFace(int areaId, string facePhotoBase64, string facePhotoUrl) {
            return base.Channel.ValidateFace(areaId, facePhotoBase64, facePhotoUrl);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CAToneFaceDeviceInfoWebServiceClient : System.ServiceModel.ClientBase<CAToneFaceDeviceInfoWebService>, CAToneFaceDeviceInfoWebService {
        public CAToneFaceDeviceInfoWebServiceClient() {
        }
        
        public CAToneFaceDeviceInfoWebServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CAToneFaceDeviceInfoWebServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CAToneFaceDeviceInfoWebServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CAToneFaceDeviceInfoWebServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public tordenia.CATone.WSModel.ResResult GetFaceDeviceInfo(long autoId) {
            return base.Channel.GetFaceDeviceInfo(autoId);
        }
        
        public tordenia.CATone.WSModel.ResResult GetFaceDeviceList(tordenia.CATone.WSModel.FaceDeviceInfoModel model, tordenia.CATone.WSModel.DBQueryFormat queryFormat) {
            return base.Channel.GetFaceDeviceList(model, queryFormat);
        }
        
        public tordenia.CATone.WSModel.ResResult AddFaceDeviceInfo(tordenia.CATone.WSModel.FaceDeviceInfoModel model) {
            return base.Channel.AddFaceDeviceInfo(model);
        }
        
        public tordenia.CATone.WSModel.ResResult UpdateFaceDeviceInfo(tordenia.CATone.WSModel.FaceDeviceInfoModel model) {
            return base.Channel.UpdateFaceDeviceInfo(model);
        }
        
        public tordenia.CATone.WSModel.ResResult UpdateFaceDeviceUnifiedCode(int areaId, string deviceNo, string unifiedCode, int opUserId) {
            return base.Channel.UpdateFaceDeviceUnifiedCode(areaId, deviceNo, unifiedCode, opUserId);
        }
        
        public tordenia.CATone.WSModel.ResResult DeleteFaceDeviceInfo(long autoId) {
            return base.Channel.DeleteFaceDeviceInfo(autoId);
        }
        
        public tordenia.CATone.WSModel.ResResult SyncFaceDeviceInfoFromArea(int areaId, int opUserId) {
            return base.Channel.SyncFaceDeviceInfoFromArea(areaId, opUserId);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class BusinessWebServiceClient : System.ServiceModel.ClientBase<BusinessWebService>, BusinessWebService {
        public BusinessWebServiceClient() {
        }
        
        public BusinessWebServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public BusinessWebServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public BusinessWebServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public BusinessWebServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public tordenia.CATone.WSModel.ResResult Login(int parkId, string userId, string password) {
            return base.Channel.Login(parkId, userId, password);
        }
        
        public tordenia.CATone.WSModel.ResResult ChangePassword(int parkId, string userId, string oldPassword, string newPassword) {
            return base.Channel.ChangePassword(parkId, userId, oldPassword, newPassword);
        }
        
        public tordenia.CATone.WSModel.ResResult GetDiscountSetList(int parkId, string userId) {
            return base.Channel.GetDiscountSetList(parkId, userId);
        }
        
        public tordenia.CATone.WSModel.ResResult Discount(int parkId, string userId, int tollDevID, string licensePlate, string cardId, string discountIDs, string freeTimeStart, string freeTimeEnd, int recordType, int operId) {
            return base.Channel.Discount(parkId, userId, tollDevID, licensePlate, cardId, discountIDs, freeTimeStart, freeTimeEnd, recordType, operId);
        }
        
        public tordenia.CATone.WSModel.ResResult FilterLicensePlates(int parkId, string userId) {
            return base.Channel.FilterLicensePlates(parkId, userId);
        }
        
        public tordenia.CATone.WSModel.ResResult FilterCardIDs(int parkId, string userId) {
            return base.Channel.FilterCardIDs(parkId, userId);
        }
        
        public tordenia.CATone.WSModel.ResResult DiscountView(int parkId, string userId, int tollDevId, tordenia.CATone.WSModel.DBQueryFormat dbQueryFormat, System.Nullable<System.DateTime> startTime, System.Nullable<System.DateTime> endTime, string plate = "") {
            return base.Channel.DiscountView(parkId, userId, tollDevId, dbQueryFormat, startTime, endTime, plate);
        }
        
        public tordenia.CATone.WSModel.ResResult DiscountViewTotal(int parkId, string businessId, System.DateTime start, System.DateTime end) {
            return base.Channel.DiscountViewTotal(parkId, businessId, start, end);
        }
        
        public tordenia.CATone.WSModel.ResResult GetBusinessSet(int parkId, string businessId) {
            return base.Channel.GetBusinessSet(parkId, businessId);
        }
        
        public tordenia.CATone.WSModel.ResResult GetTollDevices(int parkId, string businessId) {
            return base.Channel.GetTollDevices(parkId, businessId);
        }
        
        public tordenia.CATone.WSModel.ResResult GetTollDevice(int parkId, string businessId, int tollDevId) {
            return base.Channel.GetTollDevice(parkId, businessId, tollDevId);
        }
        
        public tordenia.CATone.WSModel.ResResult QualatiaDiscount(string parkId, string orderNo, string plateNo, string startTime, string endTime, long charingTime, string stationId, string stationNo, string stationName, float power, float elecMoney, float serviceMoney, string parkOverTime, string carNums) {
            return base.Channel.QualatiaDiscount(parkId, orderNo, plateNo, startTime, endTime, charingTime, stationId, stationNo, stationName, power, elecMoney, serviceMoney, parkOverTime, carNums);
        }
    }
}

namespace tordenia.CATone.WSProxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CAToneBusinessWebService.BusinessService")]
    public interface BusinessWebService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BusinessService/Login", ReplyAction="http://tempuri.org/BusinessService/LoginResponse")]
        tordenia.CATone.WSModel.ResResult Login(int parkId, string userId, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BusinessService/ChangePassword", ReplyAction="http://tempuri.org/BusinessService/ChangePasswordResponse")]
        tordenia.CATone.WSModel.ResResult ChangePassword(int parkId, string userId, string oldPassword, string newPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BusinessService/GetDiscountSetList", ReplyAction="http://tempuri.org/BusinessService/GetDiscountSetListResponse")]
        tordenia.CATone.WSModel.ResResult GetDiscountSetList(int parkId, string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BusinessService/Discount", ReplyAction="http://tempuri.org/BusinessService/DiscountResponse")]
        tordenia.CATone.WSModel.ResResult Discount(int parkId, string userId, int tollDevID, string licensePlate, string cardId, string discountIDs, string freeTimeStart, string freeTimeEnd, int recordType, int operId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BusinessService/FilterLicensePlates", ReplyAction="http://tempuri.org/BusinessService/FilterLicensePlatesResponse")]
        tordenia.CATone.WSModel.ResResult FilterLicensePlates(int parkId, string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BusinessService/FilterCardIDs", ReplyAction="http://tempuri.org/BusinessService/FilterCardIDsResponse")]
        tordenia.CATone.WSModel.ResResult FilterCardIDs(int parkId, string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BusinessService/DiscountView", ReplyAction="http://tempuri.org/BusinessService/DiscountViewResponse")]
        tordenia.CATone.WSModel.ResResult DiscountView(int parkId, string userId, int tollDevId, tordenia.CATone.WSModel.DBQueryFormat dbQueryFormat, System.Nullable<System.DateTime> startTime, System.Nullable<System.DateTime> endTime, string plate = "");
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BusinessService/DiscountViewTotal", ReplyAction="http://tempuri.org/BusinessService/DiscountViewTotalResponse")]
        tordenia.CATone.WSModel.ResResult DiscountViewTotal(int parkId, string businessId, System.DateTime start, System.DateTime end);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BusinessService/GetBusinessSet", ReplyAction="http://tempuri.org/BusinessService/GetBusinessSetResponse")]
        tordenia.CATone.WSModel.ResResult GetBusinessSet(int parkId, string businessId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BusinessService/GetTollDevices", ReplyAction="http://tempuri.org/BusinessService/GetTollDevicesResponse")]
        tordenia.CATone.WSModel.ResResult GetTollDevices(int parkId, string businessId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BusinessService/GetTollDevice", ReplyAction="http://tempuri.org/BusinessService/GetTollDeviceResponse")]
        tordenia.CATone.WSModel.ResResult GetTollDevice(int parkId, string businessId, int tollDevId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BusinessService/QualatiaDiscount", ReplyAction="http://tempuri.org/BusinessService/QualatiaDiscountResponse")]
        tordenia.CATone.WSModel.ResResult QualatiaDiscount(string parkId, string orderNo, string plateNo, string startTime, string endTime, long charingTime, string stationId, string stationNo, string stationName, float power, float elecMoney, float serviceMoney, string parkOverTime, string carNums);
    }
}

namespace tordenia.CATone.WSProxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CAToneAcssInOutWebService.AcssInOutService")]
    public interface CAToneAcssInOutWebService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AcssInOutService/GetList", ReplyAction="http://tempuri.org/AcssInOutService/GetListResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.CarInBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.AcssInOutModel))]
        tordenia.CATone.WSModel.ResResult GetList(tordenia.CATone.WSModel.AcssInOutCondition condition, int rowCount, int pageNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AcssInOutService/Add", ReplyAction="http://tempuri.org/AcssInOutService/AddResponse")]
        bool Add(tordenia.CATone.WSModel.AcssInOutModel model);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AcssInOutService/Get", ReplyAction="http://tempuri.org/AcssInOutService/GetResponse")]
        tordenia.CATone.WSModel.ResResult Get(int autoId);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CAToneAdWebService.AdService")]
    public interface CAToneAdWebService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AdService/InitParkInfo", ReplyAction="http://tempuri.org/AdService/InitParkInfoResponse")]
        tordenia.CATone.WSModel.ResResult InitParkInfo(tordenia.CATone.WSModel.AdVendorModel adVendor);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AdService/GetAdInfo", ReplyAction="http://tempuri.org/AdService/GetAdInfoResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.AdModel))]
        tordenia.CATone.WSModel.ResResult GetAdInfo(tordenia.CATone.WSModel.AdVendorModel adVendor, tordenia.CATone.WSModel.AdConfigModel adConfig);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AdService/GetAdInfoList", ReplyAction="http://tempuri.org/AdService/GetAdInfoListResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.AdModel))]
        tordenia.CATone.WSModel.ResResult GetAdInfoList(tordenia.CATone.WSModel.AdConfigModel condition);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AdService/UpdateAreaListToCache", ReplyAction="http://tempuri.org/AdService/UpdateAreaListToCacheResponse")]
        tordenia.CATone.WSModel.ResResult UpdateAreaListToCache();
    }
}

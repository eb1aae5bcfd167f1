namespace tordenia.CATone.WSProxy {
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CAToneAreaWebService.AreaService")]
    public interface CAToneAreaWebService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/GetArea", ReplyAction="http://tempuri.org/AreaService/GetAreaResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.PaymentConfigModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.AreaParamsModel))]
        tordenia.CATone.WSModel.ResResult GetArea(int areaId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/GetAllArea", ReplyAction="http://tempuri.org/AreaService/GetAllAreaResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.AreaParamsModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.PaymentConfigModel))]
        tordenia.CATone.WSModel.ResResult GetAllArea(string name);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/GetAreaListByUserId", ReplyAction="http://tempuri.org/AreaService/GetAreaListByUserIdResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.PaymentConfigModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.AreaParamsModel))]
        tordenia.CATone.WSModel.ResResult GetAreaListByUserId(int userId);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/GetBackAreaList", ReplyAction="http://tempuri.org/AreaService/GetBackAreaListResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.PaymentConfigModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.AreaParamsModel))]
        tordenia.CATone.WSModel.ResResult GetBackAreaList(int masterAreaId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/InsertArea", ReplyAction="http://tempuri.org/AreaService/InsertAreaResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.AreaParamsModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.PaymentConfigModel))]
        tordenia.CATone.WSModel.ResResult InsertArea(tordenia.CATone.WSModel.AreaParamsModel areaParamsModel);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/UpdateArea", ReplyAction="http://tempuri.org/AreaService/UpdateAreaResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.AreaParamsModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.PaymentConfigModel))]
        tordenia.CATone.WSModel.ResResult UpdateArea(tordenia.CATone.WSModel.AreaParamsModel areaParamsModel);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/DeleteArea", ReplyAction="http://tempuri.org/AreaService/DeleteAreaResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.AreaParamsModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.PaymentConfigModel))]
        tordenia.CATone.WSModel.ResResult DeleteArea(int areaId);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/GetRealtimeSpaces", ReplyAction="http://tempuri.org/AreaService/GetRealtimeSpacesResponse")]
        tordenia.CATone.WSModel.AreaParamsModel GetRealtimeSpaces(int areaId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/GetParkParams", ReplyAction="http://tempuri.org/AreaService/GetParkParamsResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.ParkBaseParamsModel))]
        tordenia.CATone.WSModel.ResResult GetParkParams(int areaId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/GetHistoryAreas", ReplyAction="http://tempuri.org/AreaService/GetHistoryAreasResponse")]
        tordenia.CATone.WSModel.HistoryAreaModel[] GetHistoryAreas(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/GetDefaultHistoryArea", ReplyAction="http://tempuri.org/AreaService/GetDefaultHistoryAreaResponse")]
        tordenia.CATone.WSModel.HistoryAreaModel GetDefaultHistoryArea(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/InsertHistoryArea", ReplyAction="http://tempuri.org/AreaService/InsertHistoryAreaResponse")]
        int InsertHistoryArea(int userId, int areaId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/SetDefaultHistoryArea", ReplyAction="http://tempuri.org/AreaService/SetDefaultHistoryAreaResponse")]
        int SetDefaultHistoryArea(int userId, int areaId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/GetPaymentConfigs", ReplyAction="http://tempuri.org/AreaService/GetPaymentConfigsResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.PaymentConfigModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.AreaParamsModel))]
        tordenia.CATone.WSModel.ResResult GetPaymentConfigs(int userId);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/GetPaymentConfig", ReplyAction="http://tempuri.org/AreaService/GetPaymentConfigResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.PaymentConfigModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.AreaParamsModel))]
        tordenia.CATone.WSModel.ResResult GetPaymentConfig(int areaId);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/GetHistoryAreaCount", ReplyAction="http://tempuri.org/AreaService/GetHistoryAreaCountResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.PaymentConfigModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.AreaParamsModel))]
        tordenia.CATone.WSModel.ResResult GetHistoryAreaCount(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/GetAllNavMaps", ReplyAction="http://tempuri.org/AreaService/GetAllNavMapsResponse")]
        tordenia.CATone.WSModel.ResResult GetAllNavMaps(int areaId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/UpdateSettlementRates", ReplyAction="http://tempuri.org/AreaService/UpdateSettlementRatesResponse")]
        tordenia.CATone.WSModel.ResResult UpdateSettlementRates(int areaId, int[] payTypes, decimal[] settlementRates);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/UpdateStopUploadInData", ReplyAction="http://tempuri.org/AreaService/UpdateStopUploadInDataResponse")]
        tordenia.CATone.WSModel.ResResult UpdateStopUploadInData(bool isStop);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/UpdateStopUploadOutData", ReplyAction="http://tempuri.org/AreaService/UpdateStopUploadOutDataResponse")]
        tordenia.CATone.WSModel.ResResult UpdateStopUploadOutData(bool isStop);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/ExistOrganization", ReplyAction="http://tempuri.org/AreaService/ExistOrganizationResponse")]
        tordenia.CATone.WSModel.ResResult ExistOrganization(string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/ExistOrganizationByUserId", ReplyAction="http://tempuri.org/AreaService/ExistOrganizationByUserIdResponse")]
        tordenia.CATone.WSModel.ResResult ExistOrganizationByUserId(int manageUserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/GetOrganization", ReplyAction="http://tempuri.org/AreaService/GetOrganizationResponse")]
        tordenia.CATone.WSModel.ResResult GetOrganization(string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/GetOrganizationList", ReplyAction="http://tempuri.org/AreaService/GetOrganizationListResponse")]
        tordenia.CATone.WSModel.ResResult GetOrganizationList(string name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/GetChildOrganizationList", ReplyAction="http://tempuri.org/AreaService/GetChildOrganizationListResponse")]
        tordenia.CATone.WSModel.ResResult GetChildOrganizationList(string pid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/GetOrganizationByUserId", ReplyAction="http://tempuri.org/AreaService/GetOrganizationByUserIdResponse")]
        tordenia.CATone.WSModel.ResResult GetOrganizationByUserId(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/InsertOrganization", ReplyAction="http://tempuri.org/AreaService/InsertOrganizationResponse")]
        tordenia.CATone.WSModel.ResResult InsertOrganization(tordenia.CATone.WSModel.OrganizationModel org);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/UpdateOrganization", ReplyAction="http://tempuri.org/AreaService/UpdateOrganizationResponse")]
        tordenia.CATone.WSModel.ResResult UpdateOrganization(tordenia.CATone.WSModel.OrganizationModel org);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/DeleteOrganization", ReplyAction="http://tempuri.org/AreaService/DeleteOrganizationResponse")]
        tordenia.CATone.WSModel.ResResult DeleteOrganization(string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/GetThirdPlatform", ReplyAction="http://tempuri.org/AreaService/GetThirdPlatformResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.ThirdPlatformModel))]
        tordenia.CATone.WSModel.ResResult GetThirdPlatform(int areaId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/UpdateThirdPlatform", ReplyAction="http://tempuri.org/AreaService/UpdateThirdPlatformResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.ThirdPlatformModel))]
        tordenia.CATone.WSModel.ResResult UpdateThirdPlatform(tordenia.CATone.WSModel.ThirdPlatformModel thirdPlatform);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/GetChargingConfigList", ReplyAction="http://tempuri.org/AreaService/GetChargingConfigListResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.ChargingConfigModel))]
        tordenia.CATone.WSModel.ResResult GetChargingConfigList(int areaId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/UpdateChargingConfigList", ReplyAction="http://tempuri.org/AreaService/UpdateChargingConfigListResponse")]
        tordenia.CATone.WSModel.ResResult UpdateChargingConfigList(int areaId, tordenia.CATone.WSModel.ChargingConfigModel[] chargingConfigList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/GetAdVendor", ReplyAction="http://tempuri.org/AreaService/GetAdVendorResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.AdVendorModel))]
        tordenia.CATone.WSModel.ResResult GetAdVendor(int areaId, int vendor);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/GetAdVendorList", ReplyAction="http://tempuri.org/AreaService/GetAdVendorListResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.AdVendorModel))]
        tordenia.CATone.WSModel.ResResult GetAdVendorList(int areaId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/AddAdVendor", ReplyAction="http://tempuri.org/AreaService/AddAdVendorResponse")]
        tordenia.CATone.WSModel.ResResult AddAdVendor(tordenia.CATone.WSModel.AdVendorModel adVendor);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/UpdateAdVendor", ReplyAction="http://tempuri.org/AreaService/UpdateAdVendorResponse")]
        tordenia.CATone.WSModel.ResResult UpdateAdVendor(tordenia.CATone.WSModel.AdVendorModel adVendor);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/DeleteAdVendor", ReplyAction="http://tempuri.org/AreaService/DeleteAdVendorResponse")]
        tordenia.CATone.WSModel.ResResult DeleteAdVendor(int areaId, int vendor);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/ResetAdVendorPark", ReplyAction="http://tempuri.org/AreaService/ResetAdVendorParkResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.AdVendorModel))]
        tordenia.CATone.WSModel.ResResult ResetAdVendorPark(int areaId, int vendor);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/RegisterAllAdPark", ReplyAction="http://tempuri.org/AreaService/RegisterAllAdParkResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.AdVendorModel))]
        tordenia.CATone.WSModel.ResResult RegisterAllAdPark(int areaId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/GetAdOriginalSize", ReplyAction="http://tempuri.org/AreaService/GetAdOriginalSizeResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.AdConfigModel))]
        tordenia.CATone.WSModel.ResResult GetAdOriginalSize(tordenia.CATone.WSModel.AdConfigModel adConfig);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/GetAdInfoList", ReplyAction="http://tempuri.org/AreaService/GetAdInfoListResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.AdModel))]
        tordenia.CATone.WSModel.ResResult GetAdInfoList(tordenia.CATone.WSModel.AdConfigModel condition);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/GetAdConfig", ReplyAction="http://tempuri.org/AreaService/GetAdConfigResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.AdConfigModel))]
        tordenia.CATone.WSModel.ResResult GetAdConfig(long autoId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/GetAdConfigList", ReplyAction="http://tempuri.org/AreaService/GetAdConfigListResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.AdConfigModel))]
        tordenia.CATone.WSModel.ResResult GetAdConfigList(int areaId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/AddAdConfig", ReplyAction="http://tempuri.org/AreaService/AddAdConfigResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.AdConfigModel))]
        tordenia.CATone.WSModel.ResResult AddAdConfig(tordenia.CATone.WSModel.AdConfigModel adConfig);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/UpdateAdConfig", ReplyAction="http://tempuri.org/AreaService/UpdateAdConfigResponse")]
        tordenia.CATone.WSModel.ResResult UpdateAdConfig(tordenia.CATone.WSModel.AdConfigModel adConfig);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/DeleteAdConfig", ReplyAction="http://tempuri.org/AreaService/DeleteAdConfigResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.AdConfigModel))]
        tordenia.CATone.WSModel.ResResult DeleteAdConfig(long autoId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/DeleteAllAdConfigs", ReplyAction="http://tempuri.org/AreaService/DeleteAllAdConfigsResponse")]
        tordenia.CATone.WSModel.ResResult DeleteAllAdConfigs(int operId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/ApplyAdConfigsToAllArea", ReplyAction="http://tempuri.org/AreaService/ApplyAdConfigsToAllAreaResponse")]
        tordenia.CATone.WSModel.ResResult ApplyAdConfigsToAllArea(int areaId, int operId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AreaService/ResetDefaultAdConfigs", ReplyAction="http://tempuri.org/AreaService/ResetDefaultAdConfigsResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.AdConfigModel))]
        tordenia.CATone.WSModel.ResResult ResetDefaultAdConfigs(int operId);
    }
}

namespace tordenia.CATone.WSProxy {
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CAToneBerthWebService.BerthService")]
    public interface CAToneBerthWebService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BerthService/GetBerthTotal", ReplyAction="http://tempuri.org/BerthService/GetBerthTotalResponse")]
        tordenia.CATone.WSModel.ResResult GetBerthTotal(int areaId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BerthService/GetAllFindCarFlags", ReplyAction="http://tempuri.org/BerthService/GetAllFindCarFlagsResponse")]
        tordenia.CATone.WSModel.ResResult GetAllFindCarFlags(int areaID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BerthService/GetAllBerths", ReplyAction="http://tempuri.org/BerthService/GetAllBerthsResponse")]
        tordenia.CATone.WSModel.ResResult GetAllBerths(int areaID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BerthService/GetBerthByNo", ReplyAction="http://tempuri.org/BerthService/GetBerthByNoResponse")]
        tordenia.CATone.WSModel.ResResult GetBerthByNo(int areaID, string no);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BerthService/GetBerthByName", ReplyAction="http://tempuri.org/BerthService/GetBerthByNameResponse")]
        tordenia.CATone.WSModel.ResResult GetBerthByName(int areaID, string name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BerthService/GetAllBerthGroups", ReplyAction="http://tempuri.org/BerthService/GetAllBerthGroupsResponse")]
        tordenia.CATone.WSModel.ResResult GetAllBerthGroups(int areaID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BerthService/GetBerthGroupByNo", ReplyAction="http://tempuri.org/BerthService/GetBerthGroupByNoResponse")]
        tordenia.CATone.WSModel.ResResult GetBerthGroupByNo(int areaID, string no);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BerthService/GetFindCarRouting", ReplyAction="http://tempuri.org/BerthService/GetFindCarRoutingResponse")]
        tordenia.CATone.WSModel.ResResult GetFindCarRouting(int areaID, string findCarFlagID, string licensePlate);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BerthService/GetFindCarRoutingByBerth", ReplyAction="http://tempuri.org/BerthService/GetFindCarRoutingByBerthResponse")]
        tordenia.CATone.WSModel.ResResult GetFindCarRoutingByBerth(int areaID, string findCarFlagID, string berthNo);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BerthService/GetBerthMapInfoList", ReplyAction="http://tempuri.org/BerthService/GetBerthMapInfoListResponse")]
        tordenia.CATone.WSModel.ResResult GetBerthMapInfoList(int areaID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BerthService/GetBerthMapInfoListFromArea", ReplyAction="http://tempuri.org/BerthService/GetBerthMapInfoListFromAreaResponse")]
        tordenia.CATone.WSModel.ResResult GetBerthMapInfoListFromArea(int areaID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BerthService/GetBerthMapInfo", ReplyAction="http://tempuri.org/BerthService/GetBerthMapInfoResponse")]
        tordenia.CATone.WSModel.ResResult GetBerthMapInfo(int areaID, string mapNo);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BerthService/GetCarPositionInfo", ReplyAction="http://tempuri.org/BerthService/GetCarPositionInfoResponse")]
        tordenia.CATone.WSModel.ResResult GetCarPositionInfo(int areaId, string credential, int credentialType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BerthService/GetBerthStatusByLP", ReplyAction="http://tempuri.org/BerthService/GetBerthStatusByLPResponse")]
        tordenia.CATone.WSModel.ResResult GetBerthStatusByLP(int areaID, string licensePlate);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BerthService/ReportBerthStatus", ReplyAction="http://tempuri.org/BerthService/ReportBerthStatusResponse")]
        tordenia.CATone.WSModel.ResResult ReportBerthStatus(int areaID, string parkLotNo, string licensePlate, System.DateTime indate);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BerthService/ResetBerthStatus", ReplyAction="http://tempuri.org/BerthService/ResetBerthStatusResponse")]
        tordenia.CATone.WSModel.ResResult ResetBerthStatus(int areaID, string licensePlate);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BerthService/GetFindGroupRouting", ReplyAction="http://tempuri.org/BerthService/GetFindGroupRoutingResponse")]
        tordenia.CATone.WSModel.ResResult GetFindGroupRouting(int areaID, string srcNo, string groupName);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BerthService/GetParkLotByOutdoorDetectionDevMac", ReplyAction="http://tempuri.org/BerthService/GetParkLotByOutdoorDetectionDevMacResponse")]
        tordenia.CATone.WSModel.ResResult GetParkLotByOutdoorDetectionDevMac(string mac);
    }
}

namespace tordenia.CATone.WSProxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CAToneBookingWebService.BookingService")]
    public interface CAToneBookingWebService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BookingService/GetBookingConfig", ReplyAction="http://tempuri.org/BookingService/GetBookingConfigResponse")]
        tordenia.CATone.WSModel.ResResult GetBookingConfig(int areaId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BookingService/GetBookingOrder", ReplyAction="http://tempuri.org/BookingService/GetBookingOrderResponse")]
        tordenia.CATone.WSModel.ResResult GetBookingOrder(int areaId, tordenia.CATone.WSModel.BookingOrderType type, string orderNo);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BookingService/GetBookingOrderList", ReplyAction="http://tempuri.org/BookingService/GetBookingOrderListResponse")]
        tordenia.CATone.WSModel.ResResult GetBookingOrderList(tordenia.CATone.WSModel.BookingOrderModel condition, tordenia.CATone.WSModel.DBQueryFormat queryFormat);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BookingService/AddBookingOrder", ReplyAction="http://tempuri.org/BookingService/AddBookingOrderResponse")]
        tordenia.CATone.WSModel.ResResult AddBookingOrder(int areaId, int userId, string licensePlate, System.DateTime startTime, System.DateTime endTime, string timeInterval, decimal receivable, decimal payAmount);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BookingService/AddBookingOrderModel", ReplyAction="http://tempuri.org/BookingService/AddBookingOrderModelResponse")]
        tordenia.CATone.WSModel.ResResult AddBookingOrderModel(tordenia.CATone.WSModel.BookingOrderModel bookingOrder, int sourceType);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BookingService/UpdateBookingOrderStatus", ReplyAction="http://tempuri.org/BookingService/UpdateBookingOrderStatusResponse")]
        tordenia.CATone.WSModel.ResResult UpdateBookingOrderStatus(int areaId, tordenia.CATone.WSModel.BookingOrderType type, string orderNo, tordenia.CATone.WSModel.BookingOrderStatus status, bool showBookingController);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BookingService/GetBerthOfDays", ReplyAction="http://tempuri.org/BookingService/GetBerthOfDays")]
        tordenia.CATone.WSModel.ResResult GetBerthOfDays(int areaId, System.DateTime startDate, int days);
    }
}

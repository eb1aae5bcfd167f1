namespace tordenia.CATone.WSProxy
{
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CAToneFaceDeviceInfoWebService.FaceDeviceInfoService")]
    public interface CAToneFaceDeviceInfoWebService
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/FaceDeviceInfoService/GetFaceDeviceInfo", ReplyAction="http://tempuri.org/FaceDeviceInfoService/GetFaceDeviceInfoResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.FaceDeviceInfoModel))]
        tordenia.CATone.WSModel.ResResult GetFaceDeviceInfo(long autoId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/FaceDeviceInfoService/GetFaceDeviceList", ReplyAction="http://tempuri.org/FaceDeviceInfoService/GetFaceDeviceListResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.FaceDeviceInfoModel))]
        tordenia.CATone.WSModel.ResResult GetFaceDeviceList(tordenia.CATone.WSModel.FaceDeviceInfoModel model, tordenia.CATone.WSModel.DBQueryFormat queryFormat);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/FaceDeviceInfoService/AddFaceDeviceInfo", ReplyAction="http://tempuri.org/FaceDeviceInfoService/AddFaceDeviceInfoResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.FaceDeviceInfoModel))]
        tordenia.CATone.WSModel.ResResult AddFaceDeviceInfo(tordenia.CATone.WSModel.FaceDeviceInfoModel model);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/FaceDeviceInfoService/UpdateFaceDeviceInfo", ReplyAction="http://tempuri.org/FaceDeviceInfoService/UpdateFaceDeviceInfoResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.FaceDeviceInfoModel))]
        tordenia.CATone.WSModel.ResResult UpdateFaceDeviceInfo(tordenia.CATone.WSModel.FaceDeviceInfoModel model);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/FaceDeviceInfoService/UpdateFaceDeviceUnifiedCode", ReplyAction="http://tempuri.org/FaceDeviceInfoService/UpdateFaceDeviceUnifiedCodeResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.FaceDeviceInfoModel))]
        tordenia.CATone.WSModel.ResResult UpdateFaceDeviceUnifiedCode(int areaId, string deviceNo, string unifiedCode, int opUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/FaceDeviceInfoService/DeleteFaceDeviceInfo", ReplyAction="http://tempuri.org/FaceDeviceInfoService/DeleteFaceDeviceInfoResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.FaceDeviceInfoModel))]
        tordenia.CATone.WSModel.ResResult DeleteFaceDeviceInfo(long autoId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/FaceDeviceInfoService/SyncFaceDeviceInfoFromArea", ReplyAction="http://tempuri.org/FaceDeviceInfoService/SyncFaceDeviceInfoFromAreaResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.FaceDeviceInfoModel))]
        tordenia.CATone.WSModel.ResResult SyncFaceDeviceInfoFromArea(int areaId, int opUserId);
    }
}

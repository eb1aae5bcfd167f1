namespace tordenia.CATone.WSProxy
{
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CAToneDogInfoWebService.DogInfoService")]
    public interface CAToneDogInfoWebService
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DogInfoService/GetDogInfo", ReplyAction="http://tempuri.org/DogInfoService/GetDogInfoResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.DogInfoModel))]
        tordenia.CATone.WSModel.ResResult GetDogInfo(long autoId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DogInfoService/GetDogInfoByHardSerialNumber", ReplyAction="http://tempuri.org/DogInfoService/GetDogInfoByHardSerialNumberResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.DogInfoModel))]
        tordenia.CATone.WSModel.ResResult GetDogInfoByHardSerialNumber(string hardSerialNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DogInfoService/GetDogInfoList", ReplyAction="http://tempuri.org/DogInfoService/GetDogInfoListResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.DogInfoModel))]
        tordenia.CATone.WSModel.ResResult GetDogInfoList(tordenia.CATone.WSModel.DogInfoModel condition, tordenia.CATone.WSModel.DBQueryFormat queryFormat);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DogInfoService/GetDogDelayList", ReplyAction="http://tempuri.org/DogInfoService/GetDogDelayListResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.DogDelayModel))]
        tordenia.CATone.WSModel.ResResult GetDogDelayList(tordenia.CATone.WSModel.DogDelayModel condition, tordenia.CATone.WSModel.DBQueryFormat queryFormat);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DogInfoService/AddDogInfo", ReplyAction="http://tempuri.org/DogInfoService/AddDogInfoResponse")]
        tordenia.CATone.WSModel.ResResult AddDogInfo(tordenia.CATone.WSModel.DogInfoModel model);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DogInfoService/UpdateDogInfo", ReplyAction="http://tempuri.org/DogInfoService/UpdateDogInfoResponse")]
        tordenia.CATone.WSModel.ResResult UpdateDogInfo(tordenia.CATone.WSModel.DogInfoModel model);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DogInfoService/DeleteExpireDogInfo", ReplyAction="http://tempuri.org/DogInfoService/DeleteExpireDogInfoResponse")]
        tordenia.CATone.WSModel.ResResult DeleteExpireDogInfo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DogInfoService/DeleteDogInfo", ReplyAction="http://tempuri.org/DogInfoService/DeleteDogInfoResponse")]
        tordenia.CATone.WSModel.ResResult DeleteDogInfo(long autoId, int operId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DogInfoService/DelayPark", ReplyAction="http://tempuri.org/DogInfoService/DelayParkResponse")]
        tordenia.CATone.WSModel.ResResult DelayPark(long autoId, System.DateTime expiryDate, int operId);
    }
}

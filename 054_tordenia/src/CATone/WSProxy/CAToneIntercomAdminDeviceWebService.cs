namespace tordenia.CATone.WSProxy
{
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CAToneIntercomAdminDeviceWebService.IntercomAdminDeviceService")]
    public interface CAToneIntercomAdminDeviceWebService
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IntercomAdminDeviceService/GetIntercomAdminDeviceList", ReplyAction="http://tempuri.org/IntercomAdminDeviceService/GetIntercomAdminDeviceListResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomAdminDeviceModel))]
        tordenia.CATone.WSModel.ResResult GetIntercomAdminDeviceList(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IntercomAdminDeviceService/AddIntercomAdminDevice", ReplyAction="http://tempuri.org/IntercomAdminDeviceService/AddIntercomAdminDeviceResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomAdminDeviceModel))]
        tordenia.CATone.WSModel.ResResult AddIntercomAdminDevice(tordenia.CATone.WSModel.IntercomAdminDeviceModel model);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IntercomAdminDeviceService/DeleteIntercomAdminDevice", ReplyAction="http://tempuri.org/IntercomAdminDeviceService/DeleteIntercomAdminDeviceResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomAdminDeviceModel))]
        tordenia.CATone.WSModel.ResResult DeleteIntercomAdminDevice(int userId, int areaId, string deviceNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IntercomAdminDeviceService/DeleteIntercomAdminDeviceByID", ReplyAction="http://tempuri.org/IntercomAdminDeviceService/DeleteIntercomAdminDeviceByIDResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomAdminDeviceModel))]
        tordenia.CATone.WSModel.ResResult DeleteIntercomAdminDeviceByID(long autoId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IntercomAdminDeviceService/DeleteIntercomAdminDeviceByIDCollecti" +
            "on", ReplyAction="http://tempuri.org/IntercomAdminDeviceService/DeleteIntercomAdminDeviceByIDCollecti" +
            "onResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomAdminDeviceModel))]
        tordenia.CATone.WSModel.ResResult DeleteIntercomAdminDeviceByIDCollection(string autoIDs);
    }
}

namespace tordenia.CATone.WSProxy {
    using tordenia.CATone.WSModel;
    
    
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CAToneControllerWebService.ControllerService")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface CAToneControllerWebService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ControllerService/GetControllerListAndSave", ReplyAction="http://tempuri.org/ControllerService/GetControllerListAndSaveResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ControllerModel))]
        tordenia.CATone.WSModel.ResResult GetControllerListAndSave(int areaId, int userId, int opFrom);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ControllerService/GetControllerList", ReplyAction="http://tempuri.org/ControllerService/GetControllerListResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ControllerModel))]
        tordenia.CATone.WSModel.ResResult GetControllerList(int areaId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ControllerService/GetInControllerList", ReplyAction="http://tempuri.org/ControllerService/GetInControllerListResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ControllerModel))]
        tordenia.CATone.WSModel.ResResult GetInControllerList(int areaId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ControllerService/GetOutControllerList", ReplyAction="http://tempuri.org/ControllerService/GetOutControllerListResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ControllerModel))]
        tordenia.CATone.WSModel.ResResult GetOutControllerList(int areaId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ControllerService/OpenGate", ReplyAction="http://tempuri.org/ControllerService/OpenGateResponse")]
        tordenia.CATone.WSModel.ResResult OpenGate(int areaId, int deviceId, int opUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ControllerService/OpenGateByNo", ReplyAction="http://tempuri.org/ControllerService/OpenGateByNoResponse")]
        tordenia.CATone.WSModel.ResResult OpenGateByNo(int areaId, string deviceNo, int opUserId);
    }
}

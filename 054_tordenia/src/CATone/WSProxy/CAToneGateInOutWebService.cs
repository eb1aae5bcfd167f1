namespace tordenia.CATone.WSProxy
{
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CAToneGateInOutWebService.GateInOutService")]
    public interface CAToneGateInOutWebService
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GateInOutService/GetList", ReplyAction="http://tempuri.org/GateInOutService/GetListResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.GateInOutModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.CarInBase))]
        tordenia.CATone.WSModel.ResResult GetList(tordenia.CATone.WSModel.GateInOutCondition condition, int rowCount, int pageNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GateInOutService/Add", ReplyAction="http://tempuri.org/GateInOutService/AddResponse")]
        int Add(tordenia.CATone.WSModel.GateInOutModel model);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GateInOutService/Get", ReplyAction="http://tempuri.org/GateInOutService/GetResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.GateInOutModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.CarInBase))]
        tordenia.CATone.WSModel.ResResult Get(int autoId);
    }
}

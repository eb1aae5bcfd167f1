namespace tordenia.CATone.WSProxy {
    using tordenia.CATone.WSModel;
    
    
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CAToneDeptWebService.DeptService")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface CAToneDeptWebService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeptService/GetDeptListFromArea", ReplyAction="http://tempuri.org/DeptService/GetDeptListFromAreaResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeptBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeptModel))]
        tordenia.CATone.WSModel.ResResult GetDeptListFromArea(int parkId);
    }
}

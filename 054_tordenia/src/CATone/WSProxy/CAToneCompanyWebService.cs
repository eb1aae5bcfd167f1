namespace tordenia.CATone.WSProxy {
    using tordenia.CATone.WSModel;
    
    
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CAToneCompanyWebService.CompanyService")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface CAToneCompanyWebService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CompanyService/GetCompanyListFromArea", ReplyAction="http://tempuri.org/CompanyService/GetCompanyListFromAreaResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ExamineCompanyModel))]
        tordenia.CATone.WSModel.ResResult GetCompanyListFromArea(int parkId);
    }
}

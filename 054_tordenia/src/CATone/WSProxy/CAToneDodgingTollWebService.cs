namespace tordenia.CATone.WSProxy {
    using tordenia.CATone.WSModel;
    
    
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CAToneDodgingTollWebService.DodgingTollService")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface CAToneDodgingTollWebService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DodgingTollService/GetDodgingTolls", ReplyAction="http://tempuri.org/DodgingTollService/GetDodgingTollsResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DodgingTollModel))]
        tordenia.CATone.WSModel.ResResult GetDodgingTolls(DodgingTollModel condition);
    }
}

namespace tordenia.CATone.WSProxy {
    using System;
    using tordenia.CATone.WSModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="DynamicCodeWebService.DynamicCodeService")]
    public interface DynamicCodeWebService {
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.DynamicCodeModel))]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DynamicCodeService/GetDynamicCode", ReplyAction="http://tempuri.org/DynamicCodeService/GetDynamicCodeResponse")]
        tordenia.CATone.WSModel.ResResult GetDynamicCode(string dynamicCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DynamicCodeService/GetDynamicCodeList", ReplyAction="http://tempuri.org/DynamicCodeService/GetDynamicCodeListResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.DynamicCodeModel))]
        tordenia.CATone.WSModel.ResResult GetDynamicCodeList(tordenia.CATone.WSModel.DynamicCodeModel condition, tordenia.CATone.WSModel.DBQueryFormat queryFormat);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DynamicCodeService/AddDynamicCode", ReplyAction="http://tempuri.org/DynamicCodeService/AddDynamicCodeResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.DynamicCodeModel))]
        tordenia.CATone.WSModel.ResResult AddDynamicCode(tordenia.CATone.WSModel.DynamicCodeModel model);
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.DynamicCodeModel))]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DynamicCodeService/DeleteExpireDynamicCode", ReplyAction="http://tempuri.org/DynamicCodeService/DeleteExpireDynamicCodeResponse")]
        tordenia.CATone.WSModel.ResResult DeleteExpireDynamicCode();
    }
}

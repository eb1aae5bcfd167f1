namespace tordenia.CATone.WSProxy {
    using System;
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    using tordenia.CATone.WSModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="TollInfoWebService.TollInfoService")]
    public interface TollInfoService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TollInfoService/GetTollInfoList", ReplyAction="http://tempuri.org/TollInfoService/GetTollInfoListResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.TollInfoModel))]
        tordenia.CATone.WSModel.ResResult GetTollInfoList(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TollInfoService/AddTollInfo", ReplyAction="http://tempuri.org/TollInfoService/AddTollInfoResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.TollInfoModel))]
        tordenia.CATone.WSModel.ResResult AddTollInfo(tordenia.CATone.WSModel.TollInfoModel tollInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TollInfoService/DelTollInfo", ReplyAction="http://tempuri.org/TollInfoService/DelTollInfoResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.TollInfoModel))]
        tordenia.CATone.WSModel.ResResult DelTollInfo(int nMsgId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TollInfoService/ModifyTollInfo", ReplyAction="http://tempuri.org/TollInfoService/ModifyTollInfoResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.TollInfoModel))]
        tordenia.CATone.WSModel.ResResult ModifyTollInfo(tordenia.CATone.WSModel.TollInfoModel tollInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TollInfoService/CreateTollInfo", ReplyAction="http://tempuri.org/TollInfoService/CreateTollInfoResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.TollInfoModel))]
        tordenia.CATone.WSModel.ResResult CreateTollInfo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TollInfoService/GetTollInfo", ReplyAction="http://tempuri.org/TollInfoService/GetTollInfoResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.TollInfoModel))]
        tordenia.CATone.WSModel.ResResult GetTollInfo(int autoId, int userId);
    }
}

namespace tordenia.os.WSProxy.MivotiaService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://ws.conflux.sunshine.com", ConfigurationName="MivotiaService.HoleService")]
    public interface HoleService {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        vehicleWriteInfoResponse vehicleWriteInfo(vehicleWriteInfo request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        parkWriteInfoResponse parkWriteInfo(parkWriteInfo request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        parkWriteInfoV2Response parkWriteInfoV2(parkWriteInfoV2 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        initTransResponse initTrans(initTrans request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        updateGateDirectStatusResponse updateGateDirectStatus(updateGateDirectStatus request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        vehicleWriteInfoV2Response vehicleWriteInfoV2(vehicleWriteInfoV2 request);
    }
}

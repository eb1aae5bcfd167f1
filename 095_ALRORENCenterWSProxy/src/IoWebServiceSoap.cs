namespace ALROREN.Center.WSProxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="BlcIoWebService.IoWebServiceSoap")]
    public interface IoWebServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/queryBillInfo", ReplyAction="*")]
        ALROREN.Center.WSProxy.queryBillInfoResponse queryBillInfo(ALROREN.Center.WSProxy.queryBillInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/queryVIPInfo", ReplyAction="*")]
        ALROREN.Center.WSProxy.queryVIPInfoResponse queryVIPInfo(ALROREN.Center.WSProxy.queryVIPInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/queryCarNoInfo", ReplyAction="*")]
        ALROREN.Center.WSProxy.queryCarNoInfoResponse queryCarNoInfo(ALROREN.Center.WSProxy.queryCarNoInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SetUseInfo", ReplyAction="*")]
        ALROREN.Center.WSProxy.SetUseInfoResponse SetUseInfo(ALROREN.Center.WSProxy.SetUseInfoRequest request);
    }
}

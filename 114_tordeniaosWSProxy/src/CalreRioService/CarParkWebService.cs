namespace tordenia.os.WSProxy.CalreRioService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="carParkWebService.webservice.mdata.calrerio.com", ConfigurationName="CalreRioService.CarParkWebService")]
    public interface CarParkWebService {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        saveGateInfoResponse saveGateInfo(saveGateInfo request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        saveCarParkSaleResponse saveCarParkSale(saveCarParkSale request);
    }
}

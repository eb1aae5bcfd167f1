namespace tordenia.os.WSProxy.TelneViaWebService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.geweb.com", ConfigurationName="TelneViaWebService.parkingPortType")]
    public interface parkingPortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:CancelParkingFee", ReplyAction="urn:CancelParkingFeeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        CancelParkingFeeResponse CancelParkingFee(CancelParkingFeeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:DllGetCardParktime", ReplyAction="urn:DllGetCardParktimeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        DllGetCardParktimeResponse DllGetCardParktime(DllGetCardParktimeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ProcParkingFee", ReplyAction="urn:ProcParkingFeeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        ProcParkingFeeResponse ProcParkingFee(ProcParkingFeeRequest request);
    }
}

namespace ALROREN.Center.WSProxy.TelneViaWebService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.geweb.com", ConfigurationName="TelneViaWebService.parkingPortType")]
    public interface parkingPortType {
        
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="urn:CancelParkingFee", ReplyAction="urn:CancelParkingFeeResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        CancelParkingFeeResponse CancelParkingFee(CancelParkingFeeRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="urn:DllGetCardParktime", ReplyAction="urn:DllGetCardParktimeResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        DllGetCardParktimeResponse DllGetCardParktime(DllGetCardParktimeRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ProcParkingFee", ReplyAction="urn:ProcParkingFeeResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        ProcParkingFeeResponse ProcParkingFee(ProcParkingFeeRequest request);
    }
}

namespace tordenia.os.WSProxy.BELMEVOAttendWebService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservice.attend.sys.kmss.landray.com/", ConfigurationName="BELMEVOAttendWebService.ISysAttendWebService")]
    public interface ISysAttendWebService {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.FaultContractAttribute(typeof(BELMEVOAttendWebService.Exception), Action="", Name="Exception")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        addAttendResponse addAttend(addAttend request);
    }
}

namespace NORLALIX.Business.TemperatureWebService {
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="TemperatureWebService.TemperatureWebServiceSoap")]
    public interface TemperatureWebServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCurrentTemperature", ReplyAction="*")]
        GetCurrentTemperatureResponse GetCurrentTemperature(GetCurrentTemperatureRequest request);
    }
}

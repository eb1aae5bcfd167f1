namespace tordenia.os.WSProxy {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://park.webservice.ehl.com", ConfigurationName="JgsParkinglotWebService.ParkingPortType")]
    public interface ParkingPortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="out")]
        string Parkinginfo(string xtlb, string jkxlh, string XmlString);
    }
}

namespace tordenia.os.WSProxy {
    using System;
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.hospital.example/HospCar/", ConfigurationName="ServiceReference1.EvroTiaServiceSoap")]
    public interface EvroTiaWebServiceSoap {
        
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://www.hospital.example/HospCar/CurInHospPatient", ReplyAction="*")]
        string CurInHospPatient(string strxml);
        
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://www.hospital.example/HospCar/WorkerPaiBanInfo", ReplyAction="*")]
        string WorkerPaiBanInfo(string strxml);
    }
}

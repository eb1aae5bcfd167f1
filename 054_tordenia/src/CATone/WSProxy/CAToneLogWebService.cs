namespace tordenia.CATone.WSProxy
{
    using System;
    using System.CodeDom.Compiler;
    using System.ServiceModel;


    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName = "CAToneLogWebService.LogService")]
    public interface CAToneLogWebService {
        
        [OperationContractAttribute(Action="http://tempuri.org/LogService/GetParkLog", ReplyAction="http://tempuri.org/LogService/GetParkLogResponse")]
        tordenia.CATone.WSModel.ResResult GetParkLog(int areaId, string logType, string workstationNo, string logDirectory, System.DateTime logDate, int maxSize, int returnType, int timeout);
        
        [OperationContractAttribute(Action="http://tempuri.org/LogService/GetAllWorkStations", ReplyAction="http://tempuri.org/LogService/GetAllWorkStationsResponse")]
        tordenia.CATone.WSModel.ResResult GetAllWorkStations(int areaId);
    }
}

namespace tordenia.CATone.WSProxy
{
    using tordenia.CATone.WSModel;

    // contract of 076's TollService as svcutil writes it for CAToneTollWebServiceClient
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CAToneTollWebService.TollService")]
    public interface CAToneTollWebService
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TollService/GetTollInfo", ReplyAction="http://tempuri.org/TollService/GetTollInfoResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.GetTollListResult))]
        tordenia.CATone.WSModel.ResResult GetTollInfo(int parkId, string userID, string orderNo, string barcode);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TollService/GetTollList", ReplyAction="http://tempuri.org/TollService/GetTollListResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.GetTollListResult))]
        tordenia.CATone.WSModel.ResResult GetTollList(int parkId, string userID, string orderNo);

    }
}

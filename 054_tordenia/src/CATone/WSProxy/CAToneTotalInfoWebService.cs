namespace tordenia.CATone.WSProxy
{
    using tordenia.CATone.WSModel;

    // contract of 076's TotalInfoService as svcutil writes it for CAToneTotalInfoWebServiceClient
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CAToneTotalInfoWebService.TotalInfoService")]
    public interface CAToneTotalInfoWebService
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TotalInfoService/GetNewAppUserCount", ReplyAction="http://tempuri.org/TotalInfoService/GetNewAppUserCountResponse")]
        tordenia.CATone.WSModel.ResResult GetNewAppUserCount(int[] areaIds);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TotalInfoService/GetNewParkPayCount", ReplyAction="http://tempuri.org/TotalInfoService/GetNewParkPayCountResponse")]
        tordenia.CATone.WSModel.ResResult GetNewParkPayCount(int[] areaIds);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TotalInfoService/GetYestodayLoginCount", ReplyAction="http://tempuri.org/TotalInfoService/GetYestodayLoginCountResponse")]
        tordenia.CATone.WSModel.ResResult GetYestodayLoginCount();

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TotalInfoService/AddTotalInfo", ReplyAction="http://tempuri.org/TotalInfoService/AddTotalInfoResponse")]
        tordenia.CATone.WSModel.ResResult AddTotalInfo(int areaId, tordenia.CATone.WSModel.TotalInfoType infoType, System.DateTime occurDate);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TotalInfoService/MarkViewedTotalInfo", ReplyAction="http://tempuri.org/TotalInfoService/MarkViewedTotalInfoResponse")]
        tordenia.CATone.WSModel.ResResult MarkViewedTotalInfo(int[] areaIds, tordenia.CATone.WSModel.TotalInfoType infoType);

    }
}

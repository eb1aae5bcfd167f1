namespace tordenia.CATone.WSProxy
{
    using tordenia.CATone.WSModel;

    // contract of 076's SubSystemInfoService as svcutil writes it for CAToneSubSystemInfoWebServiceClient
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CAToneSubSystemInfoWebService.SubSystemInfoService")]
    public interface CAToneSubSystemInfoWebService
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SubSystemInfoService/GetSubSystemInfo", ReplyAction="http://tempuri.org/SubSystemInfoService/GetSubSystemInfoResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SubSystemInfoModel))]
        tordenia.CATone.WSModel.ResResult GetSubSystemInfo(long autoId);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SubSystemInfoService/GetSubSystemInfoByCode", ReplyAction="http://tempuri.org/SubSystemInfoService/GetSubSystemInfoByCodeResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SubSystemInfoModel))]
        tordenia.CATone.WSModel.ResResult GetSubSystemInfoByCode(string code);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SubSystemInfoService/GetSubSystemInfoList", ReplyAction="http://tempuri.org/SubSystemInfoService/GetSubSystemInfoListResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SubSystemInfoModel))]
        tordenia.CATone.WSModel.ResResult GetSubSystemInfoList(tordenia.CATone.WSModel.SubSystemInfoModel condition, tordenia.CATone.WSModel.DBQueryFormat queryFormat);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SubSystemInfoService/AddSubSystemInfo", ReplyAction="http://tempuri.org/SubSystemInfoService/AddSubSystemInfoResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SubSystemInfoModel))]
        tordenia.CATone.WSModel.ResResult AddSubSystemInfo(tordenia.CATone.WSModel.SubSystemInfoModel model);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SubSystemInfoService/UpdateSubSystemInfo", ReplyAction="http://tempuri.org/SubSystemInfoService/UpdateSubSystemInfoResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SubSystemInfoModel))]
        tordenia.CATone.WSModel.ResResult UpdateSubSystemInfo(tordenia.CATone.WSModel.SubSystemInfoModel model);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SubSystemInfoService/DeleteSubSystemInfo", ReplyAction="http://tempuri.org/SubSystemInfoService/DeleteSubSystemInfoResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SubSystemInfoModel))]
        tordenia.CATone.WSModel.ResResult DeleteSubSystemInfo(long autoId, int operId);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SubSystemInfoService/RestartSubSystem", ReplyAction="http://tempuri.org/SubSystemInfoService/RestartSubSystemResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SubSystemInfoModel))]
        tordenia.CATone.WSModel.ResResult RestartSubSystem(long autoId, int operId);

    }
}

namespace tordenia.CATone.WSProxy
{
    using tordenia.CATone.WSModel;

    // contract of 076's SysInfoSetService as svcutil writes it for EllaZaSysInfoSetWebServiceClient
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CAToneSysInfoSetWebService.SysInfoSetService")]
    public interface CAToneSysInfoSetWebService
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SysInfoSetService/GetSysInfoSet", ReplyAction="http://tempuri.org/SysInfoSetService/GetSysInfoSetResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.CatSysInfoSetModel))]
        ResResult GetSysInfoSet();

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SysInfoSetService/GetMonInfoSet", ReplyAction="http://tempuri.org/SysInfoSetService/GetMonInfoSetResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.CatSysInfoSetModel))]
        ResResult GetMonInfoSet();

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SysInfoSetService/UpdateSysInfoSet", ReplyAction="http://tempuri.org/SysInfoSetService/UpdateSysInfoSetResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.CatSysInfoSetModel))]
        ResResult UpdateSysInfoSet(CatSysInfoSetModel catSysInfoSet);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SysInfoSetService/UpdateMonInfoSet", ReplyAction="http://tempuri.org/SysInfoSetService/UpdateMonInfoSetResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.CatSysInfoSetModel))]
        ResResult UpdateMonInfoSet(CatSysInfoSetModel catSysInfoSet);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SysInfoSetService/CreateIntercomRoomID", ReplyAction="http://tempuri.org/SysInfoSetService/CreateIntercomRoomIDResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.CatSysInfoSetModel))]
        ResResult CreateIntercomRoomID();

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SysInfoSetService/GetMonSystemType", ReplyAction="http://tempuri.org/SysInfoSetService/GetMonSystemTypeResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.CatSysInfoSetModel))]
        ResResult GetMonSystemType();

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SysInfoSetService/NeedMonTcpService", ReplyAction="http://tempuri.org/SysInfoSetService/NeedMonTcpServiceResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.CatSysInfoSetModel))]
        ResResult NeedMonTcpService();

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SysInfoSetService/GetMonRebootIntervalForSubSite", ReplyAction="http://tempuri.org/SysInfoSetService/GetMonRebootIntervalForSubSiteResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.CatSysInfoSetModel))]
        ResResult GetMonRebootIntervalForSubSite();

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SysInfoSetService/GetMonRebootTimeForSubSite", ReplyAction="http://tempuri.org/SysInfoSetService/GetMonRebootTimeForSubSiteResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.CatSysInfoSetModel))]
        ResResult GetMonRebootTimeForSubSite();

    }
}

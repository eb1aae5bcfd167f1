namespace tordenia.CATone.WSProxy
{
    using tordenia.CATone.WSModel;

    // contract of 076's SubSystemStateService as svcutil writes it for CAToneSubSystemStateWebServiceClient
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CAToneSubSystemStateWebService.SubSystemStateService")]
    public interface CAToneSubSystemStateWebService
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SubSystemStateService/GetSubSystemState", ReplyAction="http://tempuri.org/SubSystemStateService/GetSubSystemStateResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SubSystemStateModel))]
        tordenia.CATone.WSModel.ResResult GetSubSystemState(long autoId);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SubSystemStateService/GetSubSystemStateBySysID", ReplyAction="http://tempuri.org/SubSystemStateService/GetSubSystemStateBySysIDResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SubSystemStateModel))]
        tordenia.CATone.WSModel.ResResult GetSubSystemStateBySysID(long sysId);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SubSystemStateService/GetSubSystemStateList", ReplyAction="http://tempuri.org/SubSystemStateService/GetSubSystemStateListResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SubSystemStateModel))]
        tordenia.CATone.WSModel.ResResult GetSubSystemStateList(tordenia.CATone.WSModel.SubSystemStateModel condition, tordenia.CATone.WSModel.DBQueryFormat queryFormat);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SubSystemStateService/SaveSubSystemState", ReplyAction="http://tempuri.org/SubSystemStateService/SaveSubSystemStateResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SubSystemStateModel))]
        tordenia.CATone.WSModel.ResResult SaveSubSystemState(tordenia.CATone.WSModel.SubSystemStateModel model);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SubSystemStateService/DeleteSubSystemState", ReplyAction="http://tempuri.org/SubSystemStateService/DeleteSubSystemStateResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SubSystemStateModel))]
        tordenia.CATone.WSModel.ResResult DeleteSubSystemState(long autoId, int operId);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SubSystemStateService/UpdateStateAndRemark", ReplyAction="http://tempuri.org/SubSystemStateService/UpdateStateAndRemarkResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SubSystemStateModel))]
        tordenia.CATone.WSModel.ResResult UpdateStateAndRemark(long sysId, int state, string remark);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SubSystemStateService/UploadSubSystemState", ReplyAction="http://tempuri.org/SubSystemStateService/UploadSubSystemStateResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SubSystemStateModel))]
        tordenia.CATone.WSModel.ResResult UploadSubSystemState(string funcType, int state);

    }
}

namespace tordenia.CATone.WSProxy {
        
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CAToneIntercomAdminRightWebService.IntercomAdminRightService")]
    public interface CAToneIntercomAdminRightWebService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IntercomAdminRightService/GetIntercomAdminRightList", ReplyAction="http://tempuri.org/IntercomAdminRightService/GetIntercomAdminRightListResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomAdminRightModel))]
        tordenia.CATone.WSModel.ResResult GetIntercomAdminRightList(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IntercomAdminRightService/UpdateIntercomAdminRight", ReplyAction="http://tempuri.org/IntercomAdminRightService/UpdateIntercomAdminRightResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomAdminRightModel))]
        tordenia.CATone.WSModel.ResResult UpdateIntercomAdminRight(int userId, int[] areaIDs, int updateUserID);
    }
}

namespace tordenia.CATone.WSProxy {
        
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CAToneGuestWebService.GuestService")]
    public interface CAToneGuestWebService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GuestService/AddGuestOrder", ReplyAction="http://tempuri.org/GuestService/AddGuestOrderResponse")]
        tordenia.CATone.WSModel.ResResult AddGuestOrder(int credentialType, string credential, tordenia.CATone.WSModel.GuestOrderModel guestOrder);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GuestService/GetGuestOrder", ReplyAction="http://tempuri.org/GuestService/GetGuestOrderResponse")]
        tordenia.CATone.WSModel.ResResult GetGuestOrder(long autoID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GuestService/GetGuestOrderList", ReplyAction="http://tempuri.org/GuestService/GetGuestOrderListResponse")]
        tordenia.CATone.WSModel.ResResult GetGuestOrderList(int guestedUserID, tordenia.CATone.WSModel.DBQueryFormat queryFormat = null);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GuestService/GetGuestOrderByModel", ReplyAction="http://tempuri.org/GuestService/GetGuestOrderByModelResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.GuestOrderModel))]
        tordenia.CATone.WSModel.ResResult GetGuestOrderByModel(tordenia.CATone.WSModel.GuestOrderModel model, int rowCount, int pageNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GuestService/ConfirmGuestOrder", ReplyAction="http://tempuri.org/GuestService/ConfirmGuestOrderResponse")]
        tordenia.CATone.WSModel.ResResult ConfirmGuestOrder(int msgId, long autoID, int orderStatus);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GuestService/ValidateFace", ReplyAction="http://tempuri.org/GuestService/ValidateFaceResponse")]
        tordenia.CATone.WSModel.ResResult ValidateFace(int areaId, string facePhotoBase64, string facePhotoUrl);
    }
}

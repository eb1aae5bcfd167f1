namespace tordenia.CATone.WSProxy {
    using tordenia.CATone.WSModel;
    
    
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CAToneCardWebService.CardService")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface CAToneCardWebService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CardService/BindCard", ReplyAction="http://tempuri.org/CardService/BindCardResponse")]
        tordenia.CATone.WSModel.ResResult BindCard(CardBindModel cardBind);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CardService/DeleteCardBind", ReplyAction="http://tempuri.org/CardService/DeleteCardBindResponse")]
        tordenia.CATone.WSModel.ResResult DeleteCardBind(int parkId, string cardNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CardService/GetCardBind", ReplyAction="http://tempuri.org/CardService/GetCardBindResponse")]
        tordenia.CATone.WSModel.ResResult GetCardBind(int parkId, string cardNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CardService/GetCardBindList", ReplyAction="http://tempuri.org/CardService/GetCardBindListResponse")]
        tordenia.CATone.WSModel.ResResult GetCardBindList(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CardService/GetStoreCardBindList", ReplyAction="http://tempuri.org/CardService/GetStoreCardBindListResponse")]
        tordenia.CATone.WSModel.ResResult GetStoreCardBindList(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CardService/GetCardBindListInPark", ReplyAction="http://tempuri.org/CardService/GetCardBindListInParkResponse")]
        tordenia.CATone.WSModel.ResResult GetCardBindListInPark(int parkId, int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CardService/BindMonthlyCard", ReplyAction="http://tempuri.org/CardService/BindMonthlyCardResponse")]
        tordenia.CATone.WSModel.ResResult BindMonthlyCard(CardBindModel cardBindModel, string verifiedMobile);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CardService/GetBindMonthlyCard", ReplyAction="http://tempuri.org/CardService/GetBindMonthlyCardResponse")]
        tordenia.CATone.WSModel.ResResult GetBindMonthlyCard(int parkId, string userID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CardService/GetCardBindCheckItem", ReplyAction="http://tempuri.org/CardService/GetCardBindCheckItemResponse")]
        tordenia.CATone.WSModel.ResResult GetCardBindCheckItem(int parkId, CatCardFuncType cardFuncType, string cardNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CardService/ValidateCardBindCheckItem", ReplyAction="http://tempuri.org/CardService/ValidateCardBindCheckItemResponse")]
        tordenia.CATone.WSModel.ResResult ValidateCardBindCheckItem(int parkId, CatCardFuncType cardFuncType, string cardNo, string mobile, string mobileAuthNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CardService/GetMonthTariff", ReplyAction="http://tempuri.org/CardService/GetMonthTariffResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonthTariffModel))]
        tordenia.CATone.WSModel.ResResult GetMonthTariff(int parkId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CardService/GetMonthlyCardOnlinePayList", ReplyAction="http://tempuri.org/CardService/GetMonthlyCardOnlinePayListResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonthlyCardOnlinePayModel))]
        tordenia.CATone.WSModel.ResResult GetMonthlyCardOnlinePayList(int areaid, MonthlyCardOnlinePayModel condition, DBQueryFormat queryFormat);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CardService/GetCardInfo", ReplyAction="http://tempuri.org/CardService/GetCardInfoResponse")]
        tordenia.CATone.WSModel.ResResult GetCardInfo(int parkId, string cardNo, bool includeQrcode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CardService/GetCardList", ReplyAction="http://tempuri.org/CardService/GetCardListResponse")]
        tordenia.CATone.WSModel.ResResult GetCardList(int parkId, CardConditionModel condition, DBQueryFormat queryFormat);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CardService/GetMCardChargeApproval", ReplyAction="http://tempuri.org/CardService/GetMCardChargeApprovalResponse")]
        tordenia.CATone.WSModel.ResResult GetMCardChargeApproval(long autoId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CardService/GetCurrMCardChargeApproval", ReplyAction="http://tempuri.org/CardService/GetCurrMCardChargeApprovalResponse")]
        tordenia.CATone.WSModel.ResResult GetCurrMCardChargeApproval(int areaid, string cardno);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CardService/GetCurrMCardChargeApprovalList", ReplyAction="http://tempuri.org/CardService/GetCurrMCardChargeApprovalListResponse")]
        tordenia.CATone.WSModel.ResResult GetCurrMCardChargeApprovalList(int areaid, MCardChargeApprovalModel condition);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CardService/GetMCardChargeApprovalList", ReplyAction="http://tempuri.org/CardService/GetMCardChargeApprovalListResponse")]
        tordenia.CATone.WSModel.ResResult GetMCardChargeApprovalList(int areaid, MCardChargeApprovalModel condition, DBQueryFormat queryFormat);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CardService/AddMCardChargeApproval", ReplyAction="http://tempuri.org/CardService/AddMCardChargeApprovalResponse")]
        tordenia.CATone.WSModel.ResResult AddMCardChargeApproval(MCardChargeApprovalModel mcam);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CardService/UseMCardChargeApproval", ReplyAction="http://tempuri.org/CardService/UseMCardChargeApprovalResponse")]
        tordenia.CATone.WSModel.ResResult UseMCardChargeApproval(int areaid, string cardno);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CardService/CancelMCardChargeApproval", ReplyAction="http://tempuri.org/CardService/CancelMCardChargeApprovalResponse")]
        tordenia.CATone.WSModel.ResResult CancelMCardChargeApproval(int areaid, string cardno);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CardService/IsExistsRecharge", ReplyAction="http://tempuri.org/CardService/IsExistsRechargeResponse")]
        tordenia.CATone.WSModel.ResResult IsExistsRecharge(int rechargeAmount, int areaId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CardService/AddRecharge", ReplyAction="http://tempuri.org/CardService/AddRechargeResponse")]
        tordenia.CATone.WSModel.ResResult AddRecharge(int rechargeAmount, int areaId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CardService/DeleteRecharge", ReplyAction="http://tempuri.org/CardService/DeleteRechargeResponse")]
        tordenia.CATone.WSModel.ResResult DeleteRecharge(int rechargeAmount, int areaId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CardService/GetRechargeAmount", ReplyAction="http://tempuri.org/CardService/GetRechargeAmountResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RechargeAmountModel))]
        tordenia.CATone.WSModel.ResResult GetRechargeAmount(int areaId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CardService/MonthlyCardOnlinePay", ReplyAction="http://tempuri.org/CardService/MonthlyCardOnlinePayResponse")]
        tordenia.CATone.WSModel.ResResult MonthlyCardOnlinePay(int areaId, string name, int tariffID, string mobile, string licensePlate, string tariffName);
    }
}

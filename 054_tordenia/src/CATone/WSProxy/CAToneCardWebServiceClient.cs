namespace tordenia.CATone.WSProxy
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CAToneCardWebServiceClient : System.ServiceModel.ClientBase<CAToneCardWebService>, CAToneCardWebService
    {
        
        public CAToneCardWebServiceClient()
        {
        }
        
        public CAToneCardWebServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public CAToneCardWebServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public CAToneCardWebServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public CAToneCardWebServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        public tordenia.CATone.WSModel.ResResult BindCard(tordenia.CATone.WSModel.CardBindModel cardBind)
        {
            return base.Channel.BindCard(cardBind);
        }
        
        public tordenia.CATone.WSModel.ResResult DeleteCardBind(int parkId, string cardNo)
        {
            return base.Channel.DeleteCardBind(parkId, cardNo);
        }
        
        public tordenia.CATone.WSModel.ResResult GetCardBind(int parkId, string cardNo)
        {
            return base.Channel.GetCardBind(parkId, cardNo);
        }
        
        public tordenia.CATone.WSModel.ResResult GetCardBindList(int userId)
        {
            return base.Channel.GetCardBindList(userId);
        }

        public tordenia.CATone.WSModel.ResResult GetStoreCardBindList(int userId)
        {
            return base.Channel.GetStoreCardBindList(userId);
        }

        public tordenia.CATone.WSModel.ResResult GetCardBindListInPark(int parkId, int userId)
        {
            return base.Channel.GetCardBindListInPark(parkId, userId);
        }

        public tordenia.CATone.WSModel.ResResult BindMonthlyCard(tordenia.CATone.WSModel.CardBindModel cardBindModel, string verifiedMobile)
        {
            return base.Channel.BindMonthlyCard(cardBindModel, verifiedMobile);
        }
        
        public tordenia.CATone.WSModel.ResResult GetBindMonthlyCard(int parkId, string userID)
        {
            return base.Channel.GetBindMonthlyCard(parkId, userID);
        }

        public tordenia.CATone.WSModel.ResResult GetCardBindCheckItem(int parkId, tordenia.CATone.WSModel.CatCardFuncType cardFuncType, string cardNo)
        {
            return base.Channel.GetCardBindCheckItem(parkId, cardFuncType, cardNo);
        }

        public tordenia.CATone.WSModel.ResResult ValidateCardBindCheckItem(int parkId, tordenia.CATone.WSModel.CatCardFuncType cardFuncType, string cardNo, string mobile, string mobileAuthNo)
        {
            return base.Channel.ValidateCardBindCheckItem(parkId, cardFuncType, cardNo, mobile, mobileAuthNo);
        }
        
        public tordenia.CATone.WSModel.ResResult GetMonthTariff(int areaId)
        {
            return base.Channel.GetMonthTariff(areaId);
        }
        
        public tordenia.CATone.WSModel.ResResult GetMonthlyCardOnlinePayList(int areaid, tordenia.CATone.WSModel.MonthlyCardOnlinePayModel condition, tordenia.CATone.WSModel.DBQueryFormat queryFormat)
        {
            return base.Channel.GetMonthlyCardOnlinePayList(areaid, condition, queryFormat);
        }
        
        public tordenia.CATone.WSModel.ResResult MonthlyCardOnlinePay(int areaId, string name, int tariffID, string mobile, string licensePlate, string tariffName)
        {
            return base.Channel.MonthlyCardOnlinePay(areaId, name, tariffID, mobile, licensePlate, tariffName);
        }

        public tordenia.CATone.WSModel.ResResult GetCardInfo(int parkId, string cardNo, bool includeQrcode)
        {
            return base.Channel.GetCardInfo(parkId, cardNo, includeQrcode);
        }

        public tordenia.CATone.WSModel.ResResult GetCardList(int parkId, tordenia.CATone.WSModel.CardConditionModel condition, tordenia.CATone.WSModel.DBQueryFormat queryFormat)
        {
            return base.Channel.GetCardList(parkId, condition, queryFormat);
        }
        
        public tordenia.CATone.WSModel.ResResult GetMCardChargeApproval(long autoId)
        {
            return base.Channel.GetMCardChargeApproval(autoId);
        }

        public tordenia.CATone.WSModel.ResResult GetCurrMCardChargeApproval(int areaid, string cardno)
        {
            return base.Channel.GetCurrMCardChargeApproval(areaid, cardno);
        }
        
        public tordenia.CATone.WSModel.ResResult GetCurrMCardChargeApprovalList(int areaid, tordenia.CATone.WSModel.MCardChargeApprovalModel condition)
        {
            return base.Channel.GetCurrMCardChargeApprovalList(areaid, condition);
        }
        
        public tordenia.CATone.WSModel.ResResult GetMCardChargeApprovalList(int areaid, tordenia.CATone.WSModel.MCardChargeApprovalModel condition, tordenia.CATone.WSModel.DBQueryFormat queryFormat)
        {
            return base.Channel.GetMCardChargeApprovalList(areaid, condition, queryFormat);
        }
        
        public tordenia.CATone.WSModel.ResResult AddMCardChargeApproval(tordenia.CATone.WSModel.MCardChargeApprovalModel mcam)
        {
            return base.Channel.AddMCardChargeApproval(mcam);
        }
        
        public tordenia.CATone.WSModel.ResResult UseMCardChargeApproval(int areaid, string cardno)
        {
            return base.Channel.UseMCardChargeApproval(areaid, cardno);
        }
        
        public tordenia.CATone.WSModel.ResResult CancelMCardChargeApproval(int areaid, string cardno)
        {
            return base.Channel.CancelMCardChargeApproval(areaid, cardno);
        }
        
        public tordenia.CATone.WSModel.ResResult IsExistsRecharge(int rechargeAmount, int areaId)
        {
            return base.Channel.IsExistsRecharge(rechargeAmount, areaId);
        }
        
        public tordenia.CATone.WSModel.ResResult AddRecharge(int rechargeAmount, int areaId)
        {
            return base.Channel.AddRecharge(rechargeAmount, areaId);
        }
        
        public tordenia.CATone.WSModel.ResResult DeleteRecharge(int rechargeAmount, int areaId)
        {
            return base.Channel.DeleteRecharge(rechargeAmount, areaId);
        }
        
        public tordenia.CATone.WSModel.ResResult GetRechargeAmount(int areaId)
        {
            return base.Channel.GetRechargeAmount(areaId);
        }
    }
}

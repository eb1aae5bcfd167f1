using tordenia.os.Common;
using tordenia.os.Park.Card;
using tordenia.os.Util;
using tordenia.os.WSModel;
using System.ServiceModel;

namespace tordenia.os.CATone.Card {
    /// <summary>
    /// WCF serialises operation arguments by declared type, so every model passed or returned
    /// inside a ResResult must be listed here as a known type, or the call fails at serialisation
    /// time.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(Park_ScoreCard))]
    [ServiceKnownType(typeof(CardBindModel))]
    [ServiceKnownType(typeof(CardTypeInfo))]
    [ServiceKnownType(typeof(CardBindCheckItem))]
    [ServiceKnownType(typeof(CardModel))]
    [ServiceKnownType(typeof(MCardChargeApprovalModel))]
    [ServiceKnownType(typeof(RechargeAmountModel))]
    [ServiceKnownType(typeof(MonthTariffModel))]
    [ServiceKnownType(typeof(MonthlyCardOnlinePayModel))]
    public interface CardService {
        /// <summary>
        /// Every operation returns the generic ResResult wrapper, so callers must check its outcome
        /// and cast its payload themselves rather than relying on the signature.
        /// </summary>
        [OperationContract]
        ResResult BindCard(CardBindModel cardBind);
        [OperationContract]
        ResResult DeleteCardBind(int parkId,string cardNo);
        [OperationContract]
        ResResult GetCardBind(int parkId, string cardNo);
        [OperationContract]
        ResResult GetCardBindList(int userId);
        [OperationContract]
        ResResult GetStoreCardBindList(int userId);
        [OperationContract]
        ResResult GetCardBindListInPark(int parkId, int userId);
        //zfb绑定月卡车主
        [OperationContract]
        ResResult BindMonthlyCard(CardBindModel cardBindModel, string verifiedMobile);
        //获取车辆主人
        [OperationContract]
        ResResult GetBindMonthlyCard(int parkId,string userID);
        /// <summary>
        /// 获取审批充值信息
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetMCardChargeApproval(long autoId);
        /// <summary>
        /// Returns the current approval for one card in one area, as opposed to the lookup by
        /// auto-increment id below.
        /// </summary>
        [OperationContract]
        ResResult GetCurrMCardChargeApproval(int areaid, string cardno);

        /// <summary>
        ///  获取未使用的月卡充值审批
        /// </summary>
        /// <param name="areaid"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetCurrMCardChargeApprovalList(int areaid, MCardChargeApprovalModel condition);
        /// <summary>
        /// Paged form of the approval query; the condition model doubles as the filter object.
        /// </summary>
        [OperationContract]
        ResResult GetMCardChargeApprovalList(int areaid, MCardChargeApprovalModel condition, DBQueryFormat queryFormat);
        /// <summary>
        /// The approval model passed here must be a known type of this contract, which it is.
        /// </summary>
        [OperationContract]
        ResResult AddMCardChargeApproval(MCardChargeApprovalModel mcam);

        /// <summary>
        /// 月卡充值开始使用
        /// </summary>
        /// <param name="cardno"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UseMCardChargeApproval(int areaid, string cardno);
        /// <summary>
        /// 月卡充值取消
        /// </summary>
        /// <param name="areaid"></param>
        /// <param name="cardno"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult CancelMCardChargeApproval(int areaid, string cardno);

        /// <summary>
        /// 根据解绑类型获取检查项
        /// </summary>
        /// <param name="parkId"></param>
        /// <param name="cardFuncType"></param>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetCardBindCheckItem(int parkId, CatCardFuncType cardFuncType, string cardNo);

        /// <summary>
        /// 验证解绑检查项
        /// </summary>
        /// <param name="parkId"></param>
        /// <param name="cardFuncType"></param>
        /// <param name="cardNo"></param>
        /// <param name="mobile"></param>
        /// <param name="mobileAuthNo"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult ValidateCardBindCheckItem(int parkId, CatCardFuncType cardFuncType, string cardNo, string mobile, string mobileAuthNo);

        /// <summary>
        /// 获取月卡信息，只从大平台取
        /// </summary>
        /// <param name="parkId"></param>
        /// <param name="cardNo"></param>
        /// <param name="includeQrcode"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetCardInfo(int parkId, string cardNo, bool includeQrcode);

        /// <summary>
        /// 获取月卡列表信息
        /// </summary>
        /// <param name="parkId"></param>
        /// <param name="condition"></param>
        /// <param name="queryFormat"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetCardList(int parkId, CardConditionModel condition, DBQueryFormat queryFormat);

        /// <summary>
        /// 月卡扔入否备案信息
        /// </summary>
        /// <param name="rechargeAmount"></param>
        /// <param name="areaId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult IsExistsRecharge(int rechargeAmount, int areaId);
        /// <summary>
        /// 添加月卡扔入金额备案
        /// </summary>
        /// <param name="rechargeAmount"></param>
        /// <param name="areaId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult AddRecharge(int rechargeAmount, int areaId);
        /// <summary>
        /// 删除月卡扔入金额备案
        /// </summary>
        /// <param name="rechargeAmount"></param>
        /// <param name="areaId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult DeleteRecharge(int rechargeAmount, int areaId);
        /// <summary>
        /// 获取月卡扔入金额类型集合
        /// </summary>
        /// <param name="areaId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetRechargeAmount(int areaId);

        /// <summary>
        /// 获取月卡费率
        /// </summary>
        /// <param name="areaId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetMonthTariff(int areaId);

         /// <summary>
        /// 月卡在线缴费
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="name"></param>
        /// <param name="tariffID"></param>
        /// <param name="mobile"></param>
        /// <param name="licensePlate"></param>
        /// <param name="tariffName"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult MonthlyCardOnlinePay(int areaId, string name, int tariffID, string mobile, string licensePlate, string tariffName);
            /// <summary>
        /// 获取月卡在线缴费记录信息
        /// </summary>
        /// <param name="areaid"></param>
        /// <param name="condition"></param>
        /// <param name="queryFormat"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetMonthlyCardOnlinePayList(int areaid, MonthlyCardOnlinePayModel condition, DBQueryFormat queryFormat);
        /// <summary>
        /// 获取月卡临时车费用
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="plateNo"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetMCardTempFee(int areaId, string plateNo);
    }
}

/*
 * Data access for monthly card online payment records. Its method set mirrors the charge-approval
 * DAO but is typed to MonthlyCardOnlinePayModel.
 */
using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.CATone.Card
{
    public interface MonthlyCardOnlinePayDao
    {
        /// <summary>
        /// Keeps the charge-approval method name while returning an online payment model for the
        /// area and card pair.
        /// </summary>
        MonthlyCardOnlinePayModel GetCurrMCardChargeApproval(int areaid, string cardno);

        /// <summary>
        /// 获取未使用的月卡在线缴费记录
        /// </summary>
        /// <param name="areaid"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        List<MonthlyCardOnlinePayModel> GetCurrMonthlyCardOnlinePayList(int areaid, MonthlyCardOnlinePayModel condition);

        /// <summary>
        /// 根据自增ID获取审批充值信息
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        MonthlyCardOnlinePayModel GetMCardChargeApproval(long autoId);
        /// <summary>
        /// Paged query: queryFormat controls paging and rows come back in DBQueryResult.
        /// </summary>
        DBQueryResult<MonthlyCardOnlinePayModel> GetMonthlyCardOnlinePayList(int areaid, MonthlyCardOnlinePayModel condition,
            DBQueryFormat queryFormat);
        int AddMonthlyCardOnlinePay(MonthlyCardOnlinePayModel mcma);
        int UseMCardChargeApproval(int areaid, string cardno);
        int CancelMCardChargeApproval(int areaid, string cardno);
        /// <summary>
        /// These four recharge-amount members have the same signatures and RechargeAmountModel type
        /// as in MCardChargeApprovalDao.
        /// </summary>
        bool IsExistsRecharge(int rechargeAmount, int areaId);
        int AddRecharge(int rechargeAmount, int areaId);
        int DeleteRecharge(int rechargeAmount, int areaId);
        List<RechargeAmountModel> GetRechargeAmount(int areaId);

    }
}

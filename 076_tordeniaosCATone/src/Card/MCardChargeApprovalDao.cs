/*
 * Data-access contract for monthly card charge approvals and per-area recharge amount records.
 * Approvals are reached either by area id plus card number or by an auto-increment id.
 */
using System.Collections.Generic;
using tordenia.os.Util;
namespace tordenia.os.CATone.Card { 
    public interface MCardChargeApprovalDao {
        /// <summary>
        /// Returns one model for the area and card pair; the list variant below narrows by a
        /// condition model instead.
        /// </summary>
        MCardChargeApprovalModel GetCurrMCardChargeApproval(int areaid, string cardno);

        /// <summary>
        /// 获取未使用的月卡充值审批
        /// </summary>
        /// <param name="areaid"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        List<MCardChargeApprovalModel> GetCurrMCardChargeApprovalList(int areaid, MCardChargeApprovalModel condition);

        /// <summary>
        /// 根据自增ID获取审批充值信息
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        MCardChargeApprovalModel GetMCardChargeApproval(long autoId);
        /// <summary>
        /// Paged query: queryFormat drives paging and the result wraps rows in DBQueryResult.
        /// </summary>
        DBQueryResult<MCardChargeApprovalModel> GetMCardChargeApprovalList(int areaid, MCardChargeApprovalModel condition,
            DBQueryFormat queryFormat);
        int AddMCardChargeApproval(MCardChargeApprovalModel mcma);
        int UseMCardChargeApproval(int areaid, string cardno);
        int CancelMCardChargeApproval(int areaid, string cardno);
        /// <summary>
        /// Recharge amounts are keyed by the amount and area pair, the same pair AddRecharge and
        /// DeleteRecharge take.
        /// </summary>
        bool IsExistsRecharge(int rechargeAmount, int areaId);
        int AddRecharge(int rechargeAmount, int areaId);
        int DeleteRecharge(int rechargeAmount, int areaId);
        List<RechargeAmountModel> GetRechargeAmount(int areaId);

    }
}

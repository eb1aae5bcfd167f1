using tordenia.os.Common;
using tordenia.os.Util;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace tordenia.os.Park.Deal
{
    /// <summary>
    /// DAO for recharges, payments and reversals. All three use RechargeModel and
    /// RechargeConditionModel, and payments and reversals are reached only through this DAO, not
    /// through DealService.
    /// </summary>
    public interface RechargeDao
    {
        #region 充值、缴费、冲正相关

        /// <summary>
        /// 依据唯一序列号查询充值记录
        /// </summary>
        /// <param name="seqNo">唯一序列号</param>
        RechargeModel GetRecharge(long seqNo);

        /// <summary>
        /// 依据卡号查询最后的一次充值记录
        /// </summary>
        /// <param name="cardNo">卡号</param>
        RechargeModel GetLastRechargeByCardNo(string cardNo);

        /// <summary>
        /// 依据证件ID查询最后的一次充值记录
        /// </summary>
        /// <param name="payerID">证件ID</param>
        RechargeModel GetLastRechargeByPayerID(int payerID);

        /// <summary>
        /// 按条件查询充值记录列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        List<RechargeModel> GetRechargeList(RechargeConditionModel condition);

        /// <summary>
        /// 依据唯一序列号查询缴费记录
        /// </summary>
        /// <param name="seqNo">唯一序列号</param>
        RechargeModel GetPayment(long seqNo);

        /// <summary>
        /// 依据唯一序列号查询冲正记录
        /// </summary>
        /// <param name="seqNo">唯一序列号</param>
        RechargeModel GetReversal(long seqNo);

        /// <summary>
        /// 依据卡号查询最后的一次缴费记录
        /// </summary>
        /// <param name="cardNo">卡号</param>
        RechargeModel GetLastPaymentByCardNo(string cardNo);

        /// <summary>
        /// 依据证件ID查询最后的一次缴费记录
        /// </summary>
        /// <param name="payerID">证件ID</param>
        RechargeModel GetLastPaymentByPayerID(int payerID);

        /// <summary>
        /// 查询缴费记录列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        List<RechargeModel> GetPaymentList(RechargeConditionModel condition);

        /// <summary>
        /// 依据卡号查询最后的一次冲正记录
        /// </summary>
        /// <param name="cardNo">卡号</param>
        RechargeModel GetLastReversalByCardNo(string cardNo);

        /// <summary>
        /// 依据证件ID查询最后的一次冲正记录
        /// </summary>
        /// <param name="payerID">证件ID</param>
        RechargeModel GetLastReversalByPayerID(int payerID);

        /// <summary>
        /// 查询冲正记录列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        List<RechargeModel> GetReversalList(RechargeConditionModel condition);

        /// <summary>
        /// 查询卡余额
        /// </summary>
        /// <param name="cardNo">卡号</param>
        int GetRechargeBalanceByCardNo(string cardNo);

        /// <summary>
        /// 查询余额
        /// </summary>
        /// <param name="id">可以为卡号、证件号、手机号</param>
        /// <param name="idType">0 卡号 1 证件号 2 手机号</param>
        int GetRechargeBalanceByID(string id, IDType idType);

        /// <summary>
        /// 查询交易记录
        /// </summary>
        List<RechargeModel> GetDealList(RechargeConditionModel condition);

        /// <summary>
        /// 充值
        /// </summary>
        /// <param name="model">充值记录</param>
        int Recharge(RechargeModel model);

        /// <summary>
        /// 获取储值上传数据
        /// </summary>
        /// <param name="buildType">Builder转发方式</param>
        List<RechargeModel> GetUploadRechargeData(int buildType = 2);

        /// <summary>
        /// 批量更新充值记录状态
        /// </summary>
        /// <param name="ids">自动ID列表</param>
        /// <returns>更新结果</returns>
        int UpdateRechargeDataStatus(List<long> ids);

        /// <summary>
        /// 更新充值上报数据
        /// </summary>
        int UpdateUploadRechargeData(string strId);

        #endregion 充值、缴费、冲正相关
    }
}

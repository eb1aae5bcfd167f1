using tordenia.os.Common;
using tordenia.os.Pub.SyncTask;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace tordenia.os.Park.Deal
{
    /// <summary>
    /// DAO for monthly pass payments. It has the same members as the monthly region of DealService,
    /// and GetMonthlyPaymentList is overloaded: an int argument means the unuploaded batch, a
    /// condition model means a query.
    /// </summary>
    public interface MonthlyPaymentDao
    {
        /// <summary>
        /// 依据唯一序列号查询包月缴费记录
        /// </summary>
        /// <param name="seqNo">唯一序列号</param>
        MonthlyPaymentModel GetMonthlyPayment(long seqNo);

        /// <summary>
        /// 依据卡号查询最后的一次包月缴费记录
        /// </summary>
        /// <param name="cardNo">卡号</param>
        MonthlyPaymentModel GetLastMonthlyPaymentByCardNo(string cardNo);

        /// <summary>
        /// 获取未上传的包月缴费记录
        /// </summary>
        /// <param name="maxCount">查询总数</param>
        /// <returns>包月缴费记录列表</returns>
        List<MonthlyPaymentModel> GetMonthlyPaymentList(int maxCount);

        /// <summary>
        /// 批量更新包月缴费状态
        /// </summary>
        /// <param name="ids">自动ID列表</param>
        /// <returns>更新结果</returns>
        bool UpdateMonthlyPaymentStatus(List<long> ids);

        /// <summary>
        /// 按条件查询包月缴费记录列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        List<MonthlyPaymentModel> GetMonthlyPaymentList(MonthlyPaymentConditionModel condition);

        /// <summary>
        /// 包月缴费
        /// </summary>
        /// <param name="model">包月缴费记录</param>
        int AddMonthlyCharge(MonthlyPaymentModel model);

        /// <summary>
        /// 获取未上传的月租缴费记录
        /// </summary>
        List<MonthlyPaymentModel> GetUnuploadMonthlyChargeList(int count);

        /// <summary>
        /// 修改月租缴费记录同步状态
        /// </summary>
        int UpdateMonthlyChargeUploadStatus(int chargeId);

        /// <summary>
        /// 获取特定时间之间的数据
        /// </summary>
        List<MonthlyPaymentModel> GetMonthlyPaymentListByTask(MQCommandGetTaskModel task, int count, DateTime? startDate, DateTime? endDate);

        /// <summary>
        /// 获取特定ID月租缴费记录
        /// </summary>
        List<MonthlyPaymentModel> GetMonthlyPaymentListByIds(MQCommandGetTaskModel task, List<string> recordIds);
    }
}

using System.Collections.Generic;
using tordenia.os.Pub;
using tordenia.os.Util;

namespace tordenia.os.Park.Invoice
{
    /// <summary>
    /// DAO for the history of buyer e-invoice applications, keyed by auto ID. Lists can be fetched
    /// either paged by condition and query format, or unpaged by user.
    /// </summary>
    public interface EInvoiceBuyerHistoryDao
    {
        /// <summary>
        /// 根据条件查询单个开票申请历史记录
        /// </summary>
        /// <param name="autoId">自动ID</param>
        /// <returns>开票申请历史记录模型</returns>
        EInvoiceBuyerHistoryModel GetEInvoiceBuyerHistory(long autoId);
        /// <summary>
        /// 按条件查询开票申请历史记录列表
        /// </summary>
        /// <param name="condition">查询条件实例</param>
        /// <param name="queryFormat">查询格式</param>
        /// <returns>开票申请历史记录列表</returns>
        DBQueryResult<EInvoiceBuyerHistoryModel> GetEInvoiceBuyerHistoryList(EInvoiceBuyerHistoryModel condition, DBQueryFormat queryFormat);
        /// <summary>
        /// 按用户查询开票申请历史记录列表
        /// </summary>
        /// <param name="userId">用户Id</param>
        /// <returns>开票申请历史记录列表</returns>
        List<EInvoiceBuyerHistoryModel> GetEInvoiceBuyerHistoryList(int userId);
        /// <summary>
        /// 添加开票申请历史记录
        /// </summary>
        /// <param name="einvoice">开票申请历史记录模型</param>
        /// <returns>结果</returns>
        bool AddEInvoiceBuyerHistory(EInvoiceBuyerHistoryModel einvoice);
        /// <summary>
        /// 更新开票申请历史记录
        /// </summary>
        /// <param name="einvoice">开票申请历史记录模型</param>
        /// <returns>结果</returns>
        bool UpdateEInvoiceBuyerHistory(EInvoiceBuyerHistoryModel einvoice);
        /// <summary>
        /// 删除开票申请历史记录
        /// </summary>
        /// <param name="autoId">自动ID</param>
        /// <returns>结果</returns>
        bool DeleteEInvoiceBuyerHistory(long autoId);
    }
}

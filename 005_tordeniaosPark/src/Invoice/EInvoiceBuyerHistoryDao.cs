using System.Collections.Generic;
using tordenia.os.Common;
using tordenia.os.Pub;
using tordenia.os.Util;

namespace tordenia.os.Park.Invoice
{
    /// <summary>
    /// 电子发票
    /// DAO for the history of buyer e-invoice applications, keyed by auto ID. Lists can be fetched
    /// either paged by condition and query format, or unpaged by user.
    /// </summary>
    public interface EInvoiceBuyerHistoryDao
    {
        #region Public Methods

        /// <summary>
        /// 获取电子发票抬头历史信息
        /// </summary>
        EInvoiceBuyerHistoryModel GetEInvoiceBuyerHistory(long autoId);

        /// <summary>
        /// 获取电子发票抬头列表
        /// </summary>
        DBQueryResult<EInvoiceBuyerHistoryModel> GetEInvoiceBuyerHistoryList(EInvoiceBuyerHistoryModel condition, DBQueryFormat queryFormat);

        /// <summary>
        /// 获取电子发票抬头列表
        /// </summary>
        List<EInvoiceBuyerHistoryModel> GetEInvoiceBuyerHistoryList(int userId);

        /// <summary>
        /// 添加电子发票抬头历史信息
        /// </summary>
        bool AddEInvoiceBuyerHistory(EInvoiceBuyerHistoryModel einvoice);

        /// <summary>
        /// 修改电子发票抬头历史信息
        /// </summary>
        bool UpdateEInvoiceBuyerHistory(EInvoiceBuyerHistoryModel einvoice);

        /// <summary>
        /// 删除电子发票抬头历史信息
        /// </summary>
        bool DeleteEInvoiceBuyerHistory(long autoId);

        #endregion
    }
}

using tordenia.os.Pub;
using tordenia.os.Util;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace tordenia.os.Park.Invoice
{
    /// <summary>
    /// DAO for invoice records and e-invoice status flags. autoId is a string in
    /// UpdateInvoiceInfoStatusByAutoId but the e-invoice IDs are long.
    /// </summary>
    public interface InvoiceDao
    {
        /// <summary>
        /// 更新蓝字发票状态
        /// </summary>
        bool UpdateEInvoiceRed(long einvoiceId);

        /// <summary>
        /// 根据订单ID获取发票信息
        /// </summary>
        InvoiceModel GetInvoiceInfoByOrderID(string orderId);

        /// <summary>
        /// 根据取下日期，筛选在该日期范围内的已发票未开票的 数据
        /// </summary>
        List<InvoiceModel> GetInvoiceInfoListByTakeAwayDate(string takeStartDate, string takeEndDate);

        /// <summary>
        /// 设置为已开票
        /// </summary>
        bool UpdateInvoiceInfoStatusByAutoId(string autoId);

        /// <summary>
        /// Records the notice result for an e-invoice fetched through EInvoiceDao.GetUnNoticeData.
        /// </summary>
        bool UpdateNoticeResult(long eInvoiceId, int noticeResult);
    }
}

using System.Collections.Generic;
using tordenia.os.Common;
using tordenia.os.Pub;
using tordenia.os.Util;

namespace tordenia.os.Park.Invoice
{
    /// <summary>
    /// 发票信息接口
    /// DAO for invoice records and e-invoice status flags. autoId is a string in
    /// UpdateInvoiceInfoStatusByAutoId but the e-invoice IDs are long.
    /// </summary>
    public interface InvoiceDao
    {
        /// <summary>
        /// 将电子发票设置为红冲状态
        /// </summary>
        /// <param name="einvoiceId">电子发票流水</param>
        /// <returns>操作是否成功</returns>    
        bool UpdateEInvoiceRed(long einvoiceId);

        /// <summary>
        /// 根据订单编号获取发票
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        InvoiceModel GetInvoiceInfoByOrderID(string orderId);

        /// <summary>
        /// 获取要开具发票入口的发票数据
        /// </summary>
        /// <param name="takeStartDate"></param>
        /// <param name="takeEndDate"></param>
        /// <returns></returns>
        List<InvoiceModel> GetInvoiceInfoListByTakeAwayDate(string takeStartDate, string takeEndDate);

        /// <summary>
        /// 根据开票序列号更新发票开票信息
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        bool UpdateInvoiceInfoStatusByAutoId(string autoId);

        /// <summary>
        /// 根据发票ID更新通知结果
        /// </summary>
        /// <param name="eInvoiceId"></param>
        /// <returns></returns>
        bool UpdateNoticeResult(long eInvoiceId, int noticeResult);


    }
}

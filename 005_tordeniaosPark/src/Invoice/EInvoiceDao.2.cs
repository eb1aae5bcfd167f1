using System.Collections.Generic;
using tordenia.os.Util;
using tordenia.os.Pub;

namespace tordenia.os.Park.Invoice
{
    /// <summary>
    /// DAO for e-invoices, red-letter invoices and their status. Status codes: 0 pending, 1
    /// sending, 2 success, 3 failed, 4 retried.
    /// </summary>
    public interface EInvoiceDao
    {
        /// <summary>
        /// 根据电子发票Id查询单张电子发票信息
        /// </summary>
        /// <param name="einvoiceId">电子发票Id</param>
        /// <returns>电子发票模型</returns>
        EInvoiceModel GetEInvoice(long einvoiceId);
        /// <summary>
        /// 根据单张电子发票号查询电子发票信息
        /// </summary>
        /// <param name="ienvoiceNo">电子发票号</param>
        /// <returns>电子发票模型</returns>
        EInvoiceModel GetEInvoiceByEInvoiceNo(string ienvoiceNo);
        /// <summary>
        /// 根据条件查询电子发票列表
        /// </summary>
        /// <param name="condition">条件</param>
        /// <param name="queryFormat">查询格式</param>
        /// <returns>电子发票列表</returns>
        DBQueryResult<EInvoiceModel> GetEInvoiceList(EInvoiceModel condition, DBQueryFormat queryFormat);
        /// <summary>
        /// 根据条件查询红字发票列表
        /// </summary>
        /// <param name="condition">条件</param>
        /// <param name="queryFormat">查询格式</param>
        /// <returns>红字电子发票列表</returns>
        DBQueryResult<RedEInvoiceModel> GetRedEInvoiceList(RedEInvoiceModel condition, DBQueryFormat queryFormat);
        /// <summary>
        /// 添加电子发票
        /// </summary>
        /// <param name="einvoice">电子发票模型</param>
        /// <returns>结果</returns>
        bool AddEInvoice(EInvoiceModel einvoice);
        /// <summary>
        /// 添加红字电子发票
        /// </summary>
        /// <param name="einvoice">红字电子发票模型</param>
        /// <returns>结果</returns>
        bool AddRedEInvoice(RedEInvoiceModel einvoice);
        /// <summary>
        /// 更新电子发票
        /// </summary>
        /// <param name="einvoice">电子发票模型</param>
        /// <returns>结果</returns>
        bool UpdateEInvoice(EInvoiceModel einvoice);
        /// <summary>
        /// 更新红字电子发票
        /// </summary>
        /// <param name="einvoiceId">电子发票Id</param>
        /// <param name="areaId">开票机构ID</param>
        /// <param name="status">开票申请单状态 0-待开，1-发送中，2-成功，3-失败，4-已重试</param>
        /// <param name="billNo">诺诺网发票Id</param>
        /// <param name="billUuid">诺诺网发票uuid</param>
        /// <returns>结果</returns>
        bool UpdateRedEInvoice(long einvoiceId, int areaId, int status, string billNo, string billUuid);
        /// <summary>
        /// 更新电子发票号码
        /// </summary>
        /// <param name="einvoiceCode">电子发票代码</param>
        /// <param name="einvoiceNumber">电子发票号码</param>
        /// <param name="status">开票申请单状态 0-待开，1-发送中，2-成功，3-失败，4-已重试</param>
        /// <param name="einvoiceId">电子发票Id</param>
        /// <returns>结果</returns>
        bool UpdateEInvoiceNumber(long einvoiceId, string einvoiceCode, string einvoiceNumber, int status);
        /// <summary>
        /// 删除电子发票
        /// </summary>
        /// <param name="einvoiceId">电子发票Id</param>
        /// <returns>结果</returns>
        bool DeleteEInvoice(long einvoiceId);

        /// <summary>
        /// Returns the e-invoices whose notice has not yet been handled. The result is written back
        /// through InvoiceDao.UpdateNoticeResult.
        /// </summary>
        List<EInvoiceModel> GetUnNoticeData();
    }
}

using System.Collections.Generic;
using tordenia.os.Common;
using tordenia.os.Pub;
using tordenia.os.Util;

namespace tordenia.os.Park.Invoice
{
    /// <summary>
    /// 电子发票
    /// DAO for e-invoices, red-letter invoices and their status. Status codes: 0 pending, 1
    /// sending, 2 success, 3 failed, 4 retried.
    /// </summary>
    public interface EInvoiceDao
    {
        #region Public Methods

        /// <summary>
        /// 获取电子发票信息
        /// </summary>
        EInvoiceModel GetEInvoice(long einvoiceId);

        /// <summary>
        /// 获取电子发票信息
        /// </summary>
        EInvoiceModel GetEInvoiceByEInvoiceNo(string ienvoiceNo);

        /// <summary>
        /// 获取电子发票信息
        /// </summary>
        EInvoiceModel GetEInvoiceByEInvoiceNumber(int areaId, string einvoiceNumber);

        /// <summary>
        /// 获取电子发票列表
        /// </summary>
        DBQueryResult<EInvoiceModel> GetEInvoiceList(EInvoiceModel condition, DBQueryFormat queryFormat);

        /// <summary>
        /// 获取红冲发票列表
        /// </summary>
        DBQueryResult<RedEInvoiceModel> GetRedEInvoiceList(RedEInvoiceModel condition, DBQueryFormat queryFormat);

        /// <summary>
        /// 添加电子发票
        /// </summary>
        bool AddEInvoice(EInvoiceModel einvoice);

        /// <summary>
        /// 添加红冲电子发票
        /// </summary>
        bool AddRedEInvoice(RedEInvoiceModel einvoice);

        /// <summary>
        /// 修改电子发票
        /// </summary>
        bool UpdateEInvoice(EInvoiceModel einvoice);
        
        /// <summary>
        /// 修改红冲电子发票
        /// </summary>
        bool UpdateRedEInvoice(long einvoiceId, int areaId, int status, string billNo, string billUuid);

        /// <summary>
        /// 更新发票号码
        /// </summary>
        bool UpdateEInvoiceNumber(long einvoiceId,string einvoiceCode,string einvoiceNumber, int status);

        /// <summary>
        /// 删除电子发票
        /// </summary>
        bool DeleteEInvoice(long einvoiceId);

        /// <summary>
        /// 获取待通知发票抬头数据
        /// </summary>
        List<EInvoiceModel> GetUnNoticeData();

        #endregion
    }
}

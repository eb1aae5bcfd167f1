using tordenia.os.Util;
using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Park.Invoice {
    /// <summary>
    /// 发票回传访问接口
    /// </summary>
    [ServiceKnownType(typeof(EInvoiceBuyerHistoryModel))]
    [ServiceKnownType(typeof(EInvoiceModel))]
    [ServiceContract]
    public interface InvoiceService {
        /// <summary>
        /// Returns a ResResult, not a model. Any model type it carries must be listed in
        /// ServiceKnownType on this contract or WCF will fail to serialize it.
        /// </summary>
        [OperationContract]
        ResResult GetEInvoice(long einvoiceId);

        /// <summary>
        /// Looks up the invoice by its invoice number instead of its numeric id.
        /// </summary>
        [OperationContract]
        ResResult GetEInvoiceByEInvoiceNo(string ienvoiceNo);

        /// <summary>
        /// The condition is a filter model. The queryFormat gives paging and sorting.
        /// </summary>
        [OperationContract]
        ResResult GetEInvoiceList(EInvoiceModel condition,DBQueryFormat queryFormat);

        /// <summary>
        /// Red (reversing) invoices are queried through a separate model type, RedEInvoiceModel.
        /// </summary>
        [OperationContract]
        ResResult GetRedEInvoiceList(RedEInvoiceModel condition, DBQueryFormat queryFormat);

        /// <summary>
        /// Updates a red invoice's status and bill identifiers. areaId scopes the update to one
        /// area.
        /// </summary>
        [OperationContract]
        ResResult UpdateRedEInvoice(long einvoiceId,int areaId, int status,string billNo,string billUuid);

        /// <summary>
        /// Success or failure comes back inside the ResResult, not as an exception.
        /// </summary>
        [OperationContract]
        ResResult AddEInvoice(EInvoiceModel einvoice);
        /// <summary>
        /// Adds a red invoice. It uses RedEInvoiceModel, not EInvoiceModel.
        /// </summary>
        [OperationContract]
        ResResult AddRedEInvoice(RedEInvoiceModel einvoice);


        /// <summary>
        /// Replaces the stored invoice with the given model.
        /// </summary>
        [OperationContract]
        ResResult UpdateEInvoice(EInvoiceModel einvoice);

        /// <summary>
        /// Sets the issued invoice code and number, and the status, in one call.
        /// </summary>
        [OperationContract]
        ResResult UpdateEInvoiceNumber(long einvoiceId, string einvoiceCode, string einvoiceNumber, int status);


        /// <summary>
        /// Deletes an invoice by id.
        /// </summary>
        [OperationContract]
        ResResult  DeleteEInvoice(long einvoiceId);


        /// <summary>
        /// From here down, members without OperationContract are not exposed over WCF. Only
        /// in-process callers of an implementation can reach them.
        /// </summary>
        bool UpdateEInvoiceRed(long einvoiceId);

        /// <summary>
        /// 根据订单号获取发票信息
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        InvoiceModel GetInvoiceInfoByOrderID(string orderId);
        /// <summary>
        /// 根据时间查询发票信息
        /// </summary>
        /// <param name="takeStartDate">取号开始时间</param>
        /// <param name="takeEndDate">取号结束时间</param>
        /// <returns></returns>
        List<InvoiceModel> GetInvoiceInfoListByTakeAwayDate(string takeStartDate, string takeEndDate);


        /// <summary>
        /// 根据发票ID修改发票状态
        /// </summary>
        /// <param name="autoId">发票id</param>
        /// <returns></returns>
        bool UpdateInvoiceInfoStatusByAutoId(string autoId);

        /// <summary>
        /// 修改发票回传结果
        /// </summary>
        /// <param name="eInvoiceId">发票id</param>
        /// <param name="noticeResult">状态</param>
        /// <returns></returns>
        bool UpdateNoticeResult(long eInvoiceId, int noticeResult);

        /// <summary>
        /// 获取发票回传失败数据
        /// </summary>
        /// <returns></returns>
        List<EInvoiceModel> GetUnNoticeData();

        /// <summary>
        /// Reads one buyer-history entry, the saved invoice title, by its auto id.
        /// </summary>
        [OperationContract]
        ResResult GetEInvoiceBuyerHistory(long autoId);
        /// <summary>
        /// 根据用户ID获得该用户常用发票抬头
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetEInvoiceBuyerHistoryListByUserID(int userId);
        /// <summary>
        /// Saves the buyer details from an invoice as history, so they can be offered again later.
        /// </summary>
        [OperationContract]
        ResResult SaveEInvoiceBuyerHistory(EInvoiceModel einvoice);

    }
}

using System.Collections.Generic;
using tordenia.os.Park.Invoice;
using tordenia.os.Util;
using System.ServiceModel;
using tordenia.os.Common;

namespace tordenia.os.Park.Invoice
{
    /// <summary>
    /// 电子发票操作相关接口
    /// </summary>
    [ServiceKnownType(typeof(EInvoiceModel))]
    [ServiceKnownType(typeof(EInvoiceBuyerHistoryModel))]
    [ServiceContract]
    public interface InvoiceService
    {
        #region 电子发票

        /// <summary>
        /// 将电子发票设置为红冲状态
        /// </summary>
        /// <param name="einvoiceId">电子发票流水</param>
        /// <returns>操作是否成功</returns>
        bool UpdateEInvoiceRed(long einvoiceId);

        /// <summary>
        /// 根据订单编号获取发票
        /// </summary>
        /// <param name="orderId">订单编号</param>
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
        /// <summary>
        /// 获取待通知发票抬头数据
        /// </summary>
        /// <returns></returns>
        List<EInvoiceModel> GetUnNoticeData();


        /// <summary>
        /// 获取电子发票信息
        /// </summary>
        [OperationContract]
        ResResult GetEInvoice(long einvoiceId);

        /// <summary>
        /// 获取电子发票信息
        /// </summary>
        [OperationContract]
        ResResult GetEInvoiceByEInvoiceNo(string ienvoiceNo);

        /// <summary>
        /// 获取电子发票列表
        /// </summary>
        [OperationContract]
        ResResult GetEInvoiceList(EInvoiceModel condition, DBQueryFormat queryFormat);

        /// <summary>
        /// 获取红冲发票列表
        /// </summary>
        [OperationContract]
        ResResult GetRedEInvoiceList(RedEInvoiceModel condition, DBQueryFormat queryFormat);

        /// <summary>
        /// 添加电子发票
        /// </summary>
        [OperationContract]
        ResResult AddEInvoice(EInvoiceModel einvoice);

        /// <summary>
        /// 添加红冲电子发票
        /// </summary>
        [OperationContract]
        ResResult AddRedEInvoice(RedEInvoiceModel einvoice);

        /// <summary>
        /// 修改红冲电子发票
        /// </summary>
        [OperationContract]
        ResResult UpdateRedEInvoice(long einvoiceId, int areaId, int status, string billNo, string billUuid);

        /// <summary>
        /// 修改电子发票
        /// </summary>
        [OperationContract]
        ResResult UpdateEInvoice(EInvoiceModel einvoice);

        /// <summary>
        /// 更新发票号码
        /// </summary>
        [OperationContract]
        ResResult UpdateEInvoiceNumber(long einvoiceId, string einvoiceCode, string einvoiceNumber, int status);

        /// <summary>
        /// 删除电子发票
        /// </summary>
        [OperationContract]
        ResResult DeleteEInvoice(long einvoiceId);

        #endregion

        #region 电子发票抬头

        /// <summary>
        /// 获取电子发票抬头历史信息
        /// </summary>
        [OperationContract]
        ResResult GetEInvoiceBuyerHistory(long autoId);

        /// <summary>
        /// 获取电子发票抬头列表
        /// </summary>
        [OperationContract]
        ResResult GetEInvoiceBuyerHistoryListByUserID(int userId);

        /// <summary>
        /// 添加电子发票抬头历史信息
        /// </summary>
        [OperationContract]
        ResResult SaveEInvoiceBuyerHistory(EInvoiceModel einvoice);

        #endregion
    }
}

using System.ServiceModel;

using tordenia.os.Park.Invoice;
using tordenia.os.Util;

namespace tordenia.os.CATone.Invoice
{
    /// <summary>
    /// WCF contract for electronic invoices. It covers opening, red reversal, number write-back and
    /// buyer history, and sits in front of the provider-specific contracts below. UpdateEInvoiceRed
    /// returns a bare bool while the other operations use the ResResult envelope.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(EInvoiceModel))]
    [ServiceKnownType(typeof(RedEInvoiceModel))]
    [ServiceKnownType(typeof(EInvoiceBuyerHistoryModel))]
    public interface InvoiceService
    {
        /// <summary>
        /// 更新电子发票为已红冲
        /// </summary>
        /// <param name="einvoiceId">发票编号</param>
        /// <returns>处理结果</returns>
        [OperationContract]
        bool UpdateEInvoiceRed(long einvoiceId);


        /// <summary>
        /// 获取电子发票信息
        /// </summary>
        /// <param name="einvoiceId">发票编号</param>
        /// <returns>发票信息</returns>
        [OperationContract]
        ResResult GetEInvoice(long einvoiceId);

        /// <summary>
        /// 获取电子发票信息
        /// </summary>
        /// <param name="ienvoiceNo">发票流水号</param>
        /// <returns>发票信息</returns>
        [OperationContract]
        ResResult GetEInvoiceByEInvoiceNo(string ienvoiceNo);

        /// <summary>
        /// 查询电子发票列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="queryFormat">分页条件</param>
        /// <returns>满足条件的所有电子发票</returns>
        [OperationContract]
        ResResult GetEInvoiceList(EInvoiceModel condition, DBQueryFormat queryFormat);

        /// <summary>
        /// 查询红字发票列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="queryFormat">分页条件</param>
        /// <returns>满足条件的所有红字发票</returns>
        [OperationContract]
        ResResult GetRedEInvoiceList(RedEInvoiceModel condition, DBQueryFormat queryFormat);

        /// <summary>
        /// 新增电子发票
        /// </summary>
        /// <param name="einvoice"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult AddEInvoice(EInvoiceModel einvoice);

        /// <summary>
        /// 新增红字发票
        /// </summary>
        /// <param name="einvoice"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult AddRedEInvoice(RedEInvoiceModel einvoice);

        /// <summary>
        /// 更新红字发票
        /// </summary>
        /// <param name="einvoiceId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateRedEInvoice(long einvoiceId, int areaId, int status, string billNo, string billUuid);

        /// <summary>
        /// 更新电子发票
        /// </summary>
        /// <param name="einvoice"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateEInvoice(EInvoiceModel einvoice);

        /// <summary>
        /// 删除电子发票
        /// </summary>
        /// <param name="einvoiceId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult DeleteEInvoice(long einvoiceId);

        /// <summary>
        /// 开具电子发票
        /// </summary>
        /// <param name="einvoice"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult OpenEInvoice(EInvoiceModel einvoice);

        /// <summary>
        /// 更新发票返回的发票代码、号码及状态
        /// </summary>
        /// <param name="einvoiceId"></param>
        /// <param name="einvoiceCode"></param>
        /// <param name="einvoiceNumber"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateEInvoiceNumber(long einvoiceId, string einvoiceCode, string einvoiceNumber, int status);

        /// <summary>
        /// 开具电子发票并通知停车场
        /// </summary>
        /// <param name="einvoiceModel"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult OpenEinvoiceAndNotify(EInvoiceModel einvoiceModel);

        /// <summary>
        /// 更新开票返回状态
        /// </summary>
        /// <param name="einvoiceId">发票编号</param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateEInvoiceOpenResult(long einvoiceId);

        /// <summary>
        /// 客户端直接提交开票结果
        /// </summary>
        /// <param name="einvoice"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult SubmitEInvoiceOpenResult(EInvoiceModel einvoice,tordenia.os.Park.Area.AreaParamsModel areaParams);

        /// <summary>
        /// AfterOpenEInvoice, NofifyMessage and NotifyParkOpenResult carry no OperationContract.
        /// WCF therefore does not expose them, and they are reachable only in process on the
        /// implementing class. NofifyMessage is the member's actual name and must be spelled that
        /// way by callers.
        /// </summary>
        void AfterOpenEInvoice(EInvoiceModel einvoice, tordenia.os.Park.Area.AreaParamsModel areaParams, ResResult result);

        void NofifyMessage(EInvoiceModel einvoice, tordenia.os.Park.Area.AreaParamsModel areaParams);

        void NotifyParkOpenResult(EInvoiceModel einvoiceModel);

        /// <summary>
        /// 获取待通知发票抬头数据
        /// </summary>
        System.Collections.Generic.List<EInvoiceModel> GetUnNoticeData();

        /// <summary>
        /// 发票冲红
        /// </summary>
        /// <param name="eInvoice">发票</param>
        /// <param name="areaParams">停车场配置</param>
        /// <returns></returns>
        [OperationContract]
        ResResult InvoiceRed(EInvoiceModel eInvoice, tordenia.os.Park.Area.AreaParamsModel areaParams);

        /// <summary>
        /// 获取电子发票开具人信息
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetEInvoiceBuyerHistory(long autoId);

        /// <summary>
        /// 获取电子发票开具人信息
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetEInvoiceBuyerHistoryListByUserID(int userId);

        /// <summary>
        /// 添加电子发票开具人记录
        /// </summary>
        /// <param name="einvoice"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult SaveEInvoiceBuyerHistory(EInvoiceModel einvoice);
    }
}

using System.Collections.Generic;
using System.ServiceModel;
using System;
using System.Xml.Serialization;

namespace tordenia.os.CATone.Invoice.Ums
{
    /// <summary>
    /// Unlike the other providers, this contract passes amounts as long, not decimal. Every call
    /// takes key, msgSrc, mid and tid. The request-model forms take key outside the request. Every
    /// query and file call identifies a bill by billNo together with billDate. The flat query also
    /// takes the polling count and interval from the caller.
    /// </summary>
    [ServiceKnownType(typeof(UmsEInvoiceOpenResponse))]
    [ServiceKnownType(typeof(UmsEInvoiceOpenRequest))]
    [ServiceKnownType(typeof(UmsEInvoiceQueryResponse))]
    [ServiceKnownType(typeof(UmsEInvoiceQueryRequest))]
    [ServiceKnownType(typeof(UmsEInvoiceFileGetResponse))]
    [ServiceKnownType(typeof(UmsEInvoiceFileGetRequest))]
    [ServiceContract]
    public interface UmsEInvoiceService
    {

        /// <summary>
        /// 开发票   1：成功  其它为失败
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract(Name = "OpenEInvoiceByModel")]
        UmsEInvoiceResponse OpenEInvoice(string key, UmsEInvoiceRequest request);

        /// <summary>
        /// 开发票   1：成功  其它为失败
        /// </summary>
        /// <param name="key"></param>
        /// <param name="tid"></param>
        /// <param name="mid"></param>
        /// <param name="msgSrc"></param>
        /// <param name="billNo"></param>
        /// <param name="billDate"></param>
        /// <param name="gfmc"></param>
        /// <param name="goodsList"></param>
        /// <param name="amount"></param>
        /// <param name="remark"></param>
        /// <param name="notifyEMail"></param>
        /// <param name="notifyUrl"></param>
        /// <returns></returns>
        [OperationContract(Name = "OpenEInvoiceByGoodsList")]
        UmsEInvoiceResponse OpenEInvoice(string msgSrc, string key, string mid, string tid, string billNo, DateTime billDate, string gfmc, List<UmsEInvoiceGoods> goodsList, long amount, string remark, string notifyEMail, string notifyUrl);

        /// <summary>
        /// Keeps the default name OpenEInvoice. Both amount and taxRate are long here, so a
        /// fractional value cannot be passed through this overload.
        /// </summary>
        [OperationContract]
        UmsEInvoiceResponse OpenEInvoice(string msgSrc, string key, string mid, string tid, string billNo, DateTime billDate, string gfmc, string goodsCode, string goodsName, string goodsModel, long amount, long taxRate, string remark, string notifyEMail, string notifyUrl);

        /// <summary>
        /// 查询发票  返回发票的信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract(Name = "QueryEInvoiceByModel")]
        UmsEInvoiceResponse QueryEInvoice(string key, UmsEInvoiceRequest request, int eInvoicePollingTimes, int eInvoicePollingInterval);

        /// <summary>
        /// 查询发票  返回发票的信息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        UmsEInvoiceResponse QueryEInvoice(string msgSrc, string key, string mid, string tid, string billNo, DateTime billDate, int eInvoicePollingTimes, int eInvoicePollingInterval);

        /// <summary>
        /// 获取发票文件 ：PDF地址，bastBase64，尺寸比例256:90
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract(Name = "GetEInvoiceFileByModel")]
        UmsEInvoiceResponse GetEInvoiceFile(string key, UmsEInvoiceRequest request);

        /// <summary>
        /// 获取发票文件 ：PDF地址，bastBase64，尺寸比例256:90
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        UmsEInvoiceResponse GetEInvoiceFile(string msgSrc, string key, string mid, string tid, string billNo, DateTime billDate, bool needImg);

    }
}

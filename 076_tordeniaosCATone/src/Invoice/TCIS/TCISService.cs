using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.CATone.Invoice.TCIS
{
    /// <summary>
    /// Contract for the TCIS provider, with the same overload naming as the Prisavik contract, where
    /// the Name values are the wire operation names. The open calls take no order number. A later
    /// query goes by einvoiceID, and a file fetch goes by einvoiceCode together with
    /// einvoiceNumber. The caller therefore needs those identifiers to reach the invoice again.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(TCISEInvoiceOpenResponse))]
    [ServiceKnownType(typeof(TCISEInvoiceOpenRequest))]
    [ServiceKnownType(typeof(TCISEInvoiceQueryResponse))]
    [ServiceKnownType(typeof(TCISEInvoiceQueryRequest))]
    [ServiceKnownType(typeof(TCISEInvoiceFileGetResponse))]
    [ServiceKnownType(typeof(TCISEInvoiceFileGetRequest))]
    [ServiceKnownType(typeof(TCISAccessToken))]
    public interface TCISService
    {
        /// <summary>
        /// 获取accessToken  1：成功  其它为失败
        /// </summary>
        /// <param name="appId"></param>
        /// <param name="appSecret"></param>
        /// <returns></returns>
        [OperationContract]
        TCISResponse GetAccessToken(string appId, string appSecret);
        /// <summary>
        /// 开发票   1：成功  其它为失败
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract(Name = "OpenEInvoiceByModel")]
        TCISResponse OpenEInvoice(TCISRequest request);
        /// <summary>
        /// 开发票   1：成功  其它为失败
        /// </summary>
        /// <param name="appId"></param>
        /// <param name="pkey"></param>
        /// <param name="xfnsrsbh"></param>
        /// <param name="gfmc"></param>
        /// <param name="goodsList"></param>
        /// <returns></returns>
        [OperationContract(Name = "OpenEInvoiceByGoodsList")]
        TCISResponse OpenEInvoice(string appId, string pkey, string xfnsrsbh, string gfmc, List<TCISEInvoiceGoods> goodsList, decimal amount, string remark);
        /// <summary>
        /// Keeps the default name OpenEInvoice. It takes one item and a tax rate, while the
        /// goods-list form takes only a total amount.
        /// </summary>
        [OperationContract]
        TCISResponse OpenEInvoice(string appId, string pkey, string xfnsrsbh, string gfmc, string goodsCode, string goodsName, string goodsModel, decimal amount, decimal taxRate, string remark);

        /// <summary>
        /// 查询发票  返回发票的信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract(Name = "QueryEInvoiceByModel")]
        TCISResponse QueryEInvoice(TCISRequest request);
        /// <summary>
        /// 查询发票  返回发票的信息
        /// </summary>
        /// <param name="appId"></param>
        /// <param name="pkey"></param>
        /// <param name="taxPayerID"></param>
        /// <param name="einvoiceID"></param>
        /// <returns></returns>
        [OperationContract]
        TCISResponse QueryEInvoice(string appId, string pkey, string taxPayerID, string einvoiceID);

        /// <summary>
        /// 获取发票文件 ：PDF地址，OFD地址，XML地址
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract(Name = "GetEInvoiceFileByModel")]
        TCISResponse GetEInvoiceFile(TCISRequest request);
        /// <summary>
        /// 获取发票文件 ：PDF地址，OFD地址，XML地址
        /// </summary>
        /// <param name="appId"></param>
        /// <param name="pkey"></param>
        /// <param name="taxPayerID"></param>
        /// <param name="einvoiceCode"></param>
        /// <param name="einvoiceNumber"></param>
        /// <returns></returns>
        [OperationContract]
        TCISResponse GetEInvoiceFile(string appId, string pkey, string taxPayerID, string einvoiceCode, string einvoiceNumber);
    }
}

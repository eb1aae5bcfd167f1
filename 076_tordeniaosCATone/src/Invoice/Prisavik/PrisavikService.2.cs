using System.Collections.Generic;
using System.ServiceModel;

using tordenia.os.Util;


namespace tordenia.os.CATone.Invoice.Prisavik
{
    /// <summary>
    /// Prisavik provider contract. WCF needs a distinct operation name for every overload. The
    /// model-based and goods-list forms therefore get explicit Name values, and the remaining
    /// overload of each method keeps the plain method name.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(PrisavikAccessToken))]
    [ServiceKnownType(typeof(PrisavikEInvoiceOpenRequest))]
    [ServiceKnownType(typeof(PrisavikEInvoiceOpenResponse))]
    [ServiceKnownType(typeof(PrisavikEInvoiceQueryRequest))]
    [ServiceKnownType(typeof(PrisavikEInvoiceQueryResponse))]
    [ServiceKnownType(typeof(PrisavikEInvoiceFileGetRequest))]
    [ServiceKnownType(typeof(PrisavikEInvoiceFileGetResponse))]
    public interface PrisavikService
    {
        /// <summary>
        /// Returns a PrisavikResponse wrapping the access token; PrisavikAccessToken is registered
        /// above as a known type.
        /// </summary>
        [OperationContract]
        PrisavikResponse GetAccessToken(string appId, string appSecret);

        [OperationContract(Name = "OpenEInvoiceByModel")]
        PrisavikResponse OpenEInvoice(PrisavikRequest request);

        /// <summary>
        /// Multi-line invoice. Amount and tax are given as totals beside the goods list.
        /// </summary>
        [OperationContract(Name = "OpenEInvoiceByGoodsList")]
        PrisavikResponse OpenEInvoice(string appId, string pkey, string orderNo, string xfnsrsbh, string gfmc, List<PrisavikEInvoiceGoods> goodsList, decimal amount, decimal tax, string remark);

        /// <summary>
        /// Single-goods form. The tax is derived from taxRate instead of being passed as an amount.
        /// </summary>
        [OperationContract]
        PrisavikResponse OpenEInvoice(string appId, string pkey, string orderNo, string xfnsrsbh, string gfmc, string goodsCode, string goodsName, string goodsModel, decimal amount, decimal taxRate, string remark);

        [OperationContract(Name = "QueryEInvoiceByModel")]
        PrisavikResponse QueryEInvoice(PrisavikRequest request);

        [OperationContract]
        PrisavikResponse QueryEInvoice(string appId, string pkey, string taxPayerID, string orderNo, string qpm);

        [OperationContract(Name = "GetEInvoiceFileByModel")]
        PrisavikResponse GetEInvoiceFile(PrisavikRequest request);

        [OperationContract]
        PrisavikResponse GetEInvoiceFile(string appId, string pkey, string taxPayerID, string orderNo, string qpm);

        [OperationContract(Name = "PushToEmailByModel")]
        PrisavikResponse PushToEmail(PrisavikRequest request);

        [OperationContract]
        PrisavikResponse PushToEmail(string appId, string pkey, string taxPayerID, string orderNo, string qpm, string email);
    }
}

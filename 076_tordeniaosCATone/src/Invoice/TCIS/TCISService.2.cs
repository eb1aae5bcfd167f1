using System.Collections.Generic;
using System.ServiceModel;

using tordenia.os.Util;


namespace tordenia.os.CATone.Invoice.TCIS
{
    /// <summary>
    /// TCIS provider contract. Overloads get distinct WCF names the same way as the Prisavik
    /// contract.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(TCISAccessToken))]
    [ServiceKnownType(typeof(TCISEInvoiceOpenRequest))]
    [ServiceKnownType(typeof(TCISEInvoiceOpenResponse))]
    [ServiceKnownType(typeof(TCISEInvoiceQueryRequest))]
    [ServiceKnownType(typeof(TCISEInvoiceQueryResponse))]
    [ServiceKnownType(typeof(TCISEInvoiceFileGetRequest))]
    [ServiceKnownType(typeof(TCISEInvoiceFileGetResponse))]
    public interface TCISService
    {
        [OperationContract]
        TCISResponse GetAccessToken(string appId, string appSecret);

        [OperationContract(Name = "OpenEInvoiceByModel")]
        TCISResponse OpenEInvoice(TCISRequest request);

        /// <summary>
        /// Unlike Prisavik, this takes no order number or separate tax amount.
        /// </summary>
        [OperationContract(Name = "OpenEInvoiceByGoodsList")]
        TCISResponse OpenEInvoice(string appId, string pkey, string xfnsrsbh, string gfmc, List<TCISEInvoiceGoods> goodsList, decimal amount, string remark);

        [OperationContract]
        TCISResponse OpenEInvoice(string appId, string pkey, string xfnsrsbh, string gfmc, string goodsCode, string goodsName, string goodsModel, decimal amount, decimal taxRate, string remark);

        [OperationContract(Name = "QueryEInvoiceByModel")]
        TCISResponse QueryEInvoice(TCISRequest request);

        /// <summary>
        /// The flat query keys on einvoiceID.
        /// </summary>
        [OperationContract]
        TCISResponse QueryEInvoice(string appId, string pkey, string taxPayerID, string einvoiceID);

        [OperationContract(Name = "GetEInvoiceFileByModel")]
        TCISResponse GetEInvoiceFile(TCISRequest request);

        /// <summary>
        /// File retrieval keys on the invoice code plus the invoice number, not on an ID.
        /// </summary>
        [OperationContract]
        TCISResponse GetEInvoiceFile(string appId, string pkey, string taxPayerID, string einvoiceCode, string einvoiceNumber);
    }
}

/*
 * Declares what a PrisaVikJiuFu invoice provider offers: opening an electronic invoice and
 * querying one, each either from a prepared request object or from loose field values. The field
 * overloads take the seller, tax and amount values directly, one with a goods list and one with a
 * single goods line written out as parameters. The known types let the access token and the open
 * request and response types be carried by the serializer.
 */
using System.Collections.Generic;
using System.ServiceModel;

using tordenia.os.Util;


namespace tordenia.os.CATone.Invoice.PrisaVikJiuFu
{
    /// <summary>
    /// PrisaVikJiuFu invoice provider contract. None of its methods carry OperationContract, so WCF
    /// exposes no operations from it. The overloads are resolved by ordinary C# overload resolution
    /// inside the process. This also lets two OpenEInvoice overloads share a name without a Name
    /// override.
    /// </summary>
    [ServiceKnownType(typeof(PrisaVikJiuFuAccessToken))]
    [ServiceKnownType(typeof(PrisaVikJiuFuEInvoiceOpenRequest))]
    [ServiceKnownType(typeof(PrisaVikJiuFuEInvoiceOpenResponse))]
    [ServiceContract]
    public interface PrisaVikJiuFuService
    {
        /// <summary>
        /// Takes a ready request object and returns the open-specific response type, while both
        /// field overloads below return the general PrisaVikJiuFuResponse.
        /// </summary>
        PrisaVikJiuFuEInvoiceOpenResponse OpenEInvoice(PrisaVikJiuFuRequest request);

        /// <summary>
        /// Takes the invoice totals as amount, taxAmount and totalAmount and the goods as a list,
        /// so one call can carry several goods lines.
        /// </summary>
        PrisaVikJiuFuResponse OpenEInvoice(string keyCode,
                                      string accessKey,
                                      string reqSerialNo,
                                      string terminalCode,
                                      string invoiceKindCode,
                                      int invoiceType,
                                      string buyerName,
                                      string sellerTaxCode,
                                      string sellerName,
                                      string sellerTaxAddressTel,
                                      string sellerBankNameAccount,
                                      string specialFlag,
                                      int taxationMode,
                                      decimal amount,
                                      decimal taxAmount,
                                      decimal totalAmount,
                                      string drawer,
                                      List<PrisaVikJiuFuEInvoiceGoods> goodsList);

        /// <summary>
        /// Shares its first seventeen parameter types with the list overload, so the compiler picks
        /// by the eighteenth argument: a List selects the overload above, an int lineKind selects
        /// this one. Here totalamount, totaltaxAmount and allAmount are the invoice totals, while
        /// amount and taxAmount belong to the one goods line.
        /// </summary>
        PrisaVikJiuFuResponse OpenEInvoice(string keyCode,
                                          string accessKey,
                                          string reqSerialNo,
                                          string terminalCode,
                                          string invoiceKindCode,
                                          int invoiceType,
                                          string buyerName,
                                          string sellerTaxCode,
                                          string sellerName,
                                          string sellerTaxAddressTel,
                                          string sellerBankNameAccount,
                                          string specialFlag,
                                          int taxationMode,
                                          decimal totalamount,
                                          decimal totaltaxAmount,
                                          decimal allAmount,
                                          string drawer,
                                          int lineKind,
                                          string goodsName,
                                          string taxKindCode,
                                          decimal taxRate,
                                          decimal amount,
                                          decimal taxAmount,
                                          int taxFlag);


        /// <summary>
        /// Request-object form of the query, returning the same response type as the field form
        /// below.
        /// </summary>
        PrisaVikJiuFuEInvoiceQueryResponse Query(PrisaVikJiuFuEInvoiceQueryRequest request);

        /// <summary>
        /// Field form of the query, taking the seller tax code plus kpzdbs and cxtj as plain
        /// strings.
        /// </summary>
        PrisaVikJiuFuEInvoiceQueryResponse Query(string sellerTaxCode,
                                                string kpzdbs,
                                                string cxtj);


    }
}

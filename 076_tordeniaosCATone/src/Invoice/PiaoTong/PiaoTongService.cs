/*
 * WCF contract for the PiaoTong e-invoice provider, covering opening an invoice and querying it.
 * Every call passes a desKey and a public and private key pair. Each operation has a request-model
 * form and flat forms. The flat open forms take either a goods list or a single goods line given
 * by code, name, model, amount and tax rate. The flat query names the invoice by xfnsrsbh and
 * orderNo, with queryTimes and queryInterval. The Name values are the operation names on the wire,
 * and the unnamed overloads keep their method names.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.CATone.Invoice.PiaoTong
{
    /// <summary>
    /// Only the request and response data types are listed; they let the serializer accept these
    /// types where a declared type is expected.
    /// </summary>
    [ServiceKnownType(typeof(PiaoTongEInvoiceOpenRequestData))]
    [ServiceKnownType(typeof(PiaoTongEInvoiceOpenResponseData))]
    [ServiceKnownType(typeof(PiaoTongEInvoiceQueryRequestData))]
    [ServiceKnownType(typeof(PiaoTongEInvoiceQueryResponseData))]
    [ServiceContract]
    public interface PiaoTongService
    {
        /// <summary>
        /// 开票请求
        /// </summary>
        /// <param name="request"></param>
        [OperationContract(Name = "OpenEInvoiceByModel")]
        PiaoTongResponse OpenEInvoice(PiaoTongRequest request, string desKey, string publicKey, string privateKey);
        /// <summary>
        /// 开票请求
        /// </summary>
        /// <param name="appId"></param>
        [OperationContract(Name = "OpenEInvoiceByGoodsList")]
        PiaoTongResponse OpenEInvoice(string appPre, string appId, string desKey, string publicKey, string privateKey,
            string xfnsrsbh, string orderNo, string gfmc, List<PiaoTongEInvoiceGoods> goodsList, string remark, RealPropertyRentInfoData realProperty);
        /// <summary>
        /// 开票请求
        /// </summary>
        /// <param name="appId"></param>
        [OperationContract]
        PiaoTongResponse OpenEInvoice(string appPre, string appId, string desKey, string publicKey, string privateKey,
            string xfnsrsbh, string orderNo, string gfmc, string goodsCode, string goodsName, string goodsModel, decimal amount, decimal taxRate, string remark, RealPropertyRentInfoData realProperty);

        /// <summary>
        /// 开票查询
        /// </summary>
        /// <param name="request"></param>
        [OperationContract(Name = "QueryEinvoiceByModel")]
        PiaoTongResponse QueryEinvoice(PiaoTongRequest request, string desKey, string publicKey, string privateKey, int queryTimes, int queryInterval);
        /// <summary>
        /// 开票查询
        /// </summary>
        /// <param name="appId"></param>
        [OperationContract]
        PiaoTongResponse QueryEinvoice(string appPre, string appId, string desKey, string publicKey, string privateKey,
            string xfnsrsbh, string orderNo, int queryTimes, int queryInterval);
    }
}

using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.CATone.Invoice.Prisavik
{
    /// <summary>
    /// Contract for the Prisavik invoice provider. Each operation has a request-model form and
    /// flat-field forms. WCF names an operation after its method unless Name is set, so all
    /// overloads but one carry their own Name; two unnamed overloads would clash when the service
    /// is hosted. The Name values are the operation names on the wire, so renaming one breaks
    /// existing clients. The known types let the serializer recognise these request, response and
    /// token types when they are sent in place of the declared types.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(PrisavikEInvoiceOpenResponse))]
    [ServiceKnownType(typeof(PrisavikEInvoiceOpenRequest))]
    [ServiceKnownType(typeof(PrisavikEInvoiceQueryResponse))]
    [ServiceKnownType(typeof(PrisavikEInvoiceQueryRequest))]
    [ServiceKnownType(typeof(PrisavikEInvoiceFileGetResponse))]
    [ServiceKnownType(typeof(PrisavikEInvoiceFileGetRequest))]
    [ServiceKnownType(typeof(PrisavikAccessToken))]
    public interface PrisavikService
    {
        /// <summary>
        /// 获取accessToken  1：成功  其它为失败
        /// </summary>
        /// <param name="appId"></param>
        /// <param name="appSecret"></param>
        /// <returns></returns>
        [OperationContract]
        PrisavikResponse GetAccessToken(string appId, string appSecret);
        /// <summary>
        /// 开发票   1：成功  其它为失败
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract(Name = "OpenEInvoiceByModel")]
        PrisavikResponse OpenEInvoice(PrisavikRequest request);
        /// <summary>
        /// 开发票   1：成功  其它为失败
        /// </summary>
        /// <param name="appId"></param>
        /// <param name="pkey"></param>
        /// <param name="orderNo"></param>
        /// <param name="xfnsrsbh"></param>
        /// <param name="gfmc"></param>
        /// <param name="goodsList"></param>
        /// <returns></returns>
        [OperationContract(Name = "OpenEInvoiceByGoodsList")]
        PrisavikResponse OpenEInvoice(string appId, string pkey, string orderNo, string xfnsrsbh, string gfmc, List<PrisavikEInvoiceGoods> goodsList, decimal amount, decimal tax, string remark);
        /// <summary>
        /// This single-item overload keeps the default operation name OpenEInvoice. It takes a tax
        /// rate where the goods-list form takes a ready tax amount. Any further overload added here
        /// needs its own Name.
        /// </summary>
        [OperationContract]
        PrisavikResponse OpenEInvoice(string appId, string pkey, string orderNo, string xfnsrsbh, string gfmc, string goodsCode, string goodsName, string goodsModel, decimal amount, decimal taxRate, string remark);

        /// <summary>
        /// 查询发票  返回发票的信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract(Name = "QueryEInvoiceByModel")]
        PrisavikResponse QueryEInvoice(PrisavikRequest request);
        /// <summary>
        /// 查询发票  返回发票的信息    recvResult.FwmGsWlbInfo
        /// </summary>
        /// <param name="appId"></param>
        /// <param name="pkey"></param>
        /// <param name="qpm"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        [OperationContract]
        PrisavikResponse QueryEInvoice(string appId, string pkey, string taxPayerID, string orderNo, string qpm);

        /// <summary>
        /// 获取发票文件 ：PDF地址，OFD地址，XML地址
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract(Name = "GetEInvoiceFileByModel")]
        PrisavikResponse GetEInvoiceFile(PrisavikRequest request);
        /// <summary>
        /// 获取发票文件 ：PDF地址，OFD地址，XML地址
        /// </summary>
        /// <param name="appId"></param>
        /// <param name="pkey"></param>
        /// <param name="taxPayerID"></param>
        /// <param name="orderNo"></param>
        /// <param name="qpm"></param>
        /// <returns></returns>
        [OperationContract]
        PrisavikResponse GetEInvoiceFile(string appId, string pkey, string taxPayerID, string orderNo, string qpm);

        /// <summary>
        /// 推送发票到电子邮件
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract(Name = "PushToEmailByModel")]
        PrisavikResponse PushToEmail(PrisavikRequest request);
        /// <summary>
        /// 推送发票到电子邮件
        /// </summary>
        /// <param name="appId"></param>
        /// <param name="pkey"></param>
        /// <param name="taxPayerID"></param>
        /// <param name="orderNo"></param>
        /// <param name="qpm"></param>
        /// <param name="email"></param>
        /// <returns></returns>
        [OperationContract]
        PrisavikResponse PushToEmail(string appId, string pkey, string taxPayerID, string orderNo, string qpm, string email);
    }
}

using System.ServiceModel;

namespace tordenia.UmsService.CmbMchorders
{
    /// <summary>
    /// Every operation is declared to return CmbMchordersResponse. A more specific response can
    /// cross the wire only because its type is listed here, so any new response type must be added
    /// to this list. Each operation comes as a pair: the model overload is exposed as ...ByModel
    /// and the flat overload keeps the method name, since WCF needs unique names. The model
    /// overloads take appId, appSecret and smParivateKey next to the request rather than inside it,
    /// so credentials never travel in the request model. Amounts are strings in fen. For example,
    /// 12.50 yuan is passed as "1250". A decimal string such as "12.50" would not match that unit.
    /// Refund carries both txnAmt and refundAmt, which allows a partial refund of an order. orderId
    /// must be unique across all of the merchant's trading systems, and a retried payment reuses
    /// the same orderId. Many parameters are adjacent strings, so a swapped positional argument
    /// still compiles.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof (CmbMchordersRequest))]
    [ServiceKnownType(typeof (CmbMchordersC2BPayRequest))]
    [ServiceKnownType(typeof (CmbMchordersB2CPayRequest))]
    [ServiceKnownType(typeof (CmbMchordersQueryRequest))]
    [ServiceKnownType(typeof (CmbMchordersRefundRequest))]
    [ServiceKnownType(typeof (CmbMchordersRefundQueryRequest))]
    [ServiceKnownType(typeof (CmbMchordersResponse))]
    [ServiceKnownType(typeof (CmbMchordersC2BPayResponse))]
    [ServiceKnownType(typeof (CmbMchordersB2CPayResponse))]
    [ServiceKnownType(typeof (CmbMchordersQueryResponse))]
    [ServiceKnownType(typeof (CmbMchordersRefundResponse))]
    [ServiceKnownType(typeof (CmbMchordersRefundQueryResponse))]
   
    public interface CmbMchordersService
    {
        /// <summary>
        /// 招行支付二维码
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract(Name = "GetQrcodeByModel")]
        CmbMchordersResponse GetQrcode(CmbMchordersC2BPayRequest request, string appId, string appSecret, string smParivateKey);

        /// <summary>
        /// 招行支付二维码
        /// </summary>
        /// <param name="merId">CMB 系统直接分配商户号。</param>
        /// <param name="userId">一网通支付的用户唯一标识</param>
        /// <param name="appId">CMB 系统为一网通聚合账号系统接入方分配的appid，此 appid 该系统已经预先创建，请在聚合账号系统中找到该系统分配的 appid 并维护。</param>
        /// <param name="appSecret">CMB 系统为一网通支付聚合账号系统接入方分配的 appsecret, 并且 CMB 系统已经提前为该系统在聚合账号系统的Appid 分配了 appsecret，请客户向CMB 系统核实 appsecret 的值，不能自行给该 appid 分配随机字符串作为 appsecret，该系统要获取token的时候必须用的是与 appid 对应的正确的 appsecret，否则会失败。</param>
        /// <param name="orderId">财务系统作为落单方必须保证订单号在其所有交易系统中全局唯一，并且必须保证重复支付交易交易中 orderId 的重复性</param>
        /// <param name="notifyUrl">异步通知的路径</param>
        /// <param name="txnAmt">订单金额，单位：分</param>
        /// <param name="body">商品描述</param>
        /// <param name="smParivateKey">聚合账号分配唯一私钥</param>
        /// <returns></returns>
        [OperationContract]
        CmbMchordersResponse GetQrcode(string merId, string userId, string appId, string appSecret, string orderId,
                string notifyUrl, string txnAmt, string body, string smParivateKey);


        /// <summary>
        /// 招行查询支付结果
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract(Name = "QueryPayResultByModel")]
        CmbMchordersResponse QueryPayResult(CmbMchordersQueryRequest request, string appId, string appSecret, string smParivateKey);

        /// <summary>
        /// 招行查询支付结果
        /// </summary>
        /// <param name="merId"></param>
        /// <param name="orderId"></param>
        /// <param name="userId"></param>
        /// <param name="appId"></param>
        /// <param name="appSecret"></param>
        /// <param name="smParivateKey"></param>
        /// <returns></returns>
        [OperationContract]
        CmbMchordersResponse QueryPayResult(string merId, string orderId, string userId, string appId, string appSecret,
            string smParivateKey);

        /// <summary>
        /// 招行被扫 支付
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract(Name = "PayByModel")]
        CmbMchordersResponse Pay(CmbMchordersB2CPayRequest request, string appId, string appSecret, string smParivateKey);

        /// <summary>
        /// 招行被扫 支付
        /// </summary>
        /// <param name="merId"></param>
        /// <param name="orderId"></param>
        /// <param name="authCode"></param>
        /// <param name="userId"></param>
        /// <param name="termId"></param>
        /// <param name="notifyUrl"></param>
        /// <param name="txnAmt"></param>
        /// <param name="body"></param>
        /// <param name="terminalInfo"></param>
        /// <param name="appId"></param>
        /// <param name="appSecret"></param>
        /// <param name="smParivateKey"></param>
        /// <returns></returns>
        [OperationContract]
        CmbMchordersResponse Pay(string merId, string orderId, string authCode, string userId, string termId, string notifyUrl,
            string txnAmt, string body, string terminalInfo, string appId, string appSecret, string smParivateKey);

        /// <summary>
        /// 招行退款
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract(Name = "RefundByModel")]
        CmbMchordersResponse Refund(CmbMchordersRefundRequest request, string appId, string appSecret, string smParivateKey);

        /// <summary>
        /// 招行退款
        /// </summary>
        /// <param name="merId"></param>
        /// <param name="orderId"></param>
        /// <param name="userId"></param>
        /// <param name="origOrderId"></param>
        /// <param name="notifyUrl"></param>
        /// <param name="txnAmt"></param>
        /// <param name="refundAmt"></param>
        /// <param name="appId"></param>
        /// <param name="appSecret"></param>
        /// <param name="smParivateKey"></param>
        /// <returns></returns>
        [OperationContract]
        CmbMchordersResponse Refund(string merId, string orderId, string userId, string origOrderId, string notifyUrl,
            string txnAmt, string refundAmt, string appId, string appSecret, string smParivateKey);


        /// <summary>
        /// 招行查询退款
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract(Name = "RefundQueryByModel")]
        CmbMchordersResponse RefundQuery(CmbMchordersRefundQueryRequest request, string appId, string appSecret, string smParivateKey);

        /// <summary>
        /// 招行查询退款
        /// </summary>
        /// <param name="merId"></param>
        /// <param name="orderId"></param>
        /// <param name="userId"></param>
        /// <param name="appId"></param>
        /// <param name="appSecret"></param>
        /// <param name="smParivateKey"></param>
        /// <returns></returns>
        [OperationContract]
        CmbMchordersResponse RefundQuery(string merId, string orderId, string userId, string appId, string appSecret,
            string smParivateKey);

    }
}

/*
 * Declares the WCF contract for signing, C2B QR code creation, refund and query, plus the
 * PosC2BCallbackPageType enum. Model overloads take key and a PosC2BRequest. Flat overloads take
 * msgSrc, key, mid, tid, billNo and billDate, so refund and query address a bill by billNo with
 * billDate. In the flat GetQrcode, notifyUrl comes before returnUrl; both are strings, so a swap
 * compiles.
 */
using System.ServiceModel;

namespace tordenia.UmsService.PosC2B
{
    /// <summary>
    /// Only the request and response model types are registered as known types; PosC2BResponse is
    /// the declared return type of every operation.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof (PosC2BGetQrcodeRequest))]
    [ServiceKnownType(typeof (PosC2BGetQrcodeResponse))]
    [ServiceKnownType(typeof (PosC2BRefundRequest))]
    [ServiceKnownType(typeof (PosC2BRefundResponse))]
    [ServiceKnownType(typeof (PosC2BQueryRequest))]
    [ServiceKnownType(typeof (PosC2BQueryResponse))]
    public interface PosC2BTradeService
    {
        /// <summary>
        /// Sign takes the key, data and signType as strings and returns PosC2BResponse like the
        /// other operations.
        /// </summary>
        [OperationContract]
        PosC2BResponse Sign(string key, string data, string signType);

        /// <summary>
        /// C2B不走pos机支付
        /// </summary>
        /// <param name="key"></param>
        /// <param name="request"></param>
        [OperationContract(Name = "PayByModel")]
        PosC2BResponse GetQrcode(string key, PosC2BRequest request);

        /// <summary>
        /// C2B不走pos机支付
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="tid"></param>
        /// <param name="billNo"></param>
        /// <param name="billDate"></param>
        /// <param name="totalAmount"></param>
        /// <param name="billDesc">订单描述</param>
        /// <param name="returnUrl">同步回调url</param>
        /// <param name="notifyUrl">异步回调url</param>
        [OperationContract]
        PosC2BResponse GetQrcode(string msgSrc, string key, string mid, string tid, string billNo,
            System.DateTime billDate, int totalAmount, string billDesc, string notifyUrl,string returnUrl);


        /// <summary>
        /// 刷卡交易退款
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract(Name = "RefundByModel")]
        PosC2BResponse Refund(string key, PosC2BRequest request);


        /// <summary>
        /// 刷卡交易退款
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        PosC2BResponse Refund(string msgSrc, string key, string mid, string tid, string billNo,
            System.DateTime billDate, int refundAmount, string refundDesc);

        /// <summary>
        /// 查询交易
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract(Name = "QueryByModel")]
        PosC2BResponse Query(string key, PosC2BRequest request);

        [OperationContract]
        PosC2BResponse Query(string msgSrc, string key, string mid, string tid, string billNo, System.DateTime billDate);
    }

    /// <summary>
    /// Values are numbered from 0 in declaration order, so Callback is the value of an unset field,
    /// and inserting a member shifts every later value.
    /// </summary>
    public enum PosC2BCallbackPageType
    {
        Callback,
        Notify,
        Return,
        PayCallback,
        OLD_POS
    }
}

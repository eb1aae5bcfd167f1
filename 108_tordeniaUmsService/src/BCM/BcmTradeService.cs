using System.Security.Cryptography;
using System.Xml.Serialization;
using tordenia.Util;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Encodings;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Security;
using System.ServiceModel;

namespace tordenia.UmsService.BCM
{
    /// <summary>
    /// Only members marked [OperationContract] are exposed. The two Query overloads at the end lack
    /// it, so they are reachable only by direct calls, which is also why they can share a name
    /// without an explicit Name. The exposed operations all have distinct method names, such as
    /// BcmC2BPay and BcmC2BPayAfter, so none need a Name either. BcmC2BPay and BcmB2CPay take
    /// areaId and merCertId after notifyUrl, and all of these are strings, so a shifted positional
    /// argument compiles unnoticed. Amounts are decimals in every pay operation.
    /// </summary>
    [ServiceContract]
    public interface BcmTradeService
    {
        /// <summary>
        /// A void return does not make an operation one-way. Without IsOneWay, the caller still
        /// waits for the reply and still receives faults.
        /// </summary>
        [OperationContract]
        void Test(string data);

        /// <summary>
        /// 生成微信扫码支付二维码Url。
        /// </summary>
        /// <param name="appId">应用App ID。</param>
        /// <param name="merPtcId">财务公司商户内部ID</param>
        /// <param name="notifyUrl">异步通知URL。</param>
        /// <param name="payMerTranNo">订单号</param>
        /// <param name="amount">订单金额</param>
        /// <param name="tranContent">交易内容</param>
        /// <param name="privateKey">私钥。</param>
        /// <returns>扫码支付的响应内容。</returns>
        [OperationContract]
        BcmPayResponse BcmMpngPay(string appId, string merPtcId, string notifyUrl, string payMerTranNo,
            decimal amount, string tranContent,
            string privateKey);

        /// <summary>
        /// 被扫分通道C2B支付
        /// </summary>
        /// <param name="bcmC2BPayRequest">实体</param>
        /// <param name="areaId">财务公司代码</param>
        /// <param name="merCertId">某证书内部ID</param>
        /// <returns>被扫支付的响应内容</returns>
        [OperationContract]
        BcmC2BPayResponse BcmC2BPayAfter(BcmC2BPayRequest bcmC2BPayRequest, string areaId, string merCertId);
        /// <summary>
        /// 被扫C2B（新:按实际的商户证书Id做匹配）
        /// </summary>
        /// <param name="payMerTranNo">订单号</param>
        /// <param name="amount">订单金额</param>
        /// <param name="tranContent">交易内容</param>
        /// <param name="merMemo">备注</param>
        /// <param name="notifyUrl">异步通知URL</param>
        /// <param name="scanTool">工具体系</param>
        /// <returns>被扫支付的响应内容。</returns>
        [OperationContract]
        BcmC2BPayResponse BcmC2BPay(string payMerTranNo, decimal amount, string tranContent,
            string merMemo, string notifyUrl, string areaId, string merCertId, ClientSystem scanTool);

        /// <summary>
        /// 被扫分通道B2C支付
        /// </summary>
        /// <param name="bcmB2CPayRequest">实体</param>
        /// <param name="areaId">财务公司代码</param>
        /// <param name="merCertId">某证书内部ID</param>
        /// <returns>被扫支付的响应内容</returns>
        [OperationContract]
        BcmB2CPayResponse BcmB2CPayAfter(BcmB2CPayRequest bcmB2CPayRequest, string areaId, string merCertId);

        /// <param name="payMerTranNo">订单号</param>
        /// <param name="amount">订单金额</param>
        /// <param name="tranContent">交易内容</param>
        /// <param name="merMemo">备注</param>
        /// <param name="scanCodeText">付款码内容</param>
        /// <param name="ip"></param>
        /// <param name="notifyUrl">异步通知URL</param>
        /// <param name="areaId">财务公司代码</param>
        /// <param name="merCertId">某证书内部ID</param>
        /// <returns></returns>
        [OperationContract]
        BcmB2CPayResponse BcmB2CPay(string payMerTranNo, decimal amount, string tranContent,
            string merMemo, string scanCodeText,string ip, string notifyUrl, string areaId, string merCertId);

        /// <summary>
        /// 查询聚合支付订单状态。
        /// </summary>
        /// <param name="appId">应用App ID。</param>
        /// <param name="merPtcId">财务公司商户内部ID</param>
        /// <param name="sysOrderNo">系统订单号</param>
        /// <param name="privateKey">私钥。</param>
        /// <returns>聚合支付订单查询的响应内容。</returns>
        [OperationContract]
        BcmMpngPayQueryResponse BcmMpngPayQuery(string appId, string merPtcId, string sysOrderNo, string privateKey);

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        BcmPayQueryResponse Query(BcmPayQueryRequest request, string areaId, string merctId);

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="tranType"></param>
        /// <param name="merTranNo"></param>
        /// <returns></returns>
        BcmPayQueryResponse Query(string tranType, string merTranNo, string areaId, string merctId);

    }
}

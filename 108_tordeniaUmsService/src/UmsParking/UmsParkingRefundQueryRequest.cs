/*
 * Holds the data for a query about one parking refund, by the merchant's refund id, the UnionPay
 * refund id, or both. Every constructor chains to UmsParkingGetRequest, so the timestamp is always
 * set when the object is built. OutTradeNo is written to the JSON key "orderId", not "outTradeNo",
 * because the DataMember name takes precedence over the property name.
 */
using tordenia.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsParking
{
    /// <summary>
    /// 银商停车退款交易查询请求参数类型类。
    /// </summary>
    [Serializable]
    [DataContract]
    public class UmsParkingRefundQueryRequest : UmsParkingGetRequest
    {
        /// <summary>
        /// 获取或设置商户的退款ID。
        /// </summary>
        [DataMember(Name = "orderId")]
        public string OutTradeNo { get; set; }

        /// <summary>
        /// 获取或设置银商退款ID。
        /// </summary>
        [DataMember(Name = "upRefundId")]
        public string UpRefundId { get; set; }

        /// <summary>
        /// 初始化<see cref="UmsParkingRefundQueryRequest"/>类的新实例。
        /// </summary>
        public UmsParkingRefundQueryRequest()
        { }

        /// <summary>
        /// 用 appId 初始化<see cref="UmsParkingRefundQueryRequest"/>类的新实例。
        /// </summary>
        /// <param name="appId">[in]用户的appId。</param>
        public UmsParkingRefundQueryRequest(string appId)
            : base(appId)
        { }

        /// <summary>
        /// 初始化<see cref="UmsParkingRefundQueryRequest"/>类的新实例。
        /// </summary>
        /// <param name="appId">[in]用户的appId。</param>
        /// <param name="outTradeNo">[in]商户的退款ID。</param>
        /// <param name="upRefundId">[in]银商退款ID。</param>
        public UmsParkingRefundQueryRequest(string appId, string outTradeNo, string upRefundId)
            : base(appId)
        {
            // Either id may be null. Nothing here checks that at least one id is set before the
            // request is sent.
            this.OutTradeNo = outTradeNo;
            this.UpRefundId = upRefundId;
        }
    }
}

/*
 * Response to an ICBC refund: the business data as a nested ICBCRefundResponseData object, plus
 * the signature string.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.ICBC
{
    /// <summary>
    /// Sign is kept as received, and nothing here verifies it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ICBCRefundResponse
    {
        /// <summary>
        /// 具体业务数据
        /// </summary>
        [DataMember(Name = "response_biz_content")]
        public ICBCRefundResponseData ResponseBizContent { get; set; }

        /// <summary>
        /// 建行产生的订单签名
        /// </summary>
        [DataMember(Name = "sign")]
        public string Sign { get; set; }
    }
}

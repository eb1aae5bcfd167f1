/*
 * Three reply envelopes for pay and status calls. Each pairs a typed business payload under
 * response_biz_content with a sign string, and the DataMember names map those wire keys onto the
 * properties.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.ICBC
{
    /// <summary>
    /// 工行被扫支付应答: business data and sign, as ICBCRefundResponse
    /// </summary>
    [Serializable]
    [DataContract]
    public class ICBCB2CPayResponse
    {
        /// <summary>
        /// The payload type differs per envelope, and the wire key stays the same.
        /// </summary>
        [DataMember(Name = "response_biz_content")]
        public ICBCB2CPayResponseData ResponseBizContent { get; set; }

        [DataMember(Name = "sign")]
        public string Sign { get; set; }
    }

    /// <summary>
    /// 工行主扫支付应答
    /// </summary>
    [Serializable]
    [DataContract]
    public class ICBCC2BPayResponse
    {
        [DataMember(Name = "response_biz_content")]
        public ICBCC2BPayResponseData ResponseBizContent { get; set; }

        [DataMember(Name = "sign")]
        public string Sign { get; set; }
    }

    /// <summary>
    /// 工行支付状态查询应答
    /// </summary>
    [Serializable]
    [DataContract]
    public class ICBCPaystatusQueryResponse
    {
        [DataMember(Name = "response_biz_content")]
        public ICBCPaystatusQueryResponseData ResponseBizContent { get; set; }

        [DataMember(Name = "sign")]
        public string Sign { get; set; }
    }
}

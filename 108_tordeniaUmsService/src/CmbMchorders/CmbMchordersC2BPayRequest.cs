using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.CmbMchorders
{
    /// <summary>
    /// 招行收款码申请请求 (header fields from CmbMchordersRequest)
    /// </summary>
    [Serializable]
    [DataContract]
    public class CmbMchordersC2BPayRequest : CmbMchordersRequest
    {
        [DataMember(Name = "notifyUrl")]
        public string NotifyUrl { get; set; }

        [DataMember(Name = "txnAmt")]
        public string TxnAmt { get; set; }

        [DataMember(Name = "body")]
        public string Body { get; set; }
    }

    /// <summary>
    /// 招行收款码申请应答 (named as a known type only; the reply is read as CmbMchordersResponse)
    /// </summary>
    [Serializable]
    [DataContract]
    public class CmbMchordersC2BPayResponse : CmbMchordersResponse
    {
    }
}

/*
 * Carries the AllinPay refund reply, with each property mapped to the lowercase field name in its
 * DataMember. Every field, including fee and fintime, is typed as string, so no numeric or date
 * parsing happens during deserialization.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.AllinPay
{
    /// <summary>
    /// 通联退款应答实体
    /// </summary>
    [Serializable, DataContract]
    public class AllinPayRefundResponse
    {
        [DataMember(Name = "retcode")]
        public string Retcode { get; set; }

        [DataMember(Name = "retmsg")]
        public string Retmsg { get; set; }

        [DataMember(Name = "cusid")]
        public string Cusid { get; set; }

        [DataMember(Name = "appid")]
        public string Appid { get; set; }

        [DataMember(Name = "trxid")]
        public string Trxid { get; set; }

        [DataMember(Name = "reqsn")]
        public string Reqsn { get; set; }

        [DataMember(Name = "trxstatus")]
        public string Trxstatus { get; set; }

        [DataMember(Name = "fintime")]
        public string Fintime { get; set; }

        [DataMember(Name = "errmsg")]
        public string Errmsg { get; set; }

        [DataMember(Name = "fee")]
        public string Fee { get; set; }

        [DataMember(Name = "trxcode")]
        public string Trxcode { get; set; }

        [DataMember(Name = "randomstr")]
        public string Randomstr { get; set; }

        [DataMember(Name = "chnltrxid")]
        public string Chnltrxid { get; set; }

        [DataMember(Name = "sign")]
        public string Sign { get; set; }

        public AllinPayRefundResponse() { }

        /// <summary>
        /// Fills only Retcode and Retmsg, leaving every other field, Sign included, null. The
        /// parameterless constructor is the one a serializer uses to build a reply from data.
        /// </summary>
        public AllinPayRefundResponse(string respCode, string respMsg)
        {
            this.Retcode = respCode;
            this.Retmsg = respMsg;
        }
    }
}

/*
 * Data contracts for requests sent to the Abc service: a base request with partnerId, and a refund
 * request that adds seqNo and orgSeqNo. Every member is marked IsRequired, so a data-contract
 * deserializer rejects input that lacks any of them.
 */
using System.Runtime.Serialization;

namespace tordenia.UmsService.Abc
{
    [System.Serializable]
    [DataContract]
    public class AbcRequest
    {
        /// <summary>
        /// When built through this constructor, partnerId starts as an empty string instead of
        /// null.
        /// </summary>
        public AbcRequest()
        {
            partnerId = "";
        }
       
        private string mpartnerId;

        [DataMember(IsRequired = true)]
        public string partnerId
        {
            get { return mpartnerId; }
            set { mpartnerId = value; }
        }
    }

    [System.Serializable]
    [DataContract]
    public class AbcRefundRequest : AbcRequest
    {
        /// <summary>
        /// The base constructor runs first, so partnerId is already empty before this assigns it
        /// again.
        /// </summary>
        public AbcRefundRequest()
        {
            partnerId = "";
            seqNo = "";
            orgSeqNo = "orgSeqNo";
        }
       
        private string mseqNo;
        private string morgSeqNo;

        [DataMember(IsRequired = true)]
        public string seqNo
        {
            get { return mseqNo; }
            set { mseqNo = value; }
        }

        [DataMember(IsRequired = true)]
        public string orgSeqNo
        {
            get { return morgSeqNo; }
            set { morgSeqNo = value; }
        }
    }
}

/*
 * Carries the two sequence numbers of a refund to the bank; Refund in AbcTradeBusiness serializes
 * it to JSON, signs it and posts it.
 */
namespace tordenia.UmsService.Abc
{
    using System;
    using System.Runtime.Serialization;

    [DataContract, Serializable]
    public class AbcRefundRequest : AbcRequest
    {
        private string m_seqNo;
        private string m_orgSeqNo;

        /// <summary>
        /// Sets every string this class owns plus the base partnerId, so a new instance serializes
        /// with no null member even if the caller fills only some fields.
        /// </summary>
        public AbcRefundRequest()
        {
            base.partnerId = "";
            this.seqNo = "";
            this.orgSeqNo = "orgSeqNo";
        }

        [DataMember(IsRequired=true)]
        public string seqNo
        {
            get
            {
                return this.m_seqNo;
            }
            set
            {
                this.m_seqNo = value;
            }
        }

        [DataMember(IsRequired=true)]
        public string orgSeqNo
        {
            get
            {
                return this.m_orgSeqNo;
            }
            set
            {
                this.m_orgSeqNo = value;
            }
        }
    }
}

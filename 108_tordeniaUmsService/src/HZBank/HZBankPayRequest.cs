/*
 * Builds a pay request for HZBank on top of the shared HZBankRequest fields, adding merchant
 * names, order body, amount and user id under their DataMember keys. The constructor presets the
 * fixed protocol values, so a caller only fills the order-specific fields before serializing.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.HZBank
{
    [DataContract]
    [Serializable]
    public class HZBankPayRequest : HZBankRequest
    {
        private string signMethod;
        [DataMember(Name = "signMethod")]
        public string SignMethod
        {
            get { return signMethod; }
            set { signMethod = value; }
        }

        private string merName;
        [DataMember(Name = "merName")]
        public string MerName
        {
            get { return merName; }
            set { merName = value; }
        }

        private string secMerName;
        [DataMember(Name = "secMerName")]
        public string SecMerName
        {
            get { return secMerName; }
            set { secMerName = value; }
        }

        private string txnOrderBody;
        [DataMember(Name = "txnOrderBody")]
        public string TxnOrderBody
        {
            get { return txnOrderBody; }
            set { txnOrderBody = value; }
        }

        /// <summary>
        /// The amount is a string, so its format is set by whoever assigns it.
        /// </summary>
        private string txnAmt;
        [DataMember(Name = "txnAmt")]
        public string TxnAmt
        {
            get { return txnAmt; }
            set { txnAmt = value; }
        }

        private string txnUserId;
        [DataMember(Name = "txnUserId")]
        public string TxnUserId
        {
            get { return txnUserId; }
            set { txnUserId = value; }
        }

        /// <summary>
        /// TxnType, TxnSubType, AesWay and CertId are inherited and are set here together with
        /// SignMethod. Each keeps a normal setter and can be overwritten after construction.
        /// </summary>
        public HZBankPayRequest()
        {
            TxnType = "1000";
            TxnSubType = "100008";
            AesWay = "04";
            SignMethod = "01";
            CertId = "17010100001";
        }
    }
}

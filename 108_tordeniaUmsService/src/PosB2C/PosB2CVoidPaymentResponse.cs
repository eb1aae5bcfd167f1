/*
 * Void-payment reply for POS B2C that adds transaction time and date, settlement date, retrieval
 * reference number, actual amount and third-party name to the common reply fields.
 */
namespace tordenia.UmsService.PosB2C
{
    using System.Runtime.Serialization;

    [DataContract]
    public class PosB2CVoidPaymentResponse : PosB2CResponse
    {
        /// <summary>
        /// Dates and times are kept as the strings received and are not parsed here.
        /// </summary>
        private string transactionTime;
        private string transactionDate;
        private string settlementDate;
        private string retrievalRefNum;
        /// <summary>
        /// This field is an int, so a reply that omits actualTransactionAmount reads as 0, the same
        /// as a real zero amount. The string members read as null when absent.
        /// </summary>
        private int actualTransactionAmount;
        private string thirdPartyName;

        [DataMember(Name="transactionTime")]
        public string TransactionTime
        {
            get { return this.transactionTime; }
            set { this.transactionTime = value; }
        }

        [DataMember(Name="transactionDate")]
        public string TransactionDate
        {
            get { return this.transactionDate; }
            set { this.transactionDate = value; }
        }

        [DataMember(Name="settlementDate")]
        public string SettlementDate
        {
            get { return this.settlementDate; }
            set { this.settlementDate = value; }
        }

        [DataMember(Name="retrievalRefNum")]
        public string RetrievalRefNum
        {
            get { return this.retrievalRefNum; }
            set { this.retrievalRefNum = value; }
        }

        [DataMember(Name="actualTransactionAmount")]
        public int ActualTransactionAmount
        {
            get { return this.actualTransactionAmount; }
            set { this.actualTransactionAmount = value; }
        }

        [DataMember(Name="thirdPartyName")]
        public string ThirdPartyName
        {
            get { return this.thirdPartyName; }
            set { this.thirdPartyName = value; }
        }
    }
}

/*
 * Void-payment reply that adds the RECALL field to the common CCB B2C reply fields.
 */
namespace tordenia.UmsService.Ccb
{
    using System.Runtime.Serialization;

    [DataContract]
    public class CcbB2CVoidPaymentResponse : CcbB2CResponse
    {
        private string recall;

        [DataMember(Name="RECALL")]
        public string Recall
        {
            get { return this.recall; }
            set { this.recall = value; }
        }
    }
}

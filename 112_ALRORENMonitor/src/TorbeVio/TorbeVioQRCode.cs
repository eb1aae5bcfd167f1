/*
 * Data contract for a QR code payload holding a card number, an expiry date and a text field.
 */
using System;
using System.Runtime.Serialization;

namespace ALROREN.Monitor.TorbeVio
{
    [DataContract]
    public class TorbeVioQRCode
    {
        private string cardNo;
        private DateTime expireDate;
        private string companyNo;

        /// <summary>
        /// Explicit contract names keep the serialized names fixed even if the properties are
        /// renamed.
        /// </summary>
        [DataMember(Name = "CardNo")] 
        public string CardNo
        {
            get { return cardNo;}
            set { cardNo = value;}
        }

        [DataMember(Name = "ExpireDate")] 
        public DateTime ExpireDate
        {
            get { return expireDate;}
            set { expireDate = value;}
        }

        /// <summary>
        /// This DataMember uses the property name "TextExt" as its contract name.
        /// </summary>
        [DataMember]
        public string TextExt
        {
            // The value is stored in the companyNo field.
            get { return companyNo; }
            set { companyNo = value; }
        }
    }
}

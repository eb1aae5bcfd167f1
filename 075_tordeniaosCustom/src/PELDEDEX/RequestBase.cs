/*
 * Common request envelope with park id, nonce, signature and timestamp, all required and always
 * emitted; RequestBusiness extends it.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.PELDEDEX
{
    [Serializable]
    [DataContract]
    public class RequestBase
    {
        [DataMember(Name = "parkingId", IsRequired = true, EmitDefaultValue = true)]
        public string ParkingId { get; set; }
        [DataMember(Name = "nonce", IsRequired = true, EmitDefaultValue = true)]
        public string Nonce { get; set; }
        [DataMember(Name = "signature", IsRequired = true, EmitDefaultValue = true)]

        public string Signature { get; set; }
        /// <summary>
        /// Timestamp is a long, so it is written as 0 when never set, since EmitDefaultValue is
        /// true.
        /// </summary>
        [DataMember(Name = "timestamp", IsRequired = true, EmitDefaultValue = true)]

        public long Timestamp { get; set; }
    }
}

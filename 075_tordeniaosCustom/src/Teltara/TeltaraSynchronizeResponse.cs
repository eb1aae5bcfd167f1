/*
 * Data contract for a synchronize message. Each property maps to the JSON member named in its
 * DataMember. Data is a plain string, so its contents must be parsed in a separate step.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Teltara
{
    [DataContract]
    public class TeltaraSynchronizeResponse
    {
        [DataMember(Name = "version")]
        public string Version { get; set; }

        [DataMember(Name = "messageType")]
        public string MessageType { get; set; }

        [DataMember(Name = "data")]
        public string Data { get; set; }

        [DataMember(Name = "merchantCode")]
        public string MerchantCode { get; set; }

        [DataMember(Name = "timestamp")]
        public DateTime Timestamp { get; set; }

        [DataMember(Name = "sign")]
        public string Sign { get; set; }

        [DataMember(Name = "parkId")]
        public string ParkId { get; set; }
        
    }
}

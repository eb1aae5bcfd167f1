/*
 * Carries a vehicle's in-parking details for serialization under the names given in each
 * DataMember: a recognized plate and a separate plate value, the entry time as a long, and the
 * car's brand, color and size.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.CyveLia.InOut
{
    [DataContract]
    public class InParkingAdjustInfo
    {
        [DataMember(Name = "merchantId")]
        public String MerchantId { get; set; }
        [DataMember(Name = "recognizeCarLicense")]
        public string RecognizeCarLicense { get; set; }
        [DataMember(Name = "carLicense")]
        public string CarLicense { get; set; }
        [DataMember(Name = "inTime")]
        public long InTime { get; set; }
        [DataMember(Name = "carBrand")]
        public string CarBrand { get; set; }
        [DataMember(Name = "carColor")]
        public string CarColor { get; set; }
        [DataMember(Name = "carSize")]
        public int CarSize { get; set; }
        public InParkingAdjustInfo() { }
    }
}

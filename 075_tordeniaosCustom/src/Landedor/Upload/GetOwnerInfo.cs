/*
 * Data contract for an owner-information upload with seven members: mchId, ts as a long,
 * parkingId, carNo, custName, phone and propertyName, each serialized as a data member under its
 * property name.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.os.Custom.Landedor.Upload
{
    [DataContract]
    public class GetOwnerInfo
    {
        [DataMember]
        public String mchId { get; set; }

        [DataMember]
        public long ts { get; set; }

        [DataMember]
        public String parkingId { get; set; }

        [DataMember]
        public String carNo { get; set; }

        [DataMember]
        public String custName { get; set; }

        [DataMember]
        public String phone { get; set; }

        [DataMember]
        public String propertyName { get; set; }
    }
}

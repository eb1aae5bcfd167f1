/*
 * Carries a fee query reply for the data contract serializer. The constructor seeds every member,
 * so required fields are written with a value even if never assigned later, with 1 for
 * due_datetime and a fixed placeholder timestamp for in_time.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.PELDEDEX
{
    [Serializable, DataContract]
    public class MQResponseFeeQuery : MQResponseBase
    {
        public MQResponseFeeQuery()
        {
            this.car_park_id = "";
            this.request_id = "";
            this.in_time = "1971-01-01 00:00:01";
            this.license_plate_number = "";
            this.channel_id = "";
            this.amount_total = 0;
            this.amount_received_history = 0;
            this.due_datetime = 1;
            this.image_url = "";
        }
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string in_time { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string channel_id { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string license_plate_number { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int amount_total { get; set; }


        /// <summary>
        /// With EmitDefaultValue false, the 0 seeded here is left out of the output.
        /// license_plate_number, seeded with an empty string rather than null, is still written,
        /// and billId stays null and is dropped unless it is set.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int amount_received_history { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int due_datetime { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string image_url { get; set; }
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string billId { get; set; }

    }
}

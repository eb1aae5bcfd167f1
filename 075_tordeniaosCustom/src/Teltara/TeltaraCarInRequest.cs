/*
 * Data contract for a vehicle entry record: plate, vehicle type, entry id and photo as strings,
 * plus entryTime as a long; every member is optional when read.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Teltara
{
    [DataContract]
    public class TeltaraCarInRequest
    {
        [DataMember(Name = "plateNo")]
        public string PlateNo { get; set; }

        [DataMember(Name = "vehicleType")]
        public string VehicleType { get; set; }

        [DataMember(Name = "entryId")]
        public string EntryId { get; set; }

        [DataMember(Name = "entryTime")]
        public long EntryTime { get; set; }

        [DataMember(Name = "entryPhoto")]
        public string EntryPhoto { get; set; }
    }
}

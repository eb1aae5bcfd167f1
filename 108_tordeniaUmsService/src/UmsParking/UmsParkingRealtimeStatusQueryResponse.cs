/*
 * Extends UmsParkingResponse2 with a data member carrying the realtime status payload, which stays
 * null until it is set or deserialized.
 */
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsParking
{
    [DataContract]
    public class UmsParkingRealtimeStatusQueryResponse : UmsParkingResponse2
    {
        private UmsParkingRealtimeStatusQueryResponseData data;
        [DataMember(Name = "data")]
        public UmsParkingRealtimeStatusQueryResponseData Data
        {
            get { return data; }
            set { data = value; }
        }
    }
}

using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia.Parking
{
    /// <summary>
    /// The reply to a parking passage upload (addEvent): the event id the platform gives it, under the wire name of
    /// BaseAddEventResult's; the upload counts as done only when it is not empty.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ParkingAddEventDataResult
    {
        [DataMember(Name = "eventId", IsRequired = false, EmitDefaultValue = true)]
        public string EventId { get; set; }
    }
}

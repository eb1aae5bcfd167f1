/*
 * Data contract pairing a required deviceId with an optional gis value; gis is left out of the
 * output when null because EmitDefaultValue is false.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia.Entrance
{
    [Serializable]
    [DataContract]
    public class EntranceUpdateHeartData
    {
        [DataMember(Name = "deviceId", IsRequired = true, EmitDefaultValue = true)]
        public string deviceId;

        [DataMember(Name = "gis", IsRequired = false, EmitDefaultValue = false)]
        public GisWithFloorModel gis;
    }
}

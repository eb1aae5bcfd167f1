/*
 * Data contract for a parking entry event. deviceId, channel, entranceCode, triggerTime and
 * eventCode are required and always written. The other members are optional and are dropped from
 * output when they hold their default, which is null for strings and 0 for ints. The members are
 * public fields rather than properties, and the serializer reads and writes them directly.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia.Parking
{
    [System.Serializable]
    [DataContract()]
    public class ParkingAddEventData
    {
        [DataMember(Name = "deviceId", IsRequired = true, EmitDefaultValue = true)]
        public string deviceId;
        [DataMember(Name = "channel", IsRequired = true, EmitDefaultValue = true)]
        public int channel;
        [DataMember(Name = "entranceCode", IsRequired = true, EmitDefaultValue = true)]
        public string entranceCode;
        [DataMember(Name = "plateNo", IsRequired = false, EmitDefaultValue = false)]
        public string plateNo;
        /// <summary>
        /// Default values are omitted, so a plateCode, carType, accessType, carTypeCode or
        /// similarity of 0 produces no key at all. A reader cannot tell 0 apart from unset.
        /// </summary>
        [DataMember(Name = "plateCode", IsRequired = false, EmitDefaultValue = false)]
        public int plateCode;
        [DataMember(Name = "plateColor", IsRequired = false, EmitDefaultValue = false)]
        public string plateColor;
        [DataMember(Name = "carType", IsRequired = false, EmitDefaultValue = false)]
        public int carType;
        [DataMember(Name = "triggerTime", IsRequired = true, EmitDefaultValue = true)]
        public string triggerTime;
        [DataMember(Name = "eventCode", IsRequired = true, EmitDefaultValue = true)]
        public int eventCode;
        [DataMember(Name = "accessType", IsRequired = false, EmitDefaultValue = false)]
        public int accessType;
        [DataMember(Name = "carTypeCode", IsRequired = false, EmitDefaultValue = false)]
        public int carTypeCode;
        [DataMember(Name = "similarity", IsRequired = false, EmitDefaultValue = false)]
        public int similarity;
        [DataMember(Name = "note", IsRequired = false, EmitDefaultValue = false)]
        public string note;
        /// <summary>
        /// The wire names are lowercase eventPic and platePic, while the fields themselves are
        /// capitalized.
        /// </summary>
        [DataMember(Name = "eventPic", IsRequired = false, EmitDefaultValue = false)]
        public string EventPic;
        [DataMember(Name = "platePic", IsRequired = false, EmitDefaultValue = false)]
        public string PlatePic;
    }
}

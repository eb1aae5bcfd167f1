/*
 * Describes a snap event record: the device and channel, the trigger time, the event code, a
 * similarity score, and picture and feature strings. Each DataMember uses the attribute defaults,
 * so every member is serialized, including nulls, zero and false.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace tordenia.os.Custom.RalraVia.Snap
{
    [Serializable]
    [DataContract]
    public class SnapAddEventData
    {
        [DataMember(Name = "deviceId")]
        public string deviceId { get; set; }

        [DataMember(Name = "channel")]
        public int channel { get; set; }

        /// <summary>
        /// triggerTime is kept as a plain string. Its format is not checked here.
        /// </summary>
        [DataMember(Name = "triggerTime")]
        public string triggerTime { get; set; }

        [DataMember(Name = "eventCode")]
        public int eventCode { get; set; }

        /// <summary>
        /// similarity is a decimal, which keeps the received digits exactly instead of rounding
        /// them to the nearest binary value.
        /// </summary>
        [DataMember(Name = "similarity")]
        public decimal similarity { get; set; }

        [DataMember(Name = "note")]
        public string note { get; set; }

        [DataMember(Name = "notify")]
        public bool notify { get; set; }

        [DataMember(Name = "feature")]
        public string feature { get; set; }

        [DataMember(Name = "scene")]
        public bool scene { get; set; }

        [DataMember(Name = "personCode")]
        public string personCode { get; set; }

        [DataMember(Name = "prepersonId")]
        public string prepersonId { get; set; }

        [DataMember(Name = "eventPic")]
        public string eventPic { get; set; }

        [DataMember(Name = "scenePic")]
        public string scenePic { get; set; }

    }
}

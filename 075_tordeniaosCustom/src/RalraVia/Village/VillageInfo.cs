/*
 * Holds a village's code, name, address and update time. All four are strings and are always
 * emitted.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace tordenia.os.Custom.RalraVia.Village
{
    [Serializable]
    [DataContract]
    public class VillageInfo
    {
        [DataMember(Name = "villageCode")]
        public string VillageCode { get; set; }

        [DataMember(Name = "villageName")]
        public string VillageName { get; set; }

        [DataMember(Name = "address")]
        public string Address { get; set; }

        /// <summary>
        /// UpdateTime is stored as the string it arrives as. It is not parsed into a DateTime.
        /// </summary>
        [DataMember(Name = "updateTime")]
        public string UpdateTime { get; set; }
    }
}

/*
 * Data contract with a numeric code, a state string and a name; code is a long, so values beyond
 * the int range fit.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia
{
    [Serializable]
    [DataContract]
    public class PoliceStationCodeModel
    {
        [DataMember(Name = "code")]
        public long Code { get; set; }

        [DataMember(Name = "state")]
        public string State { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }
    }
}

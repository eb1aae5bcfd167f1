/*
 * Wraps one PoliceStationInfoModel under the key "policeStationInfo". The member is private, but
 * its DataMember attribute still makes the serializer read and write it.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia
{
    [DataContract]
    [Serializable]
    public class GetPoliceStationInfoResult
    {
        [DataMember(Name = "policeStationInfo")]
        private PoliceStationInfoModel policeStationInfo;
    }
}

/*
 * Holds the reply for a police-station code lookup: a list of station code entries under the key
 * "policeStation" and an area code under "districtCode". DistrictCode is a public field, not a
 * property, and is still serialized because it carries DataMember.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia
{
    [DataContract]
    [Serializable]
    public class GetPoliceStationCodeResult
    {
        /// <summary>
        /// Starts as null, so a reply without the "policeStation" key leaves PoliceStation null
        /// rather than an empty list.
        /// </summary>
        private List<PoliceStationCodeModel> policeStationCode;

        /// <summary>
        /// 派出所编码
        /// </summary>
        [DataMember(Name = "policeStation")]
        public List<PoliceStationCodeModel> PoliceStation 
        {
            get { return policeStationCode; }
            set { policeStationCode = value; }
        }
        /// <summary>
        /// 区域编码
        /// </summary>
        [DataMember(Name = "districtCode")]
        public long DistrictCode;
    }
}

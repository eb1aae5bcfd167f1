/*
 * Describes one house entry in a village house listing.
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
    public class HouseInfo
    {
        [DataMember(Name = "houseCode")]
        public string HouseCode { get; set; }

        /// <summary>
        /// Floor is an int here, while the request field in GetVillageHouseData is a string.
        /// </summary>
        [DataMember(Name = "floor")]
        public int Floor { get; set; }

        [DataMember(Name = "houseNo")]
        public string HouseNo { get; set; }

        /// <summary>
        /// Label and purpose each come as a pair: an int code and its text, carried as separate
        /// fields with no check that the two match.
        /// </summary>
        [DataMember(Name = "houseLabelCode")]
        public int HouseLabelCode { get; set; }

        [DataMember(Name = "houseLabel")]
        public string HouseLabel { get; set; }

        [DataMember(Name = "housePurposeCode")]
        public int HousePurposeCode { get; set; }

        [DataMember(Name = "housePurpose")]
        public string HousePurpose { get; set; }

        [DataMember(Name = "note")]
        public string Note { get; set; }
    }
}

/*
 * Holds one page of buildings for a village, identified by villageCode. The paging members come
 * from PageResult.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace tordenia.os.Custom.RalraVia.Village
{
    [Serializable]
    [DataContract]
    public class GetVillageBuildingResult : PageResult
    {
        [DataMember(Name = "villageCode")]
        public string VillageCode { get; set; }
       
        [DataMember(Name = "buildingList")]
        public List<BuildingInfo> BuildingList { get; set; }
    }
}

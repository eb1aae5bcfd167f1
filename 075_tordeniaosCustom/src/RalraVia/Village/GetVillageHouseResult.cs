/*
 * Paged result for one building, adding BuildingCode and a HouseInfo list to PageResult. Both
 * start null and, under the default DataMember settings, are written as null rather than omitted.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia.Village
{
    [System.Serializable]
    [DataContract()]
    public class GetVillageHouseResult : PageResult
    {
        private string buildingCode;
        [DataMember(Name = "buildingCode")]
        public string BuildingCode
        {
            get { return buildingCode; }
            set { buildingCode = value; }
        }

        private List<HouseInfo> houseList;


        [DataMember(Name = "houseList")]
        public List<HouseInfo> HouseList
        {
            get { return houseList; }
            set { houseList = value; }
        }
    }

}

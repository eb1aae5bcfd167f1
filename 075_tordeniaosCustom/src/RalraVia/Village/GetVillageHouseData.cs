/*
 * Forms a paged request for the houses in one building. All four members are always serialized, so
 * an unset Page or PageSize goes out as 0.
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
    public class GetVillageHouseData
    {

        /// <summary>
        /// 楼栋编码
        /// </summary>
        [DataMember(Name = "buildingCode")]
        public string BuildingCode { get; set; }

        /// <summary>
        /// 页大小
        /// </summary>
        [DataMember(Name = "pageSize")]
        public int PageSize { get; set; }

        /// <summary>
        /// 页码
        /// </summary>
        [DataMember(Name = "page")]
        public int Page { get; set; }


        /// <summary>
        /// 楼层（可传多个）
        /// </summary>
        [DataMember(Name = "floor")]
        public string Floor { get; set; }

    }
}

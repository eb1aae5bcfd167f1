/*
 * Holds the parameters for a paged query of a compound's buildings: the compound code, the page
 * size, the page number and an optional building number. Page and PageSize are plain ints, so if
 * they are never set they are sent as 0.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia.Village
{
    [DataContract]
    [System.Serializable]
    public class GetVillageBuildingData
    {
        /// <summary>
        /// 小区编码
        /// </summary>
        [DataMember(Name = "villageCode")]
        public string VillageCode { get; set; }
        /// <summary>
        /// 分页数量
        /// </summary>
        [DataMember(Name = "pageSize")]
        public int PageSize { get; set; }

        /// <summary>
        /// 分页数
        /// </summary>
        [DataMember(Name = "page")]
        public int Page { get; set; }
        /// <summary>
        /// 楼栋号
        /// </summary>
        [DataMember(Name = "buildingNo")]
        public string BuildingNo { get; set; }
    }
}

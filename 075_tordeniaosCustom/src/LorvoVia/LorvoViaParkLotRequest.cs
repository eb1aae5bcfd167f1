using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.LorvoVia
{
    /// <summary>
    /// 停车场信息上报 (the class was missing; written from its callers): the park code and its regions' spaces.
    /// </summary>
    [DataContract]
    public class LorvoViaParkLotRequest
    {
        /// <summary>
        /// 停车场编码
        /// </summary>
        [DataMember(Name = "code")]
        public string Code { get; set; }

        /// <summary>
        /// 区域总数
        /// </summary>
        [DataMember(Name = "totalRegion")]
        public int TotalRegion { get; set; }

        /// <summary>
        /// 区域列表
        /// </summary>
        [DataMember(Name = "regionList")]
        public List<ParklotRegionReq> RegionList { get; set; }
    }

    /// <summary>
    /// One region of the park: its total and currently free spaces.
    /// </summary>
    [DataContract]
    public class ParklotRegionReq
    {
        [DataMember(Name = "regionId")]
        public int RegionId { get; set; }

        [DataMember(Name = "regionName")]
        public string RegionName { get; set; }

        [DataMember(Name = "parklotsCode")]
        public string ParklotsCode { get; set; }

        [DataMember(Name = "totalLots")]
        public int TotalLots { get; set; }

        [DataMember(Name = "currentLots")]
        public int CurrentLots { get; set; }
    }
}

/*
 * Describes one building in a residential compound, with its code and number as strings and its
 * floor count and household count as ints. Both counts default to 0 when their keys are absent, so
 * a zero does not show whether the value was sent. The note string stays null if missing.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia.Village
{
    [DataContract]
    [Serializable]
    public class BuildingInfo
    {
        /// <summary>
        /// 楼栋编码
        /// </summary>
        [DataMember(Name = "buildingCode")]
        public string BuildingCode { get; set; }
        /// <summary>
        /// 楼栋号
        /// </summary>
        [DataMember(Name = "buildingNo")]
        public string BuildingNo { get; set; }
        /// <summary>
        /// 楼层总数
        /// </summary>
        [DataMember(Name = "floorTotal")]
        public int FloorTotal { get; set; }
        /// <summary>
        /// 户数
        /// </summary>
        [DataMember(Name = "houseTotal")]
        public int HouseTotal { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember(Name = "note")]
        public string Note { get; set; }
    }
}

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia
{
    /// <summary>
    /// 绑定房屋信息
    /// </summary>
    [Serializable]
    [DataContract]
    public class BindingHouseInfo
    {
        /// <summary>
        /// 所属小区
        /// </summary>
        [DataMember(Name = "villageCode",
            IsRequired = true, EmitDefaultValue = true)]
        public string VillageCode { get; set; }
        /// <summary>
        /// 所属楼栋
        /// </summary>
        [DataMember(Name = "buildingCode",
            IsRequired = true, EmitDefaultValue = true)]
        public string BuildingCode { get; set; }
        /// <summary>
        /// 房屋编码
        /// </summary>
        [DataMember(Name = "houseCode",
            IsRequired = true, EmitDefaultValue = true)]
        public string HouseCode { get; set; }
        /// <summary>
        /// 业主人代码
        /// </summary>
        [DataMember(Name = "houseRelCode",
            IsRequired = false, EmitDefaultValue = false)]
        public string HouseRelCode { get; set; }
        /// <summary>
        /// 按揭方证件
        /// </summary>
        [DataMember(Name = "target",
            IsRequired = false, EmitDefaultValue = false)]
        public List<BindingHouseTarget> Target { get; set; }
    }
}

using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia.Person
{
    /// <summary>
    /// 常驻地数据
    /// </summary>
    [Serializable]
    [DataContract]
    public class PersonResidenceData
    {
        /// <summary>
        /// 常住祥细地值
        /// </summary>
        [DataMember(Name = "address")]
        public string address;
        /// <summary>
        /// 省份
        /// </summary>
        [DataMember(Name = "provinceCode")]
        public Int64 provinceCode;
        /// <summary>
        /// 城市
        /// </summary>
        [DataMember(Name = "cityCode")]
        public Int64 cityCode;
        /// <summary>
        /// 区县
        /// </summary>
        [DataMember(Name = "districtCode")]
        public Int64 districtCode;
        /// <summary>
        /// 街道
        /// </summary>
        [DataMember(Name = "streetCode")]
        public Int64 streetCode;
        /// <summary>
        /// 道路
        /// </summary>
        [DataMember(Name = "roadCode")]
        public string roadCode;
    }
}

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia
{
    /// <summary>
    /// 获取街道码表结果
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class GetStreetCodeResult
    {
        /// <summary>
        /// 区编码
        /// </summary>
        [DataMember(Name = "countyCode")]
        public long CountyCode;
        /// <summary>
        /// 街道列表
        /// </summary>
        [DataMember(Name = "street")]
        public List<BasicCodeModel> Street { get; set; }
    }

    /// <summary>
    /// 获取市码表结果
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class GetCityCodeResult
    {
        /// <summary>
        /// 省编码
        /// </summary>
        [DataMember(Name = "provinceCode")]
        public long ProvinceCode;
        /// <summary>
        /// City列表
        /// </summary>
        [DataMember(Name = "city")]
        public List<BasicCodeModel> City { get; set; }
    }
}

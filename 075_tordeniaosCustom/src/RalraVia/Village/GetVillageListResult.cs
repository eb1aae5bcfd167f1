using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia.Village
{
    /// <summary>
    /// 获取小区列表结果
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class GetVillageListResult : PageResult
    {
        /// <summary>
        /// 小区列表
        /// </summary>
        [DataMember(Name = "villageList")]
        public List<VillageInfo> VillageList { get; set; }
    }

}

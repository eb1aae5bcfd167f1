using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia
{
    /// <summary>
    /// 获取道路字典返回值
    /// </summary>
    [Serializable]
    [DataContract]
    public class GetRoadCodeResult
    {
        /// <summary>
        /// 道路列表
        /// </summary>
        [DataMember(Name = "road")]
        public List<BasicCodeModel> Road { get; set; }
    }
}

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia.Entrance
{
    /// <summary>
    /// 获取出入人员类型结果
    /// </summary>
    [Serializable]
    [DataContract]
    public class EntrancePersonTypeCodeResult
    {
        /// <summary>
        /// 出入人员类型对象
        /// </summary>
        [DataMember(Name = "personType")]
        public List<BasicCodeModel> personType { get; set; }
    }

    /// <summary>
    /// 出入事件类型结果
    /// </summary>
    [Serializable]
    [DataContract]
    public class EntranceEventCodeResult
    {
        /// <summary>
        /// 出入事件类型对象
        /// </summary>
        [DataMember(Name = "event")]
        public List<BasicCodeModel> Event { get; set; }
    }
}

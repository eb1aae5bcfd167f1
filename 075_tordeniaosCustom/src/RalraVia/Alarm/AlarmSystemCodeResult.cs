using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia.Alarm
{
    /// <summary>
    /// 系统代码结果数据
    /// </summary>
    [Serializable]
    [DataContract]
    public class AlarmSystemCodeResult
    {
        /// <summary>
        /// 事件代码
        /// </summary>
        [DataMember(Name = "eventCode")]
        public List<BasicCodeModel> EventCode { get; set; }

    }
}

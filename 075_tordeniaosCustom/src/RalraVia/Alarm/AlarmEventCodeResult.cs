using tordenia.os.Custom.RalraVia.Alarm;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia.Alarm
{
    /// <summary>  
    /// 报警事件编码返回结果
    /// </summary>
    [Serializable]
    [DataContract]
    public class AlarmEventCodeResult
    {        /// <summary>
             /// 报警事件编码
             /// </summary>
        [DataMember(Name = "eventCode")]
        public List<BasicCodeModel> EventCode { get; set; }
    }
}

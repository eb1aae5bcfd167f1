using tordenia.os.Common;
using tordenia.os.Util;
using log4net.Core;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Log
{
    [DataContract]
    public class OperLogModel : ResultData
    {
        /// <summary>
        /// 自增ID
        /// </summary>
        [DataMember]
        public long AutoID { get; set; }
        /// <summary>
        /// 操作人ID
        /// </summary>
        [DataMember]
        public int OperID { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        [DataMember]
        public Nullable<DateTime> OperDateTime { get; set; }
        /// <summary>
        /// 类别大类
        /// </summary>
        [DataMember]
        public string LogID1 { get; set; }
        /// <summary>
        /// 类别小类
        /// </summary>
        [DataMember]
        public int LogID2 { get; set; }
        /// <summary>
        /// 日志描述
        /// </summary>
        [DataMember]
        public string Description { get; set; }
        /// <summary>
        /// 操作结果 0正常1异常
        /// </summary>
        [DataMember]
        public int OperResult { get; set; }
        /// <summary>
        /// 等级
        /// </summary>
        [DataMember]
        public int Level { get; set; }
        /// <summary>
        /// 异常ID
        /// </summary>
        [DataMember]
        public int ErrorID { get; set; }
        /// <summary>
        /// 异常描述
        /// </summary>
        [DataMember]
        public string ErrorDesc { get; set; }
    }
}

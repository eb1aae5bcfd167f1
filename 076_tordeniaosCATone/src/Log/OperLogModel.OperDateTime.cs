using tordenia.os.Common;
using tordenia.os.Util;
using log4net.Core;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Log
{
    public partial class OperLogModel : ResultData
    {
        /// <summary>
        /// 操作时间
        /// </summary>
        [DataMember]
        public Nullable<DateTime> OperDateTime { get; set; }
    }
}

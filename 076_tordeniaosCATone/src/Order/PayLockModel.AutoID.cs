using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.Order
{
    public partial class PayLockModel : ResultData
    {
        /// <summary>
        /// 主键
        /// </summary>
        [DataMember]
        public Int64 AutoID { get; set; }

    }
}

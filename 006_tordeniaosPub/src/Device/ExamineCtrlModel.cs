using System;
using System.Runtime.Serialization;

namespace tordenia.os.Pub.Device
{
    /// <summary>
    /// Inherits every device field, including the runtime handles, which are not sent over WCF.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ExamineCtrlModel : DeviceInfo
    {
        /// <summary>
        /// 控制器类型（0-de 1-en）
        /// </summary>
        [DataMember]
        public int CtrlType { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public string Remark { get; set; }

        /// <summary>
        /// 创建人ID
        /// </summary>
        [DataMember]
        public int? COperID { get; set; }

        /// <summary>
        /// 创建日期
        /// </summary>
        [DataMember]
        public DateTime? CDateTime { get; set; }

        /// <summary>
        /// 修改人ID
        /// </summary>
        [DataMember]
        public int? LMOperID { get; set; }

        /// <summary>
        /// 修改日期
        /// </summary>
        [DataMember]
        public DateTime? LMDateTime { get; set; }
    }
}

using System;

namespace tordenia.os.WSModel
{
    using System.Runtime.Serialization;
    /// <summary>
    /// Result here uses 1 for success and 0 for failure, the reverse of CalreRioResponseStatus
    /// where 0 means success; Money is a Double, not a decimal.
    /// </summary>
    [DataContract]
    [Serializable]
    public class TollInfo
    {
        /// <summary>
        /// 结果 1:成功 0:失败
        /// </summary>
        [DataMember]
        public virtual Int32 Result{ get;set;}

        /// <summary>
        /// 错误信息
        /// </summary>
        [DataMember]
        public virtual String Msg { get; set; }

        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember]
        public virtual String NumberNo { get; set; }

        /// <summary>
        /// 停车费
        /// </summary>
        [DataMember]
        public virtual Double Money { get; set; }
    }
}

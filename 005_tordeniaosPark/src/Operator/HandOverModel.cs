using System;
using System.Runtime.Serialization;
using tordenia.os.Common;

namespace tordenia.os.Park.Operator
{
    /// <summary>
    /// 交接记录信息
    /// </summary>
    [DataContract]
    public class HandOverModel
    {
        /// <summary>
        /// 操作者姓名
        /// </summary>
        [DataMember]
        public string OperName { get; set; }

        /// <summary>
        /// 交接时间
        /// </summary>
        [DataMember]
        public DateTime ExchangeDate { get; set; }
        /// <summary>
        /// 工班Id
        /// </summary>
        [DataMember]
        public int ExchangeWorkId { get; set; }
    }
}

using tordenia.os.Common;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.IntercomRecord
{
    /// <summary>
    /// 对讲记录只查询电话接收
    /// </summary>
    [DataContract]
    public class IntercomRecordModel : IntercomRequestModel
    {
        /// <summary>
        /// 唯一ID
        /// </summary>
        [DataMember]
        public Int64 RecordID { get; set; }

        /// <summary>
        /// 对讲用户ID
        /// </summary>
        [DataMember]
        public Int32 SearchUserID { get; set; }

        /// <summary>
        /// 对讲用户类型
        /// </summary>
        [DataMember]
        public UserType SearchUserType { get; set; }

        /// <summary>
        /// 心跳时间
        /// </summary>
        [DataMember]
        public DateTime HeartTime { get; set; }

    }

}

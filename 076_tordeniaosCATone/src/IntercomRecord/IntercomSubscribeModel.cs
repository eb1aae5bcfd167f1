/*
 * Data-contract model for a subscription record. It inherits the intercom record fields and adds
 * its own id, subscriber and operation time as plain pass-through properties.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.IntercomRecord
{
    /// <summary>
    /// 预约信息类
    /// </summary>
    [DataContract]
    public class IntercomSubscribeModel : IntercomRecordModel
    {
        private Int64 autoID;
        private Int32 subscriber;
        private DateTime cDateTime;

        /// <summary>
        /// 获取/设置 自动编号
        /// </summary>
        [DataMember]
        public Int64 AutoID
        {
            get { return autoID; }
            set { autoID = value; }
        }

        /// <summary>
        /// 获取/设置 预约人
        /// </summary>
        [DataMember]
        public Int32 Subscriber
        {
            get { return subscriber; }
            set { subscriber = value; }
        }

        /// <summary>
        /// 获取/设置 操作时间
        /// </summary>
        [DataMember]
        public DateTime CDateTime
        {
            // CDateTime stays at DateTime.MinValue until it is set.
            get { return cDateTime; }
            set { cDateTime = value; }
        }
    }
}

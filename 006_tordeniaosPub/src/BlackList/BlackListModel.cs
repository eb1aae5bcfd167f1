/*
 * Extends the base blacklist contract with the fields of a stored record: a long sequence number,
 * a sync version, the terminal number, the sending operator and the send time. As a [DataContract]
 * subclass, it serializes its own five [DataMember] properties together with the seven it
 * inherits.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Communicator.Packages;

namespace tordenia.os.Pub.BlackList
{
    /// <summary>
    /// 黑名单库记录信息
    /// </summary>
    [DataContract]
    public class BlackListModel : BlackListBase
    {   
        /// <summary>
        /// Declared as a long, so the value can go past int.MaxValue (2,147,483,647).
        /// </summary>
        private long _SeqNo;
        /// <summary>
        /// 流水号
        /// </summary>
        [DataMember]
        public long SeqNo
        {
            get { return _SeqNo; }
            set { _SeqNo = value; }
        }

        /// <summary>
        /// A plain int, and this class enforces no ordering or increment between versions.
        /// </summary>
        private int _SyncVersion;
        /// <summary> 
        /// 同步版本
        ///  </summary>
        [DataMember]
        public int SyncVersion
        {
            get { return _SyncVersion; }
            set { _SyncVersion = value; }
        }

        private int _DeviceID;
        /// <summary>
        /// 黑名单管理系统终端编号
        ///  </summary>
        [DataMember]
        public int DeviceID
        {
            get { return _DeviceID; }
            set { _DeviceID = value; }
        }

        private int _SendOperID;
        /// <summary>
        /// 操作员标识
        ///  </summary>
        [DataMember]
        public int SendOperID
        {
            get { return _SendOperID; }
            set { _SendOperID = value; }
        }

        private DateTime _SendDate;
        /// <summary>
        /// 发送时间
        ///  </summary>
        [DataMember]
        public DateTime SendDate
        {
            get { return _SendDate; }
            set { _SendDate = value; }
        }
    }
}

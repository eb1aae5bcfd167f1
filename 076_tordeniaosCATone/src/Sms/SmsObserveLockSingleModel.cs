/*
 * Serializable model of one SMS watch record tied to an IP address, holding counters, times,
 * status and user details plus an optional creation-time range. It extends ResultData and marks
 * every property as a DataMember with no Name, so each wire key is the property name itself and
 * renaming a property changes the serialized form. Getters and setters only read and write their
 * backing fields, with no checks.
 */
using System;
using System.Runtime.Serialization; //使用这个命名空间才可以序列化类的实例
namespace tordenia.os.CATone.Sms
{
    /// <summary>
    /// 监视发短信锁定的IP地址
    /// </summary>
    [DataContract] //添加用户定义类的序列化，此序列化是可以部分序列化的。
    public class SmsObserveLockSingleModel : tordenia.os.Util.ResultData
    {
        /// <summary>
        /// 自动ID
        /// 
        /// </summary>
        private long autoID;

        /// <summary>
        /// 发短信的IP地址
        /// 
        /// </summary>
        private string ipAddress;

        /// <summary>
        /// 监视间隔
        /// 
        /// </summary>
        private int observeInterval;

        /// <summary>
        /// 发送短信计数
        /// 
        /// </summary>
        private int smsCount;

        /// <summary>
        /// 最后发送短信的时间
        /// 
        /// </summary>
        private DateTime lastSmsTime;

        /// <summary>
        /// 状态
        /// 
        /// </summary>
        private int status;

        /// <summary>
        /// 创建时间
        /// 
        /// </summary>
        private DateTime createTime;

        /// <summary>
        /// UserID
        /// 
        /// </summary>
        private string userID;

        /// <summary>
        /// 用户名 用于显示
        /// 
        /// </summary>
        private string userName;

        /// <summary>
        /// 创建时间起
        /// </summary>
        private Nullable<DateTime> createTimeStart;

        /// <summary>
        /// 创建时间止
        /// </summary>
        private Nullable<DateTime> createTimeEnd;

        /// <summary>
        /// 自动ID
        /// 
        /// </summary>
        [DataMember] //Get,可读可写属性。
        public long AutoID
        {
            // Defaults to 0 until set; nothing here assigns or checks it.
            get{ return this.autoID; }
            set{ this.autoID = value; }
        }

        /// <summary>
        /// 发短信的IP地址
        /// 
        /// </summary>
        [DataMember]
        public string IPAddress
        {
            // Stored as a plain string; its format is not validated.
            get{ return this.ipAddress; }
            set{ this.ipAddress = value; }
        }

        /// <summary>
        /// 监视间隔
        /// 
        /// </summary>
        [DataMember]
        public int ObserveInterval
        {
            // The interval is an int with no unit or range enforced here.
            get{ return this.observeInterval; }
            set{ this.observeInterval = value; }
        }

        /// <summary>
        /// 发送短信计数
        /// 
        /// </summary>
        [DataMember]
        public int SmsCount
        {
            // The count is only what callers store; this class never increments or resets it, and
            // it accepts negative values.
            get{ return this.smsCount; }
            set{ this.smsCount = value; }
        }

        /// <summary>
        /// 最后发送短信的时间
        /// 
        /// </summary>
        [DataMember]
        public DateTime LastSmsTime
        {
            // As a non-nullable DateTime, an unset value reads as DateTime.MinValue rather than
            // null.
            get{ return this.lastSmsTime; }
            set{ this.lastSmsTime = value; }
        }

        /// <summary>
        /// 状态
        /// 
        /// </summary>
        [DataMember]
        public int Status
        {
            // Status codes are plain ints; their meanings are not defined in this class.
            get{ return this.status; }
            set{ this.status = value; }
        }

        /// <summary>
        /// 创建时间
        /// 
        /// </summary>
        [DataMember]
        public DateTime CreateTime
        {
            get{ return this.createTime; }
            set{ this.createTime = value; }
        }

        /// <summary>
        /// UserID
        /// 
        /// </summary>
        [DataMember]
        public string UserID
        {
            // UserID and UserName are independent strings; setting one does not update the other.
            get{ return this.userID; }
            set{ this.userID = value; }
        }

        /// <summary>
        /// 用户名 用于显示
        /// 
        /// </summary>
        [DataMember]
        public string UserName
        {
            get{ return this.userName; }
            set{ this.userName = value; }
        }

        /// <summary>
        /// 创建时间起
        /// </summary>
        [DataMember]
        public Nullable<DateTime> CreateTimeStart
        {
            // Unlike CreateTime, the range bounds are nullable, so either can be left null, and
            // nothing checks that start precedes end.
            get{ return this.createTimeStart; }
            set{ this.createTimeStart = value; }
        }

        /// <summary>
        /// 创建时间止
        /// </summary>
        [DataMember]
        public Nullable<DateTime> CreateTimeEnd
        {
            // Like the start bound, this is serialized under its own property name.
            get{ return this.createTimeEnd; }
            set{ this.createTimeEnd = value; }
        }
    }
}

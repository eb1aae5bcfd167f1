/*
 * Request envelope for the Telaidian charging interface, serialized under the member names
 * OperatorID, Data, TimeStamp, Seq and Sig. Both constructors set TimeStamp when the object is
 * built, and the parameterless one uses the local clock through DateTime.Now. The other four
 * fields stay null until the caller sets them.
 */
using System;
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Charging.Telaidian
{
    /// <summary>
    /// 特来电请求数据集合
    /// </summary>
    [Serializable, DataContract]
    public partial class TelaidianResquest
    {
        private string _OperatorID;
        /// <summary>
        /// 平台分配给运营商的唯一标识
        /// </summary>
        [DataMember(Name = "OperatorID")]
        public string OperatorID
        {
            get { return _OperatorID; }
            set { _OperatorID = value; }
        }

        /// <summary>
        /// The payload is expected to be encrypted already, because this class does no encryption
        /// of its own.
        /// </summary>
        private string _Data;
        /// <summary>
        /// 交易数据[已经加密]
        /// </summary>
        [DataMember(Name = "Data")]
        public string Data
        {
            get { return _Data; }
            set { _Data = value; }
        }

        /// <summary>
        /// Fourteen digits with no separators: a four-digit year, then two digits each for month,
        /// day, 24-hour hour, minute and second. The time is local and carries no time-zone marker.
        /// </summary>
        private string _TimeStamp;
        /// <summary>
        /// 交易时间
        /// </summary>
        [DataMember(Name = "TimeStamp")]
        public string TimeStamp
        {
            get { return _TimeStamp; }
            set { _TimeStamp = value; }
        }

        private string _Seq;
        /// <summary>
        /// 交易流水号
        /// </summary>
        [DataMember(Name = "Seq")]
        public string Seq
        {
            get { return _Seq; }
            set { _Seq = value; }
        }

        private string _Sig;
        /// <summary>
        /// 报文签名
        /// </summary>
        [DataMember(Name = "Sig")]
        public string Sig
        {
            get { return _Sig; }
            set { _Sig = value; }
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        public TelaidianResquest() : this(DateTime.Now)
        {
        }

        /// <summary>
        /// 带指定的时间的构造
        /// </summary>
        /// <param name="time"></param>
        public TelaidianResquest(DateTime time)
        {
            //设置时间
            this.TimeStamp = time.ToString("yyyyMMddHHmmss");
        }
    }
}

/*
 * Adds live status to a door point: the open mode, the update time, and three monitored states
 * (communication line, magnet alarm timeout and line fault). Each state, and the magnet open state
 * as well, is paired with the time it last changed. The codes are plain ints copied from whoever
 * fills the object, and setting a state does not touch its change time, so callers must set both.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Acss.Door;

namespace tordenia.os.Acss.DoorStatus
{
    /// <summary>
    /// 门禁点状态模型
    /// </summary>
    [DataContract]
    public class DoorStatusModel : DoorModel
    {
        int _OpenMode;
        /// <summary>
        /// 通行方式（参看CardType类）
        /// </summary>
        [DataMember]
        public int OpenMode { get { return _OpenMode; } set { _OpenMode = value; } }

        DateTime _UpdateTime_;
        /// <summary>
        /// 状态更新时间
        /// </summary>
        [DataMember]
        public virtual DateTime UpdateTime { get { return _UpdateTime_; } set { _UpdateTime_ = value; } }

        int _Connected;
        /// <summary>
        /// 线路通讯状态（0：充电完成，1：正在充电，2：通讯正常，3：离线）
        /// </summary>
        [DataMember]
        public virtual int Connected { get { return _Connected; } set { _Connected = value; } }

        DateTime _ConnectedChangeTime;
        /// <summary>
        /// 线路通讯状态 变化时间
        /// </summary>
        [DataMember]
        public virtual DateTime ConnectedChangeTime { get { return _ConnectedChangeTime; } set { _ConnectedChangeTime = value; } }

        /// <summary>
        /// Uses 0 for unknown, so an instance that was never filled in reads as unknown here. By
        /// contrast, 0 in Connected and Opened stands for a real state.
        /// </summary>
        int _OpenedTimeout;
        /// <summary>
        /// 门磁告警延时超时状态（0：未知，1：警报消除，2：警报产生）
        /// </summary>
        [DataMember]
        public virtual int OpenedTimeout { get { return _OpenedTimeout; } set { _OpenedTimeout = value; } }

        DateTime _OpenedTimeoutChangeTime;
        /// <summary>
        /// 门磁告警延时超时状态 变化时间
        /// </summary>
        [DataMember]
        public virtual DateTime OpenedTimeoutChangeTime { get { return _OpenedTimeoutChangeTime; } set { _OpenedTimeoutChangeTime = value; } }

        int _Broken;
        /// <summary>
        /// 线路通讯故障告警状态（0：未知，1：警报消除，2：警报产生）
        /// </summary>
        [DataMember]
        public virtual int Broken { get { return _Broken; } set { _Broken = value; } }

        DateTime _BrokenChangeTime;
        /// <summary>
        /// 线路通讯故障告警状态 变化时间
        /// </summary>
        [DataMember]
        public virtual DateTime BrokenChangeTime { get { return _BrokenChangeTime; } set { _BrokenChangeTime = value; } }

        int _Opened;
        /// <summary>
        /// 门磁状态（0：开启，1：关闭）
        /// </summary>
        [DataMember]
        public virtual int Opened { get { return _Opened; } set { _Opened = value; } }

        /// <summary>
        /// A change time that is never set holds DateTime.MinValue, which callers can tell apart
        /// from a real change time.
        /// </summary>
        DateTime _OpenedChangeTime;
        /// <summary>
        /// 门磁状态 变化时间
        /// </summary>
        [DataMember]
        public virtual DateTime OpenedChangeTime { get { return _OpenedChangeTime; } set { _OpenedChangeTime = value; } }
    }
}

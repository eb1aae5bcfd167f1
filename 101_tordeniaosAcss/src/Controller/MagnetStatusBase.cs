using System.Runtime.Serialization;
using tordenia.os.Common;

namespace tordenia.os.Acss.Controller
{
    /// <summary>
	/// 门磁状态记录基类
	/// </summary>
	[DataContract]
    public class MagnetStatusBase
    {
        long _SeqNo;
        /// <summary>
        /// 序列号
        /// </summary>
        [DataMember]
        public long SeqNo { get { return _SeqNo; } set { _SeqNo = value; } }

        string _MagnetNo;
        /// <summary>
        /// 门磁点编号
        /// </summary>
        [DataMember]
        public string MagnetNo { get { return _MagnetNo; } set { _MagnetNo = value; } }

        ControllerMagnetStatus _Status;
        /// <summary>
        /// 门磁状态
        /// </summary>
        [DataMember]
        public ControllerMagnetStatus Status { get { return _Status; } set { _Status = value; } }

        public MagnetStatusBase()
        {
            // Starts in Undefined so that a new record does not claim a real magnet state. This
            // applies only to objects built in code, not to deserialized ones.
            this.Status = ControllerMagnetStatus.Undefined;
        }
    }
}

using System.Runtime.Serialization;
using tordenia.os.Common;

namespace tordenia.os.Acss.CardReader
{
    /// <summary>
    /// 读卡器状态记录基类
    /// </summary>
    [DataContract]
    public class CardReaderStatusBase
    {
        long _SeqNo;
        /// <summary>
        /// 序列号
        /// </summary>
        [DataMember]
        public long SeqNo { get { return _SeqNo; } set { _SeqNo = value; } }

        string _CardReaderNo;
        /// <summary>
        /// 读卡器编号
        /// </summary>
        [DataMember]
        public string CardReaderNo { get { return _CardReaderNo; } set { _CardReaderNo = value; } }

        int _DeviceID;
        /// <summary>
        /// 设备ID
        /// </summary>
        [DataMember]
        public int DeviceID { get { return _DeviceID; } set { _DeviceID = value; } }

        string _PCNo;
        /// <summary>
        /// 读卡器连接到的PC机编号
        /// </summary>
        [DataMember]
        public string PCNo { get { return _PCNo; } set { _PCNo = value; } }

        CardReaderStatus _Status;
        /// <summary>
        /// 读卡器状态
        /// </summary>
        [DataMember]
        public CardReaderStatus Status { get { return _Status; } set { _Status = value; } }



        /// <summary>
        /// Starts in Undefined so that a new record does not report a real reader state.
        /// Deserialization does not run this constructor.
        /// </summary>
        public CardReaderStatusBase()
        {
            this.Status = CardReaderStatus.Undefined;
        }
    }
}

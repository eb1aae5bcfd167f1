using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Gate.CardReader
{
    /// <summary>
    /// One card reader row from Gat2_Reader. The fields are filled by GateReaderDaoSqlServer, and
    /// NULL columns keep their defaults.
    /// </summary>
    [DataContract]
    public class GateReaderModel : ResultData
    {
        /// <summary>
        /// 自动编号
        /// </summary>
        private int autoID;
        /// <summary>
        /// 控制器 ControllerNo
        /// </summary>
        private string controllerNo;
        /// <summary>
        /// 读卡器号 ReaderNo
        /// </summary>
        private int readerNo;
        /// <summary>
        /// 卡号反序 CardNoReverse
        /// </summary>
        private byte cardNoReverse;
        /// <summary>
        /// 用途 Usage
        /// </summary>
        private int usage;


        /// <summary>
        /// 自动编号
        /// </summary>
        [DataMember]
        public int AutoID
        {
            set { autoID = value; }
            get { return autoID; }
        }
        /// <summary>
        /// 控制器 ControllerNo
        /// </summary>
        [DataMember]
        public string ControllerNo
        {
            set { controllerNo = value; }
            get { return controllerNo; }
        }
        /// <summary>
        /// 读卡器号 ReaderNo
        /// </summary>
        [DataMember]
        public int ReaderNo
        {
            set { readerNo = value; }
            get { return readerNo; }
        }
        /// <summary>
        /// 卡号反序 CardNoReverse
        /// </summary>
        [DataMember]
        public byte CardNoReverse
        {
            set { cardNoReverse = value; }
            get { return cardNoReverse; }
        }
        /// <summary>
        /// 用途 Usage
        /// </summary>
        [DataMember]
        public int Usage
        {
            set { usage = value; }
            get { return usage; }
        }

        /// <summary>
        /// 监控设备编号 MonDeviceNo
        /// </summary>
        public virtual string MonDeviceNo
        {
            // This is computed and not a DataMember, so it is rebuilt on each side from
            // ControllerNo and ReaderNo. For example, controller "C01" with reader 2 gives
            // "5_C01_2".
            get
            {
                return string.Format("5_{0}_{1}", ControllerNo, ReaderNo);
            }
        }
       
    }
}

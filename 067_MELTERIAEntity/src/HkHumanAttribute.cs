/*
 * Serializable data holder that pairs a DeviceInfo with a float similarity score and three string
 * values. Each value is kept in a private field behind a plain get/set property.
 */
namespace MELTERIA.Entity
{
    /// <summary>
    /// 海康客流计量相似度模型
    /// </summary>
    [System.Serializable]
    public class HkHumanAttribute
    {
        private DeviceInfo _DeviceInfo;

        /// <summary>
        /// 设备信息
        /// </summary>
        public DeviceInfo DeviceInfo
        {
            get { return _DeviceInfo; }
            set { _DeviceInfo = value; }
        }

        /// <summary>
        /// Stored exactly as assigned; no range such as 0 to 1 is checked here, so callers decide
        /// which values are meaningful.
        /// </summary>
        private float _FSimilarity;

        /// <summary>
        /// 相似度
        /// </summary>
        public float FSimilarity
        {
            get { return _FSimilarity; }
            set { _FSimilarity = value; }
        }

        /// <summary>
        /// Ip
        /// </summary>
        private string _Ip;

        public string Ip
        {
            get { return _Ip; }
            set { _Ip = value; }
        }

        private string _Hx;

        public string Hx
        {
            get { return _Hx; }
            set { _Hx = value; }
        }

        private string _Uid;

        public string Uid
        {
            get { return _Uid; }
            set { _Uid = value; }
        }
    }
}

using tordenia.os.Util;

namespace tordenia.os.Custom.Bravotra
{
    /// <summary>
    /// 地锁
    /// 地锁状态
    /// </summary>
    public class BravotraLockAudReq
    {
        /// <summary>
        /// 地锁唯一标识
        /// </summary>
        public string lockUuid { get; set; }

        /// <summary>
        /// 厂家唯一标识
        /// </summary>
        public string factoryCode { get; set; }

        /// <summary>
        /// 车牌号
        /// </summary>
        public string plateNo { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string lockRemark { get; set; }

        /// <summary>
        /// 地锁状态 0-开启 1-关闭
        /// </summary>
        public int lockState { get; set; }
    }
}

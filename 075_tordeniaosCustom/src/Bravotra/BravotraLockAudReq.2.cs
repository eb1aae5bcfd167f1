namespace tordenia.os.Custom.Bravotra
{
    /// <summary>
    /// 地锁状态
    /// </summary>
    public class BravotraLockAudReq
    {
        /**
         * 设备唯一ID
         */
        public string lockUuid { get; set; }

        /**
         * 设备厂家
         */
        public string factoryCode { get; set; }

        /**
         * 车牌
         */
        public string plateNo { get; set; }

        /**
         * 锁状态描述
         */
        public string lockRemark { get; set; }

        /**
         * 地锁状态
         */
        public int lockState { get; set; }
    }
}

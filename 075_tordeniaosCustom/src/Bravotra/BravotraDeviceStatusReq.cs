namespace tordenia.os.Custom.Bravotra
{
    /// <summary>
    /// lastSyncStatuTime is epoch milliseconds in a long. One day is 86,400,000 ms, so seconds
    /// would be off by a factor of 1000.
    /// </summary>
    public class BravotraDeviceStatusReq
    {

        /// <summary>
        ///  设备信息通用唯一编码，必传
        /// </summary>
        public string deviceUuid { get; set; }

        /// <summary>
        /// 设备状态，(1:正常，2异常，3离线，4故障)，必传
        /// </summary>
        public int deviceStatus { get; set; }

        /// <summary>
        /// 最后状态同步时间，毫秒值，必传
        /// </summary>
        public long lastSyncStatuTime { get; set; }
    }
}

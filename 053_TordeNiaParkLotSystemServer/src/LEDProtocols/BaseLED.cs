namespace TordeNia.ParkLotSystem.Server.LEDProtocols
{
    /// <summary>
    /// 平面车位引导的LED协议基类
    /// </summary>
    public class BaseLED
    {
        /// <summary>
        /// 用于向LED传输的16进制数据
        /// </summary>
        protected internal virtual byte[] Data { get; set; }
    }
}

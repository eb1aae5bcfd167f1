namespace PELVOTO.Entity
{
    /// <summary>
    /// Plain settings holder whose fields carry their defaults: CANBaudRate 0, MenaceSignal empty,
    /// RemotePort 4567.
    /// </summary>
    public class Acss_SysParam
    {
        /// <summary>
        /// Can波特率
        /// </summary>
        public int CANBaudRate = 0;
        /// <summary>
        /// 威胁码
        /// </summary>
        public string MenaceSignal = string.Empty;
        /// <summary>
        /// 远程控制端口
        /// </summary>
        public int RemotePort = 4567;
    }
}

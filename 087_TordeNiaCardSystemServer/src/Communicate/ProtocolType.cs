namespace TordeNia.CardSystem.Server.Communicate
{
    /// <summary>
    /// 协议类型
    /// </summary>
    public enum ProtocolType
    {
        /// <summary>
        /// TCP
        /// </summary>
        Tcp,

        /// <summary>
        /// Mqtt
        /// </summary>
        Mqtt
    }
}

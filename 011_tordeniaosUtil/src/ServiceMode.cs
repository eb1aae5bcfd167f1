namespace tordenia.os.Util
{
    /// <summary>
    /// 服务模式
    /// </summary>
    public enum ServiceMode
    {
        /// <summary>
        /// 服务客户端
        /// </summary>
        Client,
        /// <summary>
        /// 服务器端
        /// </summary>
        Server,
        /// <summary>
        /// 局域网(加载服务器端用户 AppUserUtil.ServerAppUser)
        /// </summary>
        LAN,
        /// <summary>
        /// 单机(加载服务器端用户 AppUserUtil.ServerAppUser)
        /// </summary>
        Single
    }
}

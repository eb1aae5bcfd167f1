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
        Server
    }
}

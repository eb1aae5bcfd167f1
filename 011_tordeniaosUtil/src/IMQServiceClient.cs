namespace tordenia.os.Util
{
    /// <summary>
    /// 消息队列服务器
    /// </summary>
    public interface IMQServiceClient
    {
        /// <summary>
        /// 服务器地址，格式如下： ip:port
        /// </summary>
        string ServerUri { get; set; }

        /// <summary>
        /// 启动服务器
        /// </summary>
        /// <returns>0:成功。1:服务器未初始化。2:启动通信出错</returns>
        int Start();

        /// <summary>
        /// 重启服务器
        /// </summary>
        /// <returns>0:成功。1:服务器未初始化。2:启动通信出错</returns>
        int Restart();

        /// <summary>
        /// 停止服务器
        /// </summary>
        void Stop();
    }
}

namespace tordenia.os.Util
{
    /// <summary>
    /// 日志级别
    /// </summary>
    public enum LogLevel
    {
        /// <summary>
        /// 信息
        /// </summary>
        Info = 0,
        /// <summary>
        /// 警告
        /// </summary>
        Warn = 1,
        /// <summary>
        /// 错误
        /// </summary>
        Error = 2,

        // the names ClientCommunicatorEltelix (017) uses
        INFO = Info,
        WARN = Warn,
        ERROR = Error
    }
}

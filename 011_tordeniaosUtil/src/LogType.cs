namespace tordenia.os.Util
{
    /// <summary>
    /// 日志类型
    /// </summary>
    public enum LogType
    {
        /// <summary>
        /// 系统初始化
        /// </summary>
        SystemInit = 0,
        /// <summary>
        /// 通信客户端连接
        /// </summary>
        ClientConnection=1,
        /// <summary>
        /// 健康检查
        /// </summary>
        HealthCheck=2,
        /// <summary>
        /// 数据库访问
        /// </summary>
        DBAccessor=3,
        /// <summary>
        /// 报文发送
        /// </summary>
        PackageSend=4,
        /// <summary>
        /// 报文接收
        /// </summary>
        PackageReceive=5,
        /// <summary>
        /// 报文应答
        /// </summary>
        PackageResponse=6,
        /// <summary>
        /// 系统状态
        /// </summary>
        SystemStatus=7,
        /// <summary>
        /// 上传
        /// </summary>
        Upload=8,
        /// <summary>
        /// 下载
        /// </summary>
        Download=9
    }
}

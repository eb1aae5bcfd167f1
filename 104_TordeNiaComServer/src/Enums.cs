namespace TordeNia.ComServer
{
    /// <summary>
    /// 日志类型
    /// </summary>
    public enum LogType
    {
        /// <summary>
        /// 系统初始化
        /// </summary>
        SystemInit,
        /// <summary>
        /// 客户端连接
        /// </summary>
        ClientConnection,
        /// <summary>
        /// 客户端测试
        /// </summary>
        HealthCheck,
        /// <summary>
        /// 数据库访问
        /// </summary>
        DBAccessor,
        /// <summary>
        /// 包发送
        /// </summary>
        PackageSend,
        /// <summary>
        /// 包接收
        /// </summary>
        PackageReceive,
        /// <summary>
        /// 包响应
        /// </summary>
        PackageResponse,
        /// <summary>
        /// 系统状态
        /// </summary>
        SystemStatus,
        /// <summary>
        /// 数据上传
        /// </summary>
        Upload,
        /// <summary>
        /// 数据下载
        /// </summary>
        Download
    }
    /// <summary>
    /// 日志级别
    /// </summary>
    public enum LogLevel
    {
        /// <summary>
        /// 普通信息
        /// </summary>
        Info,
        /// <summary>
        /// 警告信息
        /// </summary>
        Warn,
        /// <summary>
        /// 异常信息
        /// </summary>
        Error
    }
    /// <summary>
    /// 服务类型
    /// </summary>
    public enum ServiceType
    {
        /// <summary>
        /// WebService
        /// </summary>
        WebService,
        /// <summary>
        /// HttpService
        /// </summary>
        HttpService
    }
    /// <summary>
    /// 服务状态
    /// </summary>
    public enum ServiceStatus
    {
        /// <summary>
        /// 服务启动
        /// </summary>
        Start,
        /// <summary>
        /// 服务关闭
        /// </summary>
        Stop,
        /// <summary>
        /// 服务启动失败
        /// </summary>
        Failed
    }
    /// <summary>
    /// 服务运行状态
    /// </summary>
    public enum ServiceMode
    {
        /// <summary>
        /// 客户端模式
        /// </summary>
        Client,
        /// <summary>
        /// 服务端模式
        /// </summary>
        Server
    }
}

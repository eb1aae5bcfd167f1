namespace tordenia.Util
{
	/// <summary>
	/// 日志文件类别枚举
	/// </summary>
	public enum LogType : int
	{
		/// <summary>
		/// 系统初始化信息
		/// </summary>
		SystemInit = 0,
		/// <summary>
		/// 客户端连接信息（客户端连入、断开）
		/// </summary>
		ClientConnection = 1,
		/// <summary>
		/// 心跳检查信息
		/// </summary>
		HealthCheck = 2,
		/// <summary>
		/// 数据库异常信息
		/// </summary>
		DBAccessor = 3,
		/// <summary>
		/// 数据包发送
		/// </summary>
		PackageSend = 4,
		/// <summary>
		/// 数据包接收
		/// </summary>
		PackageReceive = 5,
		/// <summary>
		/// 数据包处理结果
		/// </summary>
		PackageResponse = 6,
		/// <summary>
		/// 运行状态(系统运行状况，例如线程池状态)
		/// </summary>
		SystemStatus = 7,

        /// <summary>
        /// 上传文件
        /// </summary>
        Upload = 8
	}
}

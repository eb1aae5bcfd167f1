namespace tordenia.os.Communicator.HealthCheck
{
	/// <summary>
	/// 心跳检测器状态
	/// </summary>
	public enum HealthCheckStatus
	{
		/// <summary>
		/// 启动，一般在Start之前状态，检测之前的状态为此状态
		/// </summary>
		Starting,

		/// <summary>
		/// 等待响应
		/// </summary>
		WaitingResponse,

		/// <summary>
		/// 已响应
		/// </summary>
		Responsed,

		/// <summary>
		/// 重试
		/// </summary>
		Retry,

		/// <summary>
		/// 超时
		/// </summary>
		Timeout,

		/// <summary>
		/// 发送数据包或接收到正常数据包失败
		/// </summary>
		Fatal,

		/// <summary>
		/// 关闭
		/// </summary>
		Closed,
	}
}

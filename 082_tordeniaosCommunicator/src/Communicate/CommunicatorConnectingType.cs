namespace tordenia.os.Communicator.Communicate
{
	/// <summary>
	/// Communicator链接状态
	/// </summary>
	public enum CommunicatorConnectingType
	{
		/// <summary>
		/// 连接中
		/// </summary>
		Connecting,

		/// <summary>
		/// 连接成功
		/// </summary>
		ConnectSuccess,

		/// <summary>
		/// 连接失败
		/// </summary>
		ConnectFailed,

		/// <summary>
		/// 重试连接
		/// </summary>
		ConnectRetry,

		/// <summary>
		/// 正在登陆
		/// </summary>
		Login,

		/// <summary>
		/// 登陆成功
		/// </summary>
		LoginSuccess,

		/// <summary>
		/// 登陆失败
		/// </summary>
		LoginFailed,

		/// <summary>
		/// 重试登陆
		/// </summary>
		LoginRetry,

		/// <summary>
		/// 关闭
		/// </summary>
		Closed,

		/// <summary>
		/// 验证失败
		/// </summary>
		ValidateFailed,
	}
}

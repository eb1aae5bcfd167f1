namespace tordenia.os.Communicator.Communicate
{
	/// <summary>
	/// Communicator状态
	/// </summary>
	public enum CommunicatorStatus
	{
		/// <summary>
		/// 连接准备
		/// </summary>
		ConnectPreparing,

		/// <summary>
		/// 连接中
		/// </summary>
		Connecting,

		/// <summary>
		/// 登陆
		/// </summary>
		Login,

		/// <summary>
		/// 开启
		/// </summary>
		Open,

		/// <summary>
		/// 关闭
		/// </summary>
		Close,

		/// <summary>
		/// 关闭(Close 的别名)
		/// </summary>
		CLOSED = Close,
	}
}

using tordenia.os.Communicator.Packages;

namespace tordenia.os.Communicator.Communicate
{
	/// <summary>
	/// 通讯封装状态
	/// </summary>
	public enum ConnectionStatus
	{
		/// <summary>
		/// 连接中
		/// </summary>
		Connecting = 0,

		/// <summary>
		/// 已连接
		/// </summary>
		Connected = 1,

		/// <summary>
		/// 正在关闭
		/// </summary>
		Closing = 2,

		/// <summary>
		/// 已关闭
		/// </summary>
		Close = 3,

		/// <summary>
		/// 响应超时
		/// </summary>
		ResponseTimeout = 4,

		/// <summary>
		/// 连接失败
		/// </summary>
		ConnectFailed = 5,
	}
}

using tordenia.os.Communicator.Packages;
using System.Net.Sockets;

namespace tordenia.os.Communicator.Communicate
{
	/// <summary>
	/// 数据包接收状态
	/// </summary>
	public enum RecievedStatus
	{
		/// <summary>
		/// 成功
		/// </summary>
		Success,

		/// <summary>
		/// 失败
		/// </summary>
		Failed,

		/// <summary>
		/// 连接失败，而不是发送数据时连接失败
		/// </summary>
		ConnectFailed,

		/// <summary>
		/// 收到连接成功数据包
		/// </summary>
		ConnectSuccess,

		/// <summary>
		/// 连接已关闭
		/// </summary>
		ConnectClosed,

		/// <summary>
		/// 链接关闭后进入等待重新连接的状态
		/// </summary>
		ClosedConnectAndWaitingReconnect,

		/// <summary>
		/// 响应超时
		/// </summary>
		ResponseTimeout,
	}
}

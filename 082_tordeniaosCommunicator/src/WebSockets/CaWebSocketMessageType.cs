namespace tordenia.os.Communicator.WebSockets
{
	/// <summary>
	/// WebSocket服务器消息类型
	/// </summary>
	public enum CaWebSocketMessageType
	{
		/// <summary>
		/// 消息
		/// </summary>
		Message,

		/// <summary>
		/// 新客户端连接
		/// </summary>
		NewConnection,

		/// <summary>
		/// 客户端连接关闭
		/// </summary>
		ConnectionClosed,

		/// <summary>
		/// 心跳
		/// </summary>
		HealthCheck
	}
}
